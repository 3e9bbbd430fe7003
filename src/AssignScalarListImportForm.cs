/*
 * Lets a user load opening quota quantities from an Excel sheet for one warehouse and one quota,
 * review them in a grid, and save them. The import handler checks that a warehouse and a quota are
 * chosen, then reads the sheet with Import. Each valid row is merged into an in-memory DataTable
 * keyed by goods number, color, long and size. SetAssignScalarInformation then fills that table's
 * stock and quota columns from the server. The grid's DataTable, bound through
 * dgDetail.DataSource, is the state shared by the grid handlers, the refresh button, CheckData and
 * save, and CheckQuantity is the one rule they all use to judge a quantity.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Torvoza.Common;
using Torvoza.Controls;
using Torvoza.Core;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Agent = Torvoza.Fgs.Agent;

namespace Torvoza.Eip
{
    public partial class AssignScalarListImportForm : FormBill
    {
        /// <summary>
        /// Created in ToolbarSetting; the Import and Save handlers are attached through it.
        /// </summary>
        private ToolbarManager _BarManager = null;
        /// <summary>
        /// Held in a field so the finally block in Import can close it whether reading the sheet
        /// succeeds or throws.
        /// </summary>
        private FormWaiting formWaiting = null;
        public AssignScalarListImportForm()
        {
            InitializeComponent();
            // A DevExpress grid option; it affects only how the focused row and cell are drawn.
            gvDetail.OptionsSelection.InvertSelection = true;
        }

        private void AssignScalarListImportForm_Load(object sender, EventArgs e)
        {
            // The toolbar is built before the data is loaded, so the bar items exist when the
            // handlers are attached.
            ToolbarSetting();
            InitData();
        }

        #region 初始化

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
            // 日期
            deDate.DateTime = DateTime.Now;

            // 仓库
            BusinessCommon.InitSelectWarehouse(GlobalObject.UserID, true, null, sltWarehouse, null);
        }

        /// <summary>
        /// 设置工具栏
        /// </summary>
        private void ToolbarSetting()
        {
            // Wraps the base form's navigation bar, image list and status bar. The image list keys
            // set in InitializeComponent name the icons the toolbar items can use.
            _BarManager = new ToolbarManager(this.barNavigation, this.imageList1, this.barStatus);
            // The first array lists the buttons to create: Import, Save and Exit.
            _BarManager.InitToolbar(new ToolbarItems[] { ToolbarItems.Import, ToolbarItems.Save, ToolbarItems.Exit }
                                        , new ToolbarItems[] { ToolbarItems.Exit });

            // The Import button carries a drop-down menu. Its first entry is wired to the same
            // handler as the button itself, and its second entry is hidden, so both remaining
            // paths run the same import.
            PopupMenu menu = (PopupMenu)((BarButtonItem)_BarManager.GetBarItem(ToolbarItems.Import)).DropDownControl;
            if (menu != null)
            {
                menu.ItemLinks[0].Item.ItemClick += new ItemClickEventHandler(ToolbarImport_ItemClick);
                menu.ItemLinks[1].Item.Visibility = BarItemVisibility.Never;
            }

            _BarManager.GetBarItem(ToolbarItems.Save).ItemClick += new ItemClickEventHandler(ToolbarSave_Click);
            _BarManager.GetBarItem(ToolbarItems.Import).ItemClick += new ItemClickEventHandler(ToolbarImport_ItemClick);

        }
        #endregion

        #region 事件

        /// <summary>
        /// 保存点击事件
        /// </summary>
        private void ToolbarSave_Click(object sender, ItemClickEventArgs e)
        {
            // The checks run in a fixed order, and each failure stops the save. The order is: rows
            // present, quantities within limits, date not past today, and date not before the
            // warehouse's stock closing date.
            if (gvDetail.RowCount == 0)
            {
                BusinessCommon.ShowMessage(LanguageManager.GetLanguage(LanguageModule.SYSTEM, SystemLanguage.NONE, "没有数据"), string.Empty);
                return;
            }
            if (!CheckData())
            {
                BusinessCommon.ShowMessage(LanguageManager.GetLanguage(LanguageModule.SYSTEM, SystemLanguage.NONE, "存在无效数据，请检查。"), string.Empty);
                return;
            }
            // When this returns true the save stops here without a message from this method.
            if (BusinessCommon.CheckBillDateOverNow(deDate.DateTime))
            {
                return;
            }
            if (!BusinessCommon.BillCheckWareStockDate(deDate.DateTime.Date, sltWarehouse.Value))
            {
                BusinessCommon.ShowMessage(LanguageManager.GetLanguage(LanguageModule.WAREHOUSE, "CheckWarehouseStockDate", "日期不能小于结存日期"), string.Empty);
                return;
            }
            // The table is copied, so the zero-quantity filter below is set on the copy's view and
            // not on the table the grid is showing.
            DataTable dtSource = ((DataTable)dgDetail.DataSource).Copy();
            // 不保存为零的数据
            dtSource.DefaultView.RowFilter = "Quantity <> 0";
            // ToTable keeps only the rows that pass the filter. For example, rows with quantities
            // 5, 0 and -3 become a two-row table.
            DataTable dtSave = dtSource.DefaultView.ToTable();

            DataSet dsSave = GenericCommon.GetDataTableDataSet(dtSave);

            // The save runs under the current user and the chosen date.
            Agent.AssignScalar.SaveAssignScalarData(dsSave, GlobalObject.UserID, deDate.DateTime);

            BusinessCommon.ShowMessage(LanguageManager.GetLanguage(LanguageModule.SYSTEM, SystemLanguage.NONE, "保存成功"), string.Empty);

            // After a successful save the form is disposed, so the grid data is not kept.
            this.Dispose();
        }

        /// <summary>
        /// 导入菜单项点击事件
        /// </summary>
        private void ToolbarImport_ItemClick(object sender, ItemClickEventArgs e)
        {
            // A quota can only be picked after a warehouse is chosen, because the warehouse's
            // Validating handler loads the quota list. Both are required before any file is read.
            if (string.IsNullOrEmpty(sltWarehouse.Value.Trim()))
            {
                BusinessCommon.ShowMessage(LanguageManager.GetLanguage(LanguageModule.SYSTEM, SystemLanguage.NONE, "请选择仓库"), string.Empty);
                sltWarehouse.Focus();
                return;
            }
            if (string.IsNullOrEmpty(sltAssignScalar.Value.Trim()))
            {
                BusinessCommon.ShowMessage(LanguageManager.GetLanguage(LanguageModule.SYSTEM, SystemLanguage.NONE, "请选择额度"), string.Empty);
                sltAssignScalar.Focus();
                return;
            }
            // Import returns false when the file dialog is cancelled, and then the grid is left as
            // it was.
            bool isOK = this.Import();
            if (!isOK)
                return;

            // Import fills only the key and quantity columns. This call adds the stock and quota
            // figures that the quantity checks depend on.
            SetAssignScalarInformation();

            // Marks the form as editing once an import has loaded data.
            CurrentEditStatus = EditStatus.Edit;
        }

        /// <summary>
        /// Runs only when the user really changed the warehouse. Selecting a warehouse reloads the
        /// quota list and unlocks the quota selector, which the designer starts as read-only.
        /// Clearing the warehouse locks it again.
        /// </summary>
        private void sltWarehouse_Validating(object sender, CancelEventArgs e)
        {
            if (!sltWarehouse.IsModified)
                return;

            if (!sltWarehouse.IsValueChange())
                return;

            if (!string.IsNullOrEmpty(sltWarehouse.Value.Trim()))
            {
                InitAssignScalar();
                GenericCommon.SetButtonEditReadOnly(sltAssignScalar, false);
            }
            else
            {
                GenericCommon.SetButtonEditReadOnly(sltAssignScalar, true);
            }
        }

        /// <summary>
        /// 初始化额度
        /// </summary>
        private void InitAssignScalar()
        {
            // The quota list is fetched for the selected warehouse. Each entry shows its Remark
            // and stores its AssignScalarID as the value.
            sltAssignScalar.DataSource = BusinessCommon.GetAssignScalarList(sltWarehouse.Value);
            sltAssignScalar.DisplayMember = "Remark";
            sltAssignScalar.ValueMember = "AssignScalarID";

            sltAssignScalar.FilterCaption = LanguageManager.GetLanguage(LanguageModule.SYSTEM, SystemLanguage.NONE, "额度编号");
            // The four captions line up by position with the four names in FieldList below.
            sltAssignScalar.FieldCaptionList = new string[] {
                LanguageManager.GetLanguage(LanguageModule.SYSTEM, SystemLanguage.NONE, "额度编号"),
                LanguageManager.GetLanguage(LanguageModule.SYSTEM, SystemLanguage.NONE, "额度说明"),
                LanguageManager.GetLanguage(LanguageModule.WAREHOUSE, WarehouseLanguage.WAREHOUSENO, "仓库编号"),
                LanguageManager.GetLanguage(LanguageModule.WAREHOUSE, WarehouseLanguage.WAREHOUSENAME, "仓库名称"),
            };
            sltAssignScalar.FieldList = new string[] { "AssignScalarID", "Remark", "Warehouse_No", "Warehouse_Na" };

            // Clears any earlier quota choice, so a quota that belongs to a different warehouse is
            // not kept after the warehouse changes.
            sltAssignScalar.SetValue(string.Empty);
        }
        #endregion

        #region 导入

        /// <summary>
        /// 得到导入数据储存的DataTable结构
        /// </summary>
        /// <returns>DataTable</returns>
        private DataTable GetBillListDataSource()
        {
            // Import fills these columns: ID, AssignScalarID, the four goods keys with their
            // names, Quantity and Type. SetAssignScalarInformation fills the stock and quota
            // figures and AfterAssingQuantity. Nothing shown here writes AssignScalarDate.
            DataTable dtTmp = new DataTable();
            dtTmp.Columns.Add("ID", typeof(Guid));
            dtTmp.Columns.Add("AssignScalarID", typeof(string));
            dtTmp.Columns.Add("Goods_No", typeof(string));
            dtTmp.Columns.Add("Goods_Name", typeof(string));
            dtTmp.Columns.Add("ColorID", typeof(string));
            dtTmp.Columns.Add("Color", typeof(string));
            dtTmp.Columns.Add("Long", typeof(string));
            dtTmp.Columns.Add("Size", typeof(string));
            // The quantity columns are int. The quantity checks and the refresh button read them
            // through ConvertToInt.
            dtTmp.Columns.Add("AutoStockQt", typeof(int));
            dtTmp.Columns.Add("BalanceScalarQt", typeof(int));
            dtTmp.Columns.Add("RemainScalarQt", typeof(int));
            dtTmp.Columns.Add("CanAssignQt", typeof(int));
            dtTmp.Columns.Add("Quantity", typeof(int));
            dtTmp.Columns.Add("AfterAssingQuantity", typeof(int));
            dtTmp.Columns.Add("Type", typeof(string));
            dtTmp.Columns.Add("AssignScalarDate", typeof(DateTime));

            return dtTmp;
        }

        /// <summary>
        /// 导入
        /// </summary>
        private bool Import()
        {
            // Stays false unless a file is chosen and the whole sheet has been read and bound to
            // the grid.
            bool isOK = false;
            Microsoft.Office.Interop.Excel.Application exlApp = null;
            Microsoft.Office.Interop.Excel.Workbook wb = null;

            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.DefaultExt = "xls";
                // Only .xls files are listed by default, but the second filter lets any file be
                // picked.
                openFileDialog.Filter = "Excel files (*.xls)|*.xls|All files (*.*)|*.*";
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string filePath = openFileDialog.FileName;

                    // Lets the closing dialog repaint before the waiting form is shown and Excel
                    // starts.
                    Application.DoEvents();
                    formWaiting = new FormWaiting();
                    formWaiting.Show();

                    // Excel实例
                    exlApp = new Microsoft.Office.Interop.Excel.ApplicationClass();
                    // 获取WorkBook 
                    wb = exlApp.Workbooks.Add(filePath);
                    // 获取WorkSheet 
                    Microsoft.Office.Interop.Excel.Worksheet ws = (Microsoft.Office.Interop.Excel.Worksheet)wb.Worksheets[1];

                    // Holds the merged rows. It becomes the grid's data source only after every
                    // sheet row has been read.
                    DataTable dtAdd = GetBillListDataSource();

                    #region 读取数据
                    // The result of this quota lookup is not used again in this method.
                    DataTable dtAssignScalar = Agent.Generic.SelectTableDataByID("AssignScalarList", string.Empty, "AssignScalarID"
                                                                , sltAssignScalar.Value);
                    // Caches the lookups for each goods number, so a goods number repeated on many
                    // rows costs four server calls only the first time. A row whose goods number
                    // is not found is also cached, and later rows with it are rejected without
                    // asking again.
                    Hashtable hsList = new Hashtable();
                    // Sized from the used rows, header included. The bar advances once per
                    // accepted row only, because rejected rows skip the progress call through
                    // continue.
                    formWaiting.ProgressBarLength = ws.UsedRange.Rows.Count;
                    // Data starts on sheet row 2, so row 1 is taken as a header. The column
                    // positions come from ImportColumn.
                    for (int i = 2; i <= ws.UsedRange.Rows.Count; i++)
                    {
                        string goodsNo = ConvertService.ConvertToString(((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, (int)ImportColumn.GoodsNo]).Value2);
                        string colorID = ConvertService.ConvertToString(((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, (int)ImportColumn.ColorID]).Value2);
                        string goodsLong = ConvertService.ConvertToString(((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, (int)ImportColumn.Long]).Value2);
                        string size = ConvertService.ConvertToString(((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, (int)ImportColumn.Size]).Value2);
                        // The quantity can be negative. A negative value lowers the quota stock,
                        // and CheckQuantity limits it later.
                        int quantity = ConvertService.ConvertToInt(((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, (int)ImportColumn.Quantity]).Value2);
                        // 货号信息
                        DataTable dtGoods = null;
                        // 货号颜色
                        DataTable dtGoodsColor = null;
                        // 货号内长
                        string[] goodsLongList = null;
                        // 货号尺码
                        string[] goodsSizeList = null;

                        // The goods number is used as the cache key exactly as read, with no
                        // trimming.
                        if (!hsList.Contains(goodsNo))
                        {
                            dtGoods = Agent.Goods.SelectByUser(GlobalObject.UserID, goodsNo);
                            dtGoodsColor = BusinessCommon.GoodsGetColorList(goodsNo);
                            goodsLongList = BusinessCommon.GoodsGetLongList(goodsNo);
                            goodsSizeList = Agent.Goods.GetGoodsSizeList(goodsNo);

                            CachInfo cacheInfo = new CachInfo();
                            cacheInfo.DtGoods = dtGoods;
                            cacheInfo.DtGoodsColor = dtGoodsColor;
                            cacheInfo.GoodsLongList = goodsLongList;
                            cacheInfo.GoodsSizeList = goodsSizeList;

                            hsList.Add(goodsNo, cacheInfo);
                        }
                        else
                        {
                            CachInfo cacheInfo = (CachInfo)hsList[goodsNo];
                            dtGoods = cacheInfo.DtGoods;
                            dtGoodsColor = cacheInfo.DtGoodsColor;
                            goodsLongList = cacheInfo.GoodsLongList;
                            goodsSizeList = cacheInfo.GoodsSizeList;
                        }
                        // 判断货号，有权限
                        if (!GenericCommon.IsHasRow(dtGoods))
                        {
                            ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, (int)ImportColumn.ErrorText]).Value2 = "该货号不存在或者没有该货号的权限";
                            ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, (int)ImportColumn.ErrorText]).Font.Color = Color.Blue.ToArgb();

                            continue;
                        }
                        // 货品名称
                        string goodsName = ConvertService.ConvertToString(dtGoods.Rows[0]["Goods_Name"]);

                        // 判断颜色
                        DataRow drColor = GenericCommon.GetDataRowByDataTableSelect(dtGoodsColor, string.Format("ColorID = '{0}'", colorID.Replace("'", "''")));
                        // The color must be one of this goods number's colors. The ID is matched
                        // through a DataTable filter, with single quotes doubled so a quote in the
                        // value cannot break the filter expression.
                        if (drColor == null)
                        {
                            ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, (int)ImportColumn.ErrorText]).Value2 = "颜色不存在";
                            ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, (int)ImportColumn.ErrorText]).Font.Color = Color.Blue.ToArgb();

                            continue;
                        }
                        // 颜色说明
                        string colorRemark = ConvertService.ConvertToString(drColor["Color"]);

                        // 判断内长
                        if (Array.IndexOf(goodsLongList, goodsLong.Trim()) == -1)
                        {
                            ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, (int)ImportColumn.ErrorText]).Value2 = "内长不存在";
                            ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, (int)ImportColumn.ErrorText]).Font.Color = Color.Blue.ToArgb();

                            continue;
                        }
                        // 判断尺码
                        if (Array.IndexOf(goodsSizeList, size.Trim()) == -1)
                        {
                            ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, (int)ImportColumn.ErrorText]).Value2 = "尺码不存在";
                            ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, (int)ImportColumn.ErrorText]).Font.Color = Color.Blue.ToArgb();

                            continue;
                        }

                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, (int)ImportColumn.ErrorText]).Value2 = string.Empty;

                        // Sheet rows with the same goods number, color, long and size are merged
                        // into one grid row.
                        string filter = string.Format("Goods_No = '{0}' AND ColorID = '{1}' AND Long = '{2}' AND Size = '{3}'",
                            goodsNo.Replace("'", "''"), colorID.Replace("'", "''"),
                            goodsLong.Replace("'", "''"), size.Replace("'", "''"));
                        // Returns null when no merged row exists yet for this key, and then a new
                        // row is created and filled.
                        DataRow dr = GenericCommon.GetDataRowByDataTableSelect(dtAdd, filter);
                        if (dr == null)
                        {
                            dr = dtAdd.NewRow();
                            dtAdd.Rows.Add(dr);
                            dr["ID"] = Guid.NewGuid();
                            dr["AssignScalarID"] = sltAssignScalar.Value;
                            // Type starts at 0 and is replaced by the server's value in
                            // SetAssignScalarInformation when a match is found.
                            dr["Type"] = 0;
                            dr["Goods_No"] = goodsNo;
                            dr["Goods_Name"] = goodsName;
                            dr["ColorID"] = colorID;
                            dr["Color"] = colorRemark;
                            dr["Long"] = goodsLong;
                            dr["Size"] = size;
                        }
                        // Adds this sheet row's quantity to the merged total. For example, two
                        // sheet rows for the same item with 5 and -2 give one grid row with
                        // Quantity 3.
                        dr["Quantity"] = ConvertService.ConvertToInt(dr["Quantity"]) + quantity;

                        formWaiting.SetProgressValue();
                    }
                    #endregion

                    // Binding the table raises dgDetail_DataSourceChanged, which sets the
                    // captions, hidden columns and editable columns.
                    dgDetail.DataSource = dtAdd;
                    #region 关闭EXCEL
                    // 保存错误信息
                    exlApp.DisplayAlerts = false;
                    // The workbook was opened with Workbooks.Add, so it is saved back to the
                    // chosen path as a copy. This writes the error column into the user's file.
                    // Turning off alerts stops Excel from asking before it overwrites.
                    wb.SaveCopyAs(filePath);
                    #endregion

                    isOK = true;
                }

                return isOK;
            }
            finally
            {
                // Excel and the waiting form are closed even when reading the sheet throws an
                // exception, so neither is left open.
                // 关闭Excel 
                if (wb != null)
                {
                    // Closes without saving again, since the copy has already been written.
                    wb.Close(false, string.Empty, false);
                }
                // 退出 
                if (exlApp != null)
                {
                    exlApp.Quit();
                }
                if (formWaiting != null)
                {
                    formWaiting.Close();
                }
            }
        }
        #endregion

        #region 得到额度信息
        /// <summary>
        /// Sends only the four key columns of every grid row to the server in one call. It then
        /// copies the stock and quota figures back into each grid row by matching on the same key.
        /// A grid row with no matching returned row keeps its empty figures and its Type of 0.
        /// </summary>
        private void SetAssignScalarInformation()
        {
            if (dgDetail.DataSource == null)
            {
                return;
            }

            DataTable dtTmp = (DataTable)dgDetail.DataSource;

            DataTable dtGets = dtTmp.DefaultView.ToTable(false, new string[] { "Goods_No", "ColorID", "Long", "Size" });
            DataSet dsGets = GenericCommon.GetDataTableDataSet(dtGets);

            DataSet ds = Agent.AssignScalar.GetAssignScalarInformation(sltWarehouse.Value, sltAssignScalar.Value, dsGets);

            foreach (DataRow drSource in dtTmp.Rows)
            {
                string filter = string.Format("Goods_No = '{0}' AND ColorID = '{1}' AND Long = '{2}' AND Size = '{3}'",
                    drSource["Goods_No"].ToString().Replace("'", "''"), drSource["ColorID"].ToString().Replace("'", "''"),
                    drSource["Long"].ToString().Replace("'", "''"), drSource["Size"].ToString().Replace("'", "''"));
                DataRow drCopy = GenericCommon.GetDataRowByDataTableSelect(ds.Tables[0], filter);
                if (drCopy != null)
                {
                    drSource["AutoStockQt"] = drCopy["AutoStockQt"];
                    drSource["BalanceScalarQt"] = drCopy["BalanceScalarQt"];
                    drSource["RemainScalarQt"] = drCopy["RemainScalarQt"];
                    drSource["CanAssignQt"] = drCopy["CanAssignQt"];
                    // The adjusted quota stock is the current quota stock plus the change. For
                    // example, BalanceScalarQt 10 and Quantity -4 give 6.
                    drSource["AfterAssingQuantity"] = ConvertService.ConvertToInt(drSource["BalanceScalarQt"]) + ConvertService.ConvertToInt(drSource["Quantity"]);
                    drSource["Type"] = drCopy["Type"];
                }
            }
        }

        /// <summary>
        /// Builds a one-row key table for a single item and asks the server for its assignable
        /// quantity. It returns the first result row's Quantity, or 0 when the result is null or
        /// has no rows.
        /// </summary>
        private int GetCanAssignScalarQuantity(string goodsNo, string colorID, string goodsLong, string size)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Goods_No", typeof(string));
            dt.Columns.Add("ColorID", typeof(string));
            dt.Columns.Add("Long", typeof(string));
            dt.Columns.Add("Size", typeof(string));

            DataRow dr = dt.NewRow();
            dt.Rows.Add(dr);
            dr["Goods_No"] = goodsNo;
            dr["ColorID"] = colorID;
            dr["Long"] = goodsLong;
            dr["Size"] = size;

            DataSet ds = new DataSet();
            ds.Tables.Add(dt);

            DataSet dsResult = Agent.AssignScalar.GetCanAssignScalarData(sltWarehouse.Value, ds);

            int quantity = 0;
            if (dsResult != null && GenericCommon.IsHasRow(dsResult.Tables[0]))
            {
                quantity = ConvertService.ConvertToInt(dsResult.Tables[0].Rows[0]["Quantity"]);
            }

            return quantity;
        }
        #endregion

        private void dgDetail_DataSourceChanged(object sender, EventArgs e)
        {
            // The key and caption arrays pair up by position. Keys with no matching grid column,
            // such as Remark and TypeName, have nothing to caption in this table.
            LanguageManager.GridViewSetCaption(this.gvDetail, LanguageModule.SYSTEM
                , new string[] {"AssignScalarID" // 额度编号
                                ,"Remark" // 额度说明
                                , "Goods_No" // 货号
                                , "Goods_Name" // 货品名称
                                , "ColorID" // 颜色编号
                                , "Color" // 颜色说明
                                , "Long" // 内长
                                , "Size" // 尺码
                                , "AutoStockQt" // 自由库存
                                , "BalanceScalarQt"  // 额度库存
                                , "RemainScalarQt" // 额度自由库存
                                , "CanAssignQt" // 可配数
                                , "Quantity" // 调整数量
                                , "AfterAssingQuantity" // 调整后的额度库存
                                , "TypeName" // 调整类型

                }
                , new string[] { "额度编号",
                                 "额度说明",
                                 "货号", 
                                 "货品名称", 
                                 "颜色编号", 
                                 "颜色说明", 
                                 "内长", 
                                 "尺码", 
                                 "自由库存",
                                 "额度库存",
                                 "额度自由库存",
                                 "可配数",
                                 "调整数量",
                                 "调整后的额度库存",
                                 "调整类型"}
                );

            // These columns must exist in the bound table. The table from GetBillListDataSource
            // has all three.
            this.gvDetail.Columns["ID"].Visible = false;
            this.gvDetail.Columns["Type"].Visible = false;
            this.gvDetail.Columns["AssignScalarDate"].Visible = false;

            // Only the two quantity columns can be edited. gvDetail_CellValueChanged keeps the two
            // of them in step.
            foreach (GridColumn column in this.gvDetail.Columns)
            {
                if (column.FieldName.Equals("Quantity", StringComparison.OrdinalIgnoreCase) || column.FieldName.Equals("AfterAssingQuantity", StringComparison.OrdinalIgnoreCase))
                {
                    column.OptionsColumn.AllowEdit = true;
                }
                else
                {
                    column.OptionsColumn.AllowEdit = false;
                }
            }

            GenericCommon.GridViewBestFitColumns(gvDetail);
        }

        /// <summary>
        /// Colors the Quantity cell while it is painted. Red means an increase larger than
        /// CanAssignQt, and blue means a decrease larger than RemainScalarQt. Both are worked out
        /// by the same CheckQuantity that blocks saving.
        /// </summary>
        private void gvDetail_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.Column.FieldName.Equals("Quantity", StringComparison.OrdinalIgnoreCase))
            {
                int quantity = ConvertService.ConvertToInt(e.CellValue);
                int canAssignScalarQty = ConvertService.ConvertToInt(gvDetail.GetRowCellValue(e.RowHandle, "CanAssignQt"));
                int usableQty = ConvertService.ConvertToInt(gvDetail.GetRowCellValue(e.RowHandle, "RemainScalarQt"));

                bool isMoreThanCanAssignQty = false;
                bool isMoreThanUsableQty = false;
                CheckQuantity(quantity, canAssignScalarQty, usableQty, ref isMoreThanCanAssignQty, ref isMoreThanUsableQty);

                if (isMoreThanCanAssignQty)
                {
                    e.Appearance.ForeColor = Color.Red;
                }
                else if (isMoreThanUsableQty)
                {
                    e.Appearance.ForeColor = Color.Blue;
                }
            }
        }

        /// <summary>
        /// Whichever quantity column is edited, the other is recomputed from BalanceScalarQt. For
        /// example, with a balance of 10, entering a quantity of 3 sets the after value to 13, and
        /// entering an after value of 7 sets the quantity to -3.
        /// </summary>
        private void gvDetail_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            DataRow drFocus = gvDetail.GetDataRow(e.RowHandle);
            int beforeQty = ConvertService.ConvertToInt(drFocus["BalanceScalarQt"]);

            if (e.Column.FieldName.Equals("Quantity", StringComparison.OrdinalIgnoreCase))
            {
                int quantity = ConvertService.ConvertToInt(e.Value);

                drFocus["AfterAssingQuantity"] = beforeQty + quantity;
            }
            else if (e.Column.FieldName.Equals("AfterAssingQuantity", StringComparison.OrdinalIgnoreCase))
            {
                int afterQty = ConvertService.ConvertToInt(e.Value);

                drFocus["Quantity"] = afterQty - beforeQty;
            }
        }

        /// <summary>
        /// Clamps each out-of-range quantity to the nearest allowed value, using the same rules
        /// that CheckData enforces. For example, a quantity of 12 with CanAssignQt 10 becomes 10. A
        /// quantity of -7 with RemainScalarQt 5 becomes -5, and the after value is recomputed to
        /// match.
        /// </summary>
        private void btnAuto_Click(object sender, EventArgs e)
        {
            if (dgDetail.DataSource == null)
            {
                return;
            }

            DataTable dtSource = (DataTable)dgDetail.DataSource;
            foreach (DataRow drSource in dtSource.Rows)
            {
                int quantity = ConvertService.ConvertToInt(drSource["Quantity"]);
                int canAssignScalarQty = ConvertService.ConvertToInt(drSource["CanAssignQt"]);
                int usableQty = ConvertService.ConvertToInt(drSource["RemainScalarQt"]);

                bool isMoreThanCanAssignQty = false;
                bool isMoreThanUsableQty = false;
                CheckQuantity(quantity, canAssignScalarQty, usableQty, ref isMoreThanCanAssignQty, ref isMoreThanUsableQty);

                if (isMoreThanCanAssignQty)
                {
                    drSource["Quantity"] = canAssignScalarQty;
                    drSource["AfterAssingQuantity"] = ConvertService.ConvertToInt(drSource["BalanceScalarQt"]) + ConvertService.ConvertToInt(drSource["Quantity"]);
                }
                else if (isMoreThanUsableQty)
                {
                    drSource["Quantity"] = -usableQty;
                    drSource["AfterAssingQuantity"] = ConvertService.ConvertToInt(drSource["BalanceScalarQt"]) + ConvertService.ConvertToInt(drSource["Quantity"]);
                }
            }
        }

        /// <summary>
        /// Returns false when nothing is bound or when any row breaks CheckQuantity, and true
        /// otherwise. A bound table with no rows passes.
        /// </summary>
        private bool CheckData()
        {
            DataTable dtSource = (DataTable)dgDetail.DataSource;
            if (dtSource == null)
                return false;
            foreach (DataRow drSource in dtSource.Rows)
            {
                int quantity = ConvertService.ConvertToInt(drSource["Quantity"]);
                int canAssignScalarQty = ConvertService.ConvertToInt(drSource["CanAssignQt"]);
                int usableQty = ConvertService.ConvertToInt(drSource["RemainScalarQt"]);

                bool isMoreThanCanAssignQty = false;
                bool isMoreThanUsableQty = false;
                CheckQuantity(quantity, canAssignScalarQty, usableQty, ref isMoreThanCanAssignQty, ref isMoreThanUsableQty);

                if (isMoreThanCanAssignQty || isMoreThanUsableQty)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// A positive quantity may not exceed CanAssignQt, the size of a negative quantity may not
        /// exceed RemainScalarQt, and zero always passes. The method only ever sets a flag to true,
        /// so callers must start both flags at false. For example, quantity 8 against CanAssignQt 5
        /// sets the first flag, and quantity -6 against RemainScalarQt 4 sets the second.
        /// </summary>
        private void CheckQuantity(int quantity, int canAssignScalarQty, int usableQty, ref bool isMoreThanCanAssignQty, ref bool isMoreThanUsableQty)
        {
            if (quantity > 0)
            {
                if (quantity > canAssignScalarQty)
                {
                    isMoreThanCanAssignQty = true;
                }
            }
            else if (quantity < 0)
            {
                if (Math.Abs(quantity) > usableQty)
                {
                    isMoreThanUsableQty = true;
                }
            }
        }

        /// <summary>
        /// 导入列
        /// </summary>
        private enum ImportColumn : int
        {
            /// <summary>
            /// These are 1-based sheet column numbers. Columns 2 and 4 are never read, and
            /// ErrorText is the column the import writes its messages into.
            /// </summary>
            GoodsNo = 1,
            ColorID = 3,
            Long = 5,
            Size = 6,
            Quantity = 7,
            ErrorText = 8,
        }
    }
}
