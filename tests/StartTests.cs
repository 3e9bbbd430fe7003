/*
 * Runs the form under a given user name through FormRunner.Run, reads its controls by field name
 * inside the callback, and asserts on the captured values after Run returns.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Torvoza.Controls;
using Xunit;

namespace Torvoza.Eip.Tests
{
    public class StartTests
    {
        [Fact]
        public void TheFormOpensWithTodayTheUsersWarehousesAndTheToolbar()
        {
            // The values are copied out inside the callback and checked only once Run has
            // returned.
            DateTime date = DateTime.MinValue;
            string[] warehouses = null;
            string[] items = null;
            FormRunner.Run("clerk", () =>
            {
                date = FormRunner.Field<DateEdit>("deDate").DateTime;
                warehouses = FormRunner.Field<SelectControl>("sltWarehouse").DataSource.Rows.Cast<DataRow>().Select(row => (string)row["Warehouse_No"]).ToArray();
                // OfType skips any toolbar item that is not a BarItem, so only those captions are
                // compared.
                items = FormRunner.Field<ToolStrip>("barNavigation").Items.OfType<BarItem>().Select(item => item.Caption).ToArray();
            });

            // Only the date part is compared, so the editor's time of day does not matter.
            Assert.Equal(DateTime.Today, date.Date);
            Assert.Equal(new[] { "WH02" }, warehouses);
            Assert.Equal(new[] { "导入", "保存", "退出" }, items);
        }

        [Fact]
        public void ExitClosesTheFormAndTheProgramEnds()
        {
            bool endedByItself = FormRunner.Run("admin",
                () => FormRunner.Field<ToolStrip>("barNavigation").Items.OfType<BarItem>().Single(item => item.Caption == "退出").PerformClick());

            Assert.True(endedByItself);
            Assert.True(FormRunner.Form.IsDisposed);
        }
    }
}
