using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Torvoza.Common;

namespace Torvoza.Controls
{
    public enum ToolbarItems
    {
        Import,
        Save,
        Exit,
    }

    /// <summary>
    /// Puts the toolbar items of a bill form on its toolbar.
    /// </summary>
    public class ToolbarManager
    {
        private static readonly string[] Captions = { "导入", "保存", "退出" };
        private static readonly string[] ImportMenuCaptions = { "导入", "导入模板" };
        private readonly ToolStrip barNavigation;
        private readonly Dictionary<ToolbarItems, BarItem> barItems = new Dictionary<ToolbarItems, BarItem>();

        public ToolbarManager(ToolStrip barNavigation, ImageList imageList, StatusStrip barStatus)
        {
            this.barNavigation = barNavigation;
            barNavigation.ImageList = imageList;
        }

        /// <summary>
        /// Adds a button for each item in order, with its caption and the image that bears its name;
        /// the items of beginGroupItems begin a new group. Import gets a drop-down menu, and Exit
        /// closes the form.
        /// </summary>
        public void InitToolbar(ToolbarItems[] items, ToolbarItems[] beginGroupItems)
        {
            foreach (ToolbarItems item in items)
            {
                if (Array.IndexOf(beginGroupItems, item) != -1)
                    barNavigation.Items.Add(new ToolStripSeparator());

                BarButtonItem barItem = new BarButtonItem();
                barItem.Caption = LanguageManager.GetLanguage(LanguageModule.SYSTEM, SystemLanguage.NONE, Captions[(int)item]);
                barItem.ImageKey = item.ToString();
                barNavigation.Items.Add(barItem);
                barItems.Add(item, barItem);

                if (item == ToolbarItems.Import)
                {
                    barItem.DropDownControl = new PopupMenu();
                    foreach (string caption in ImportMenuCaptions)
                        barItem.DropDownControl.AddItem(new BarButtonItem { Caption = LanguageManager.GetLanguage(LanguageModule.SYSTEM, SystemLanguage.NONE, caption) });
                    ToolStripDropDownButton dropDownButton = new ToolStripDropDownButton();
                    dropDownButton.DropDown = barItem.DropDownControl;
                    barNavigation.Items.Add(dropDownButton);
                }
                else if (item == ToolbarItems.Exit)
                {
                    barItem.ItemClick += delegate { barNavigation.FindForm().Close(); };
                }
            }
        }

        public BarItem GetBarItem(ToolbarItems item)
        {
            return barItems[item];
        }
    }
}
