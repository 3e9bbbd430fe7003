// Stand-in for the editors of the DevExpress WinForms suite, which is not served here: a ButtonEdit
// is a TextBox with its buttons drawn inside it, a DateEdit a DateTimePicker.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum ImageLocation { Default, TopCenter, TopLeft, TopRight, MiddleCenter, MiddleLeft, MiddleRight, BottomCenter, BottomLeft, BottomRight }

    public class ButtonEdit : TextBox
    {
        public ButtonEdit()
        {
            Properties = new RepositoryItemButtonEdit(this);
        }

        public RepositoryItemButtonEdit Properties { get; private set; }

        /// <summary>
        /// A null value sets an empty text here and reads back as "", where a DevExpress ButtonEdit
        /// keeps null as its EditValue.
        /// </summary>
        public object EditValue
        {
            get { return Text; }
            set { Text = Convert.ToString(value); }
        }

        public bool EnterMoveNextControl { get; set; }

        /// <summary>
        /// True from a user's change until the editor has validated.
        /// </summary>
        public bool IsModified
        {
            get { return Modified; }
            set { Modified = value; }
        }

        internal void AddButton(EditorButton button)
        {
            Label label = new Label();
            label.Text = button.Kind == ButtonPredefines.Ellipsis ? "..." : "▼";
            label.Dock = DockStyle.Right;
            label.Width = 18;
            label.BorderStyle = BorderStyle.FixedSingle;
            label.Cursor = Cursors.Default;
            label.Click += delegate
            {
                Focus();
                OnClickButton(button);
            };
            Controls.Add(label);
        }

        protected virtual void OnClickButton(EditorButton button)
        {
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            foreach (EditorButton button in Properties.Buttons)
            {
                if (button.Shortcut != null && button.Shortcut.Key == e.KeyData)
                {
                    e.Handled = true;
                    OnClickButton(button);
                }
            }
            if (EnterMoveNextControl && e.KeyData == Keys.Enter && Parent != null)
                Parent.SelectNextControl(this, true, true, true, true);
        }

        protected override void OnValidated(EventArgs e)
        {
            base.OnValidated(e);
            IsModified = false;
        }
    }

    public class DateEdit : DateTimePicker
    {
        public DateEdit()
        {
            Format = DateTimePickerFormat.Short;
        }

        public RepositoryItemDateEdit Properties { get; } = new RepositoryItemDateEdit();

        public DateTime DateTime
        {
            get { return Value; }
            set { Value = value; }
        }

        /// <summary>
        /// Values other than DateTime, null among them, are ignored here, where DevExpress clears
        /// the date on null.
        /// </summary>
        public object EditValue
        {
            get { return Value; }
            set
            {
                if (value is DateTime)
                    Value = (DateTime)value;
            }
        }
    }

    public class SimpleButton : Button
    {
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Glyph, Ellipsis, Combo, Close, Delete, OK, Plus, Minus, Redo, Undo, Down, Up, Left, Right }

    public class EditorButton
    {
        public EditorButton()
            : this(ButtonPredefines.Ellipsis)
        {
        }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        /// <summary>
        /// This stub keeps only the kind and the shortcut; caption, width, enabled, visible, image,
        /// tooltip and the rest are dropped, where DevExpress applies them to the button.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            ImageLocation imageLocation, Image image, KeyShortcut shortcut, AppearanceObject appearance, string toolTip,
            object tag, object superTip, bool enableImageTransparency)
            : this(kind)
        {
            Shortcut = shortcut;
        }

        public ButtonPredefines Kind { get; private set; }

        public KeyShortcut Shortcut { get; private set; }
    }

    public class EditorButtonCollection : Collection<EditorButton>
    {
        internal ButtonEdit Owner;

        public void AddRange(EditorButton[] buttons)
        {
            foreach (EditorButton button in buttons)
                Add(button);
        }

        protected override void InsertItem(int index, EditorButton item)
        {
            base.InsertItem(index, item);
            if (Owner != null)
                Owner.AddButton(item);
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemButtonEdit : ISupportInitialize
    {
        private readonly TextBox owner;

        public RepositoryItemButtonEdit(ButtonEdit owner)
        {
            this.owner = owner;
            Buttons.Owner = owner;
        }

        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();

        public bool ReadOnly
        {
            get { return owner.ReadOnly; }
            set { owner.ReadOnly = value; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        /// <summary>
        /// With no owner editor, reading or setting ReadOnly on these properties throws
        /// NullReferenceException in this stub, where in DevExpress it is a plain setting.
        /// </summary>
        public RepositoryItemDateEdit()
            : base(null)
        {
        }

        public RepositoryItemButtonEdit CalendarTimeProperties { get; } = new RepositoryItemButtonEdit(null);
    }
}
