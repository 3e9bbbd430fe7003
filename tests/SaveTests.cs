/*
 * Saves an import through the form and checks what lands in the Fgs data file, then checks that
 * save refuses bad input in a fixed order and leaves the file untouched. The data file is the
 * FgsData.xml beside the program, which the Fgs stub reads and writes. It is reset from the copy
 * under stubs/Fgs before and after each case, because xUnit creates a new instance for every test
 * and disposes it afterwards. Saved results are read straight from that file through Table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using DevExpress.XtraEditors;
using Torvoza.Controls;
using Xunit;

namespace Torvoza.Eip.Tests
{
    /// <summary>
    /// Each case starts from the shipped Fgs data and puts it back after.
    /// </summary>
    public class SaveTests : IDisposable
    {
        private static readonly string DataPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FgsData.xml");
        /// <summary>
        /// The shipped copy is found by climbing four folders up from the program's folder, so this
        /// path holds only while the build output stays that deep.
        /// </summary>
        private static readonly string ShippedPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/Fgs/FgsData.xml");

        public SaveTests()
        {
            File.Copy(ShippedPath, DataPath, true);
        }

        public void Dispose()
        {
            File.Copy(ShippedPath, DataPath, true);
        }

        private static string Sheet()
        {
            // Against the shipped figures, M asks for 5 of the 20 that can be assigned, L for 10
            // of 30 and G002 for 0, so every row is within its limit.
            return ImportTests.WriteSheet(
                new object[] { "G001", "01", 72, "M", 5 },
                new object[] { "G001", "01", 72, "L", 10 },
                new object[] { "G002", "05", 32, 28, 0 });
        }

        private static DataTable Table(string name)
        {
            DataSet data = new DataSet();
            // Read without a schema, every column comes back as a string, which is why the test
            // parses the date and compares quantities as text.
            data.ReadXml(DataPath);
            return data.Tables[name];
        }

        [Fact]
        public void SaveAddsTheAdjustmentsToTheQuotaAndLogsThem()
        {
            string path = Sheet();
            string message = null;
            bool closed = FormRunner.Run("admin", ImportTests.ImportSteps(path).Concat(new Action[]
            {
                () => ImportTests.ClickToolbar("保存"),
                () => message = FormRunner.ReadMessage(),
            }).ToArray());

            Assert.Equal("保存成功", message);
            // closed is true only when the program ended by itself, so a successful save must
            // close the program once its message is read.
            Assert.True(closed);
            // AS01 now holds 20 + 5 = 25 of M, AS02 keeps its 10 and G002 stays at 15. L, new to
            // the quota, is appended last with 10.
            Assert.Equal(new[] { "AS01/G001/M/25", "AS02/G001/M/10", "AS01/G002/28/15", "AS01/G001/L/10" },
                Table("AssignScalarStock").Rows.Cast<DataRow>().Select(row => row["AssignScalarID"] + "/" + row["Goods_No"] + "/" + row["Size"] + "/" + row["Quantity"]));
            // Only two adjustments are logged for three sheet rows; the stub logs every row it is
            // given, so the zero row for G002 is never sent. Type is 1 for M, already in the
            // quota, and 0 for L.
            Assert.Equal(new[] { "AS01/M/5/1/admin", "AS01/L/10/0/admin" },
                Table("AssignScalarAdjust").Rows.Cast<DataRow>().Select(row => row["AssignScalarID"] + "/" + row["Size"] + "/" + row["Quantity"] + "/" + row["Type"] + "/" + row["UserID"]));
            Assert.Equal(DateTime.Today, DateTime.Parse((string)Table("AssignScalarAdjust").Rows[0]["AssignScalarDate"]).Date);

            string[] figures = null;
            FormRunner.Run("admin", ImportTests.ImportSteps(path).Concat(new Action[]
            {
                () => figures = ((DataTable)FormRunner.Field<DevGridControl>("dgDetail").DataSource).Rows.Cast<DataRow>().Select(row => row["BalanceScalarQt"] + "/" + row["CanAssignQt"]).ToArray(),
            }).ToArray());
            // The second import sees the saved quota: M has 25 and can assign 50 − 25 − 10 = 15; L
            // has 10 and can assign 30 − 10 = 20; G002 is unchanged at 15 and 25.
            Assert.Equal(new[] { "25/15", "10/20", "15/25" }, figures);
        }

        [Fact]
        public void SaveRefusesInOrderAndSavesNothing()
        {
            string before = File.ReadAllText(DataPath);
            List<string> messages = new List<string>();
            Action save = () => ImportTests.ClickToolbar("保存");
            Action read = () => messages.Add(FormRunner.ReadMessage());
            string path = ImportTests.WriteSheet(new object[] { "G001", "01", 72, "M", 25 });
            // There are four saves: before any import; after importing 25 of M where only 20 can
            // be assigned; after btnAuto lowers that and the date is set to tomorrow; and after
            // the date is set to a fixed day expected to fall before the warehouse's stock date.
            // Each save should give the next message in the expected list.
            bool endedByItself = FormRunner.Run("admin", new[] { save, read }.Concat(ImportTests.ImportSteps(path)).Concat(new Action[]
            {
                save, read,
                () => FormRunner.Field<SimpleButton>("btnAuto").PerformClick(),
                () => FormRunner.Field<DateEdit>("deDate").DateTime = DateTime.Today.AddDays(1),
                save, read,
                () => FormRunner.Field<DateEdit>("deDate").DateTime = new DateTime(2026, 6, 29),
                save, read,
            }).ToArray());

            Assert.Equal(new[] { "没有数据", "存在无效数据，请检查。", "单据日期不能大于当前日期", "日期不能小于结存日期" }, messages);
            // The result is false because FormRunner closed the program after the last step; no
            // save got through to close it.
            Assert.False(endedByItself);
            // The data file must read exactly as before, so none of the refused saves may have
            // written to it.
            Assert.Equal(before, File.ReadAllText(DataPath));
        }
    }
}
