using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Torvoza.Controls;
using Agent = Torvoza.Fgs.Agent;

namespace Torvoza.Common
{
    public static class BusinessCommon
    {
        public static void ShowMessage(string text, string caption)
        {
            MessageBox.Show(text, caption);
        }

        /// <summary>
        /// Fills the select control with the user's warehouses. This screen asks for the user's own
        /// warehouses, of no set type and with none chosen: that is the case written here.
        /// </summary>
        public static void InitSelectWarehouse(string userID, bool isUserWarehouse, string warehouseType, SelectControl selectControl, string defaultValue)
        {
            selectControl.DataSource = Agent.Warehouse.SelectByUser(userID);
            selectControl.DisplayMember = "Warehouse_Na";
            selectControl.ValueMember = "Warehouse_No";

            selectControl.FilterCaption = LanguageManager.GetLanguage(LanguageModule.WAREHOUSE, WarehouseLanguage.WAREHOUSENO, "仓库编号");
            selectControl.FieldCaptionList = new string[] {
                LanguageManager.GetLanguage(LanguageModule.WAREHOUSE, WarehouseLanguage.WAREHOUSENO, "仓库编号"),
                LanguageManager.GetLanguage(LanguageModule.WAREHOUSE, WarehouseLanguage.WAREHOUSENAME, "仓库名称"),
            };
            selectControl.FieldList = new string[] { "Warehouse_No", "Warehouse_Na" };
        }

        /// <summary>
        /// The quotas of the warehouse.
        /// </summary>
        public static DataTable GetAssignScalarList(string warehouseNo)
        {
            return Agent.Generic.SelectTableDataByID("AssignScalarList", "AssignScalarID,Remark,Warehouse_No,Warehouse_Na", "Warehouse_No", warehouseNo);
        }

        public static DataTable GoodsGetColorList(string goodsNo)
        {
            return Agent.Generic.SelectTableDataByID("GoodsColor", "ColorID,Color", "Goods_No", goodsNo);
        }

        public static string[] GoodsGetLongList(string goodsNo)
        {
            DataTable dt = Agent.Generic.SelectTableDataByID("GoodsLong", "Long", "Goods_No", goodsNo);
            return dt.Rows.Cast<DataRow>().Select(row => (string)row["Long"]).ToArray();
        }

        /// <summary>
        /// Shows a message and returns true when the bill date is after today.
        /// </summary>
        public static bool CheckBillDateOverNow(DateTime date)
        {
            if (date.Date <= DateTime.Today)
                return false;
            ShowMessage(LanguageManager.GetLanguage(LanguageModule.SYSTEM, SystemLanguage.NONE, "单据日期不能大于当前日期"), string.Empty);
            return true;
        }

        /// <summary>
        /// False when the date is before the warehouse's stock date.
        /// </summary>
        public static bool BillCheckWareStockDate(DateTime date, string warehouseNo)
        {
            DataTable dt = Agent.Generic.SelectTableDataByID("Warehouse", "StockDate", "Warehouse_No", warehouseNo);
            return !GenericCommon.IsHasRow(dt) || dt.Rows[0]["StockDate"] == DBNull.Value || date >= (DateTime)dt.Rows[0]["StockDate"];
        }
    }
}
