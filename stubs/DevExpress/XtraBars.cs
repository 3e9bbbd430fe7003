// Stand-in for the bar items and popup menu of the DevExpress WinForms suite, which is not served
// here: bar items are tool strip items, so they sit on a ToolStrip or in a PopupMenu.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; private set; }
    }

    public class BarItem : ToolStripMenuItem
    {
        public event ItemClickEventHandler ItemClick;

        public string Caption
        {
            get { return Text; }
            set { Text = value; }
        }

        /// <summary>
        /// Only Never hides the item in this stub; in DevExpress, OnlyInCustomizing also hides it
        /// outside customization mode.
        /// </summary>
        public BarItemVisibility Visibility
        {
            set { Available = value != BarItemVisibility.Never; }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (ItemClick != null)
                ItemClick(this, new ItemClickEventArgs(this));
        }
    }

    public class BarButtonItem : BarItem
    {
        public PopupMenu DropDownControl { get; set; }
    }

    public class BarItemLink
    {
        public BarItemLink(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; private set; }
    }

    public class PopupMenu : ContextMenuStrip, ISupportInitialize
    {
        public List<BarItemLink> ItemLinks { get; } = new List<BarItemLink>();

        public BarItemLink AddItem(BarItem item)
        {
            Items.Add(item);
            BarItemLink link = new BarItemLink(item);
            ItemLinks.Add(link);
            return link;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
