/*
 * Shared helpers for bill forms: wrapping a DataTable in a new DataSet, testing whether a table
 * has rows, taking the first row that a DataTable.Select filter matches, and setting an editor's
 * read-only state or best-fitting a grid view's columns.
 */
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;

namespace Torvoza.Common
{
    public static class GenericCommon
    {
        public static DataSet GetDataTableDataSet(DataTable dt)
        {
            DataSet ds = new DataSet();
            // Adding a table that already belongs to another DataSet throws ArgumentException.
            ds.Tables.Add(dt);
            return ds;
        }

        public static bool IsHasRow(DataTable dt)
        {
            return dt != null && dt.Rows.Count > 0;
        }

        /// <summary>
        /// The first row that the filter selects, else null.
        /// </summary>
        public static DataRow GetDataRowByDataTableSelect(DataTable dt, string filter)
        {
            DataRow[] rows = dt.Select(filter);
            return rows.Length > 0 ? rows[0] : null;
        }

        public static void SetButtonEditReadOnly(ButtonEdit edit, bool readOnly)
        {
            edit.Properties.ReadOnly = readOnly;
        }

        public static void GridViewBestFitColumns(GridView view)
        {
            view.BestFitColumns();
        }
    }
}
