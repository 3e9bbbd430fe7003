// Stand-in for the Fgs application server behind Torvoza.Fgs.Agent, which can't be had here: the
// calls that this screen makes, answered from FgsData.xml beside the program, read on each call and
// written on each save, like the server's database.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace Torvoza.Fgs.Agent
{
    internal static class FgsData
    {
        private static readonly string[] Tables =
        {
            "Warehouse:Warehouse_No,Warehouse_Na,StockDate",
            "UserWarehouse:UserID,Warehouse_No",
            "AssignScalarList:AssignScalarID,Remark,Warehouse_No,Warehouse_Na",
            "Goods:Goods_No,Goods_Name,BrandID",
            "UserBrand:UserID,BrandID",
            "GoodsColor:Goods_No,ColorID,Color",
            "GoodsLong:Goods_No,Long",
            "GoodsSize:Goods_No,Size",
            "Stock:Warehouse_No,Goods_No,ColorID,Long,Size,Quantity",
            "AssignScalarStock:AssignScalarID,Goods_No,ColorID,Long,Size,Quantity,UsedQuantity",
            "AssignScalarAdjust:ID,AssignScalarID,Goods_No,ColorID,Long,Size,Quantity,Type,AssignScalarDate,UserID",
        };

        public static readonly string[] KeyFields = { "Goods_No", "ColorID", "Long", "Size" };

        private static string FilePath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FgsData.xml"); }
        }

        public static DataSet Load()
        {
            DataSet data = new DataSet("FgsData");
            foreach (string spec in Tables)
            {
                string[] parts = spec.Split(':');
                DataTable table = data.Tables.Add(parts[0]);
                foreach (string name in parts[1].Split(','))
                    table.Columns.Add(name, name.EndsWith("Quantity") ? typeof(int) : name.EndsWith("Date") ? typeof(DateTime) : typeof(string));
            }
            data.ReadXml(FilePath, XmlReadMode.IgnoreSchema);
            return data;
        }

        public static void Save(DataSet data)
        {
            data.WriteXml(FilePath);
        }

        public static IEnumerable<DataRow> Where(DataTable table, string field, object value)
        {
            return table.Rows.Cast<DataRow>().Where(row => Convert.ToString(row[field]) == Convert.ToString(value));
        }

        public static bool IsKey(DataRow row, DataRow key)
        {
            return KeyFields.All(field => Convert.ToString(row[field]) == Convert.ToString(key[field]));
        }

        public static DataTable ToTable(DataTable source, IEnumerable<DataRow> rows)
        {
            DataTable result = source.Clone();
            foreach (DataRow row in rows)
                result.ImportRow(row);
            return result;
        }
    }

    public static class Generic
    {
        /// <summary>
        /// The rows of the table whose idField equals idValue; fields is a comma-separated column list,
        /// empty for all columns.
        /// </summary>
        public static DataTable SelectTableDataByID(string tableName, string fields, string idField, string idValue)
        {
            DataTable source = FgsData.Load().Tables[tableName];
            DataTable result = FgsData.ToTable(source, FgsData.Where(source, idField, idValue));
            return string.IsNullOrEmpty(fields) ? result : result.DefaultView.ToTable(false, fields.Split(','));
        }
    }

    public static class Warehouse
    {
        public static DataTable SelectByUser(string userID)
        {
            DataSet data = FgsData.Load();
            HashSet<string> held = new HashSet<string>(FgsData.Where(data.Tables["UserWarehouse"], "UserID", userID).Select(row => (string)row["Warehouse_No"]));
            DataTable warehouses = data.Tables["Warehouse"];
            return FgsData.ToTable(warehouses, warehouses.Rows.Cast<DataRow>().Where(row => held.Contains((string)row["Warehouse_No"])));
        }
    }

    public static class Goods
    {
        /// <summary>
        /// The goods row when the user holds its brand, else no row.
        /// </summary>
        public static DataTable SelectByUser(string userID, string goodsNo)
        {
            DataSet data = FgsData.Load();
            HashSet<string> brands = new HashSet<string>(FgsData.Where(data.Tables["UserBrand"], "UserID", userID).Select(row => (string)row["BrandID"]));
            DataTable goods = data.Tables["Goods"];
            return FgsData.ToTable(goods, FgsData.Where(goods, "Goods_No", goodsNo).Where(row => brands.Contains((string)row["BrandID"])));
        }

        public static string[] GetGoodsSizeList(string goodsNo)
        {
            return FgsData.Where(FgsData.Load().Tables["GoodsSize"], "Goods_No", goodsNo).Select(row => (string)row["Size"]).ToArray();
        }
    }

    public static class AssignScalar
    {
        /// <summary>
        /// A row for each key that has stock in the warehouse or in the quota: the warehouse's free
        /// stock, the quota's stock and what of it is unused, and what can still be assigned, that is
        /// the free stock less the key's stock in every quota of the warehouse.
        /// </summary>
        public static DataSet GetAssignScalarInformation(string warehouseNo, string assignScalarID, DataSet dsKeys)
        {
            DataSet data = FgsData.Load();
            HashSet<string> quotas = new HashSet<string>(FgsData.Where(data.Tables["AssignScalarList"], "Warehouse_No", warehouseNo).Select(row => (string)row["AssignScalarID"]));
            DataRow[] stocks = FgsData.Where(data.Tables["Stock"], "Warehouse_No", warehouseNo).ToArray();
            DataRow[] quotaStocks = data.Tables["AssignScalarStock"].Rows.Cast<DataRow>().Where(row => quotas.Contains((string)row["AssignScalarID"])).ToArray();

            DataTable result = new DataTable();
            foreach (string field in FgsData.KeyFields)
                result.Columns.Add(field, typeof(string));
            foreach (string field in new[] { "AutoStockQt", "BalanceScalarQt", "RemainScalarQt", "CanAssignQt" })
                result.Columns.Add(field, typeof(int));
            result.Columns.Add("Type", typeof(string));

            foreach (DataRow key in dsKeys.Tables[0].Rows)
            {
                DataRow stock = stocks.FirstOrDefault(row => FgsData.IsKey(row, key));
                DataRow[] keyQuotaStocks = quotaStocks.Where(row => FgsData.IsKey(row, key)).ToArray();
                DataRow quotaStock = keyQuotaStocks.FirstOrDefault(row => (string)row["AssignScalarID"] == assignScalarID);
                if (stock == null && quotaStock == null)
                    continue;

                int autoStockQt = stock == null ? 0 : (int)stock["Quantity"];
                int balanceScalarQt = quotaStock == null ? 0 : (int)quotaStock["Quantity"];
                int usedQt = quotaStock == null ? 0 : (int)quotaStock["UsedQuantity"];
                result.Rows.Add(key["Goods_No"], key["ColorID"], key["Long"], key["Size"], autoStockQt, balanceScalarQt,
                    balanceScalarQt - usedQt, autoStockQt - keyQuotaStocks.Sum(row => (int)row["Quantity"]), quotaStock == null ? "0" : "1");
            }

            DataSet ds = new DataSet();
            ds.Tables.Add(result);
            return ds;
        }

        /// <summary>
        /// The keys with Quantity, what can still be assigned of each in the warehouse.
        /// </summary>
        public static DataSet GetCanAssignScalarData(string warehouseNo, DataSet dsKeys)
        {
            DataTable information = GetAssignScalarInformation(warehouseNo, null, dsKeys).Tables[0];
            information.Columns["CanAssignQt"].ColumnName = "Quantity";
            DataSet ds = new DataSet();
            ds.Tables.Add(information.DefaultView.ToTable(false, FgsData.KeyFields.Concat(new[] { "Quantity" }).ToArray()));
            return ds;
        }

        /// <summary>
        /// Adds each row's Quantity to its quota's stock of the key and logs the adjustment.
        /// </summary>
        public static void SaveAssignScalarData(DataSet dsSave, string userID, DateTime date)
        {
            DataSet data = FgsData.Load();
            DataTable quotaStocks = data.Tables["AssignScalarStock"];
            foreach (DataRow row in dsSave.Tables[0].Rows)
            {
                DataRow quotaStock = FgsData.Where(quotaStocks, "AssignScalarID", row["AssignScalarID"]).FirstOrDefault(stock => FgsData.IsKey(stock, row));
                if (quotaStock == null)
                    quotaStock = quotaStocks.Rows.Add(row["AssignScalarID"], row["Goods_No"], row["ColorID"], row["Long"], row["Size"], 0, 0);
                quotaStock["Quantity"] = (int)quotaStock["Quantity"] + (int)row["Quantity"];

                data.Tables["AssignScalarAdjust"].Rows.Add(Convert.ToString(row["ID"]), row["AssignScalarID"], row["Goods_No"], row["ColorID"],
                    row["Long"], row["Size"], row["Quantity"], row["Type"], date, userID);
            }
            FgsData.Save(data);
        }
    }
}
