/*
 * Checks the detail grid after an import: how its two quantity columns follow each other, the
 * colour of its quantity cells and what btnAuto does to the rows. Each test runs the program
 * through FormRunner with the import steps from ImportTests, then its own steps, each on a
 * separate timer tick. Steps copy what they read into locals, and the asserts check them after Run
 * has returned and the program has closed. The grid and button are reached through the form's
 * private fields, and cells are found by the field they are bound to.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Torvoza.Controls;
using Xunit;

namespace Torvoza.Eip.Tests
{
    public class GridTests
    {
        /// <summary>
        /// These are the three sheet rows that the import test expects to reach the grid unmerged
        /// and with no error, so grid row 0 is G001 size M with 25, row 1 is size L with 10 and row
        /// 2 is G002 with a cut of 4.
        /// </summary>
        private static Action[] ImportSteps()
        {
            return ImportTests.ImportSteps(ImportTests.WriteSheet(
                new object[] { "G001", "01", 72, "M", 25 },
                new object[] { "G001", "01", 72, "L", 10 },
                new object[] { "G002", "05", 32, 28, -4 }));
        }

        private static DataGridViewCell Cell(int row, string field)
        {
            // The column is found by the DataTable field it is bound to, not by position or
            // caption; Single throws when no column, or more than one, is bound to the field.
            return FormRunner.Field<DevGridControl>("dgDetail").Rows[row].Cells.Cast<DataGridViewCell>().Single(cell => cell.OwningColumn.DataPropertyName == field);
        }

        private static DataTable Rows()
        {
            return (DataTable)FormRunner.Field<DevGridControl>("dgDetail").DataSource;
        }

        /// <summary>
        /// Types the text into the cell, as a user does.
        /// </summary>
        private static void Edit(int row, string field, string text)
        {
            DevGridControl grid = FormRunner.Field<DevGridControl>("dgDetail");
            // CurrentCell is set first because BeginEdit opens the editor on the current cell; if
            // the cell cannot enter edit mode, EditingControl is null and the step throws.
            grid.CurrentCell = Cell(row, field);
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            grid.EndEdit();
        }

        /// <summary>
        /// The colour that the grid formats the cell's text in.
        /// </summary>
        private static Color ForeColor(int row, string field)
        {
            DataGridViewCell cell = Cell(row, field);
            // The parameter types pick the overload with a ref DataGridViewCellStyle; reflection
            // writes that ref argument back into args, so args[2] after the call is the style that
            // formatting produced.
            object[] args = { cell.Value, row, cell.InheritedStyle, null, null, DataGridViewDataErrorContexts.Formatting };
            typeof(DataGridViewCell).GetMethod("GetFormattedValue", BindingFlags.Instance | BindingFlags.NonPublic, null,
                new[] { typeof(object), typeof(int), typeof(DataGridViewCellStyle).MakeByRefType(), typeof(System.ComponentModel.TypeConverter), typeof(System.ComponentModel.TypeConverter), typeof(DataGridViewDataErrorContexts) }, null)
                .Invoke(cell, args);
            return ((DataGridViewCellStyle)args[2]).ForeColor;
        }

        [Fact]
        public void EditingOneQuantityColumnSetsTheOther()
        {
            string[] seen = new string[2];
            FormRunner.Run("admin", ImportSteps().Concat(new Action[]
            {
                () => Edit(0, "Quantity", "5"),
                () => seen[0] = Rows().Rows[0]["Quantity"] + "/" + Rows().Rows[0]["AfterAssingQuantity"],
                () => Edit(0, "AfterAssingQuantity", "18"),
                () => seen[1] = Rows().Rows[0]["Quantity"] + "/" + Rows().Rows[0]["AfterAssingQuantity"],
            }).ToArray());

            // The import test expects 20 in the quota for G001 size M, so typing 5 in Quantity
            // gives 20 + 5 = 25 after, and typing 18 after gives 18 − 20 = −2.
            Assert.Equal(new[] { "5/25", "-2/18" }, seen);
        }

        [Fact]
        public void QuantitiesOverTheirLimitsShowRedOrBlue()
        {
            Color[] colors = null;
            FormRunner.Run("admin", ImportSteps().Concat(new Action[]
            {
                () => colors = Enumerable.Range(0, 3).Select(row => ForeColor(row, "Quantity")).ToArray(),
            }).ToArray());

            // Against the figures the import test expects, row 0 asks for 25 where 20 can be
            // assigned and shows red; row 1 asks for 10 of 30 and keeps neither colour; row 2 cuts
            // 4 from a quota with 0 unused and shows blue.
            Assert.Equal(Color.Red, colors[0]);
            Assert.NotEqual(Color.Red, colors[1]);
            Assert.NotEqual(Color.Blue, colors[1]);
            Assert.Equal(Color.Blue, colors[2]);
        }

        [Fact]
        public void RefreshBringsRowsBackToTheirLimits()
        {
            string[] rows = null;
            // The first btnAuto click comes before any rows exist, and a step that throws fails
            // the whole run, so this click must not throw on an empty grid.
            FormRunner.Run("admin", new Action[] { () => FormRunner.Field<Button>("btnAuto").PerformClick() }.Concat(ImportSteps()).Concat(new Action[]
            {
                () => FormRunner.Field<Button>("btnAuto").PerformClick(),
                () => rows = Rows().Rows.Cast<DataRow>().Select(row => row["Quantity"] + "/" + row["AfterAssingQuantity"]).ToArray(),
            }).ToArray());

            // The second click lowers row 0 from 25 to the 20 that can be assigned, giving 20 + 20
            // = 40 after. It leaves row 1 at 10 of 30 and raises row 2 from −4 to 0, leaving its
            // 15.
            Assert.Equal(new[] { "20/40", "10/10", "0/15" }, rows);
        }
    }
}
