using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace Torvoza.Controls
{
    /// <summary>
    /// A button edit whose button, or its shortcut, opens a pick list of the rows of DataSource.
    /// The text shows the chosen row's value and display, joined by Separator.
    /// </summary>
    public class SelectControl : ButtonEdit
    {
        private string answeredValue = string.Empty;

        public DataTable DataSource { get; set; }

        public string ValueMember { get; set; }

        public string DisplayMember { get; set; }

        public string[] FieldList { get; set; }

        public string[] FieldCaptionList { get; set; }

        public string FilterCaption { get; set; }

        public string Separator { get; set; }

        public DataRow CurrentRow { get; set; }

        public string Value { get; set; }

        public string Display { get; set; }

        /// <summary>
        /// Picks the row with that value, or clears the choice when no row has it.
        /// </summary>
        public void SetValue(string value)
        {
            DataRow row = DataSource == null ? null : DataSource.Rows.Cast<DataRow>().FirstOrDefault(dr => dr[ValueMember].ToString() == value);
            CurrentRow = row;
            Value = row == null ? string.Empty : row[ValueMember].ToString();
            Display = row == null ? string.Empty : row[DisplayMember].ToString();
            Text = row == null ? string.Empty : Value + Separator + Display;
        }

        /// <summary>
        /// True when Value differs from the value that the last call answered for.
        /// </summary>
        public bool IsValueChange()
        {
            bool isChange = Value != answeredValue;
            answeredValue = Value;
            return isChange;
        }

        protected override void OnClickButton(EditorButton button)
        {
            if (Properties.ReadOnly || DataSource == null)
                return;

            using (Form form = new Form())
            {
                form.StartPosition = FormStartPosition.CenterParent;
                form.ClientSize = new Size(420, 300);
                TextBox filter = new TextBox { Dock = DockStyle.Top };
                Label filterCaption = new Label { Dock = DockStyle.Top, Text = FilterCaption, AutoSize = true };
                DataGridView list = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AutoGenerateColumns = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false };
                for (int i = 0; i < FieldList.Length; i++)
                    list.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = FieldList[i], HeaderText = FieldCaptionList[i] });
                DataView rows = new DataView(DataSource);
                list.DataSource = rows;
                filter.TextChanged += delegate { rows.RowFilter = string.Format("[{0}] LIKE '%{1}%'", ValueMember, filter.Text.Replace("'", "''")); };
                list.CellDoubleClick += delegate { form.DialogResult = DialogResult.OK; };
                form.KeyPreview = true;
                form.KeyDown += (sender, e) => { if (e.KeyCode == Keys.Enter) { e.Handled = true; form.DialogResult = DialogResult.OK; } };
                form.Controls.Add(list);
                form.Controls.Add(filter);
                form.Controls.Add(filterCaption);

                if (form.ShowDialog(FindForm()) == DialogResult.OK && list.CurrentRow != null)
                {
                    SetValue(((DataRowView)list.CurrentRow.DataBoundItem).Row[ValueMember].ToString());
                    IsModified = true;
                }
            }
        }

        /// <summary>
        /// Text that a user typed picks the row with that value, or clears the choice.
        /// </summary>
        protected override void OnValidating(CancelEventArgs e)
        {
            if (IsModified && Text != (CurrentRow == null ? string.Empty : Value + Separator + Display))
            {
                SetValue(Text.Trim());
                IsModified = true;
            }
            base.OnValidating(e);
        }
    }
}
