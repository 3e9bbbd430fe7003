/*
 * Imports sheets through the form and checks the results: the quotas offered for each warehouse,
 * the merged rows and figures in the grid, the errors written back into the sheet and the prompts
 * when the warehouse or quota is missing. WriteSheet makes an .xls file in the layout the import
 * reads. ImportSteps gives the steps that choose WH01 and AS01, click the import button and answer
 * the file dialog; GridTests and SaveTests reuse both. Each step runs on a separate FormRunner
 * timer tick, so a step that follows one opening a modal window runs inside that window.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using Torvoza.Controls;
using Xunit;

namespace Torvoza.Eip.Tests
{
    public class ImportTests
    {
        /// <summary>
        /// Types the value into the select control and leaves it, as a user does.
        /// </summary>
        internal static void Choose(string field, string value)
        {
            SelectControl select = FormRunner.Field<SelectControl>(field);
            select.Focus();
            select.Text = value;
            // IsModified marks the text as changed by the user; moving focus to the date box then
            // makes the select control lose focus with that change, as when a user tabs out.
            select.IsModified = true;
            FormRunner.Field<DateEdit>("deDate").Focus();
        }

        internal static void ClickToolbar(string caption)
        {
            // Single throws when no toolbar item, or more than one, has the caption, so a renamed
            // or doubled button fails the step.
            FormRunner.Field<ToolStrip>("barNavigation").Items.OfType<BarItem>().Single(item => item.Caption == caption).PerformClick();
        }

        /// <summary>
        /// Writes a sheet of a header row and the given rows: goods, colour, length, size and quantity
        /// in columns 1, 3, 5, 6 and 7.
        /// </summary>
        internal static string WriteSheet(params object[][] rows)
        {
            HSSFWorkbook book = new HSSFWorkbook();
            ISheet sheet = book.CreateSheet();
            // Zero-based indexes 0, 2, 4, 5 and 6 are sheet columns 1, 3, 5, 6 and 7; the quantity
            // lands in index 6, and the import test reads the error text back from index 7, the
            // next column.
            int[] columns = { 0, 2, 4, 5, 6 };
            IRow header = sheet.CreateRow(0);
            foreach (int column in columns)
                header.CreateCell(column).SetCellValue("header");
            for (int i = 0; i < rows.Length; i++)
            {
                // The header fills row 0, so argument row i is written to sheet row i + 1.
                IRow row = sheet.CreateRow(i + 1);
                for (int j = 0; j < rows[i].Length; j++)
                {
                    // An int becomes a numeric cell and any other value is cast to string, so a
                    // length of 72 or a size of 28 arrives as a number and a size of M as text; a
                    // value of another type throws on the cast.
                    if (rows[i][j] is int)
                        row.CreateCell(columns[j]).SetCellValue((int)rows[i][j]);
                    else
                        row.CreateCell(columns[j]).SetCellValue((string)rows[i][j]);
                }
            }
            // Each call gets a new GUID file name, so sheets from different tests never share a
            // file; the import test reopens this same path to read the errors back.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xls");
            using (FileStream stream = File.Create(path))
                book.Write(stream);
            return path;
        }

        /// <summary>
        /// Chooses WH01 and quota AS01 and imports the sheet.
        /// </summary>
        internal static Action[] ImportSteps(string path)
        {
            // The file-dialog step follows the import click so that it runs inside the modal
            // dialog the click opens.
            return new Action[]
            {
                () => Choose("sltWarehouse", "WH01"),
                () => Choose("sltAssignScalar", "AS01"),
                () => ClickToolbar("导入"),
                () => FormRunner.AnswerFileDialog(path),
            };
        }

        [Fact]
        public void TheQuotaListFollowsTheWarehouse()
        {
            List<string> seen = new List<string>();
            // Records whether the quota control is read-only and which quotas it lists, each as ID
            // and warehouse name; a null data source counts as an empty list.
            Action record = () =>
            {
                SelectControl quota = FormRunner.Field<SelectControl>("sltAssignScalar");
                seen.Add(quota.Properties.ReadOnly + ":" + string.Join(",", (quota.DataSource ?? new DataTable()).Rows.Cast<DataRow>().Select(row => row["AssignScalarID"] + "/" + row["Warehouse_Na"])));
            };
            FormRunner.Run("admin", record, () => Choose("sltWarehouse", "WH01"), record, () => Choose("sltWarehouse", "WH02"), record, () => Choose("sltWarehouse", string.Empty), record);

            // Before any choice the control is read-only and empty; WH01 offers AS01 and AS02 and
            // WH02 offers AS03, each editable. Clearing the warehouse makes the control read-only
            // again but leaves AS03 listed.
            Assert.Equal(new[] { "True:", "False:AS01/总仓,AS02/总仓", "False:AS03/门店仓", "True:AS03/门店仓" }, seen);
        }

        [Fact]
        public void AnImportMergesRowsAddsTheFiguresAndWritesBackTheErrors()
        {
            // The first two rows share a key and should merge into one row of 8. The colour 02 row
            // is kept. Each of the last four rows has one bad value: its goods, colour, length or
            // size.
            string path = WriteSheet(
                new object[] { "G001", "01", 72, "M", 5 },
                new object[] { "G001", "01", 72, "M", 3 },
                new object[] { "G001", "01", 72, "L", 10 },
                new object[] { "G002", "05", 32, 28, -4 },
                new object[] { "G001", "02", 72, "M", 2 },
                new object[] { "G009", "01", 72, "M", 1 },
                new object[] { "G001", "09", 72, "M", 1 },
                new object[] { "G001", "01", 99, "M", 1 },
                new object[] { "G001", "01", 72, "XL", 1 });
            List<string> rows = new List<string>();
            List<string> editable = new List<string>();
            FormRunner.Run("admin", ImportSteps(path).Concat(new Action[]
            {
                () =>
                {
                    DataTable table = (DataTable)FormRunner.Field<DevGridControl>("dgDetail").DataSource;
                    foreach (DataRow row in table.Rows)
                        rows.Add(string.Join("|", new[] { "AssignScalarID", "Goods_No", "Goods_Name", "ColorID", "Color", "Long", "Size", "AutoStockQt", "BalanceScalarQt", "RemainScalarQt", "CanAssignQt", "Quantity", "AfterAssingQuantity", "Type" }.Select(field => row[field].ToString())));
                    GridView view = FormRunner.Field<GridView>("gvDetail");
                    // The list gets the captions of the columns a user may edit, then the field
                    // names of the hidden columns.
                    editable.AddRange(view.Columns.Where(column => column.OptionsColumn.AllowEdit).Select(column => column.Caption));
                    editable.AddRange(view.Columns.Where(column => !column.Visible).Select(column => column.FieldName));
                },
            }).ToArray());

            // For M, the assignable 20 is the warehouse's 50 less the key's stock in every WH01
            // quota: 20 in AS01 plus the 10 in AS02 seen in SaveTests. After is 20 + 8 = 28. The
            // colour 02 row has no stock in the warehouse or quota, so the stub gives it no
            // figures.
            Assert.Equal(new[]
            {
                "AS01|G001|男式衬衫|01|白色|72|M|50|20|15|20|8|28|1",
                "AS01|G001|男式衬衫|01|白色|72|L|30|0|0|30|10|10|0",
                "AS01|G002|女式长裤|05|黑色|32|28|40|15|0|25|-4|11|1",
                "AS01|G001|男式衬衫|02|蓝色|72|M|||||2||0",
            }, rows);
            Assert.Equal(new[] { "调整数量", "调整后的额度库存", "ID", "Type", "AssignScalarDate" }, editable);

            using (FileStream stream = File.OpenRead(path))
            {
                HSSFWorkbook book = new HSSFWorkbook(stream);
                ISheet sheet = book.GetSheetAt(0);
                // Every data row must hold a text cell at index 7, empty when accepted; otherwise
                // GetCell returns null and reading it throws.
                string[] errors = Enumerable.Range(1, 9).Select(i => sheet.GetRow(i).GetCell(7).StringCellValue).ToArray();
                Assert.Equal(new[] { "", "", "", "", "", "该货号不存在或者没有该货号的权限", "颜色不存在", "内长不存在", "尺码不存在" }, errors);
                // Sheet row 6 is the G009 row; the stub's Font.Color maps the colour the program
                // sets to the nearest palette entry, which must be blue.
                Assert.Equal(HSSFColor.Blue.Index, sheet.GetRow(6).GetCell(7).CellStyle.GetFont(book).Color);
            }
        }

        [Fact]
        public void ImportAsksForAWarehouseThenAQuota()
        {
            List<string> messages = new List<string>();
            // Each ReadMessage is its own step, so it runs inside the message box opened by the
            // click before it. The first click has no warehouse chosen; the second has a warehouse
            // but no quota.
            FormRunner.Run("admin",
                () => ClickToolbar("导入"),
                () => messages.Add(FormRunner.ReadMessage()),
                () => Choose("sltWarehouse", "WH01"),
                () => ClickToolbar("导入"),
                () => messages.Add(FormRunner.ReadMessage()));

            Assert.Equal(new[] { "请选择仓库", "请选择额度" }, messages);
        }
    }
}
