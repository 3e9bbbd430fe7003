// Stand-in for the grid of the DevExpress WinForms suite, which is not served here: a GridControl is
// a DataGridView bound to a DataTable, and its GridView reads the rows from the bound DataView.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class GridControl : DataGridView
    {
        public GridControl()
        {
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
        }

        public BaseView MainView { get; set; }

        public List<BaseView> ViewCollection { get; } = new List<BaseView>();

        private GridView View
        {
            get { return MainView as GridView; }
        }

        /// <summary>
        /// The view's columns are made before DataSourceChanged is raised, so that its handlers find
        /// them even while the DataGridView itself has none yet.
        /// </summary>
        protected override void OnDataSourceChanged(EventArgs e)
        {
            // The view's columns are cleared and rebuilt from the table on each data source
            // change, so captions, visibility and edit settings made earlier are lost, and only a
            // DataTable source gives columns; DevExpress keeps columns already added to a view and
            // binds other lists too.
            View.Columns.Clear();
            DataTable table = DataSource as DataTable;
            if (table != null)
            {
                foreach (DataColumn column in table.Columns)
                    View.Columns.Add(new GridColumn { FieldName = column.ColumnName, Caption = column.ColumnName });
            }
            base.OnDataSourceChanged(e);
            foreach (DataGridViewColumn column in Columns)
                ApplyColumn(column);
        }

        protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
        {
            base.OnColumnAdded(e);
            ApplyColumn(e.Column);
        }

        private void ApplyColumn(DataGridViewColumn column)
        {
            GridColumn gridColumn = View.Columns[column.DataPropertyName];
            if (gridColumn == null)
                return;
            column.HeaderText = gridColumn.Caption;
            column.Visible = gridColumn.Visible;
            column.ReadOnly = !gridColumn.OptionsColumn.AllowEdit;
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            base.OnCellFormatting(e);
            if (e.RowIndex < 0)
                return;
            RowCellStyleEventArgs args = new RowCellStyleEventArgs(e.RowIndex, View.Columns[Columns[e.ColumnIndex].DataPropertyName], e.Value);
            View.RaiseRowCellStyle(args);
            if (!args.Appearance.ForeColor.IsEmpty)
                e.CellStyle.ForeColor = args.Appearance.ForeColor;
        }

        /// <summary>
        /// Raises the view's CellValueChanged for a user's edit only, not for code that sets a DataRow.
        /// </summary>
        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            base.OnCellValueChanged(e);
            if (!IsCurrentCellInEditMode || e.RowIndex < 0)
                return;
            View.RaiseCellValueChanged(new CellValueChangedEventArgs(e.RowIndex, View.Columns[Columns[e.ColumnIndex].DataPropertyName], this[e.ColumnIndex, e.RowIndex].Value));
            InvalidateRow(e.RowIndex);
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
    }

    /// <summary>
    /// Changes to Caption, Visible or AllowEdit reach the DataGridView column only when it is bound
    /// or added, not at once as in DevExpress.
    /// </summary>
    public class GridColumn
    {
        public string FieldName { get; set; }

        public string Caption { get; set; }

        public bool Visible { get; set; } = true;

        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        /// <summary>
        /// The column bound to that field, or null when the view has none.
        /// </summary>
        public GridColumn this[string fieldName]
        {
            get { return this.FirstOrDefault(column => column.FieldName == fieldName); }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        public GridControl GridControl { get; set; }

        public string Name { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value)
        {
            RowHandle = rowHandle;
            Column = column;
            Value = value;
        }

        public int RowHandle { get; private set; }

        public GridColumn Column { get; private set; }

        public object Value { get; private set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>
    /// The option classes below only store their values; nothing in this stub reads them, so they
    /// change nothing on screen, unlike DevExpress.
    /// </summary>
    public class GridOptionsSelection
    {
        public bool InvertSelection { get; set; }
    }

    public class GridOptionsBehavior
    {
        public EditorShowMode EditorShowMode { get; set; }
    }

    public class GridOptionsNavigation
    {
        public bool EnterMoveNextColumn { get; set; }
    }

    public class GridOptionsView
    {
        public bool ColumnAutoWidth { get; set; }

        public bool ShowFooter { get; set; }

        public bool ShowGroupPanel { get; set; }
    }

    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, object cellValue)
        {
            RowHandle = rowHandle;
            Column = column;
            CellValue = cellValue;
        }

        public int RowHandle { get; private set; }

        public GridColumn Column { get; private set; }

        public object CellValue { get; private set; }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class GridView : BaseView
    {
        public GridColumnCollection Columns { get; } = new GridColumnCollection();

        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();

        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();

        public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();

        public GridOptionsView OptionsView { get; } = new GridOptionsView();

        public event RowCellStyleEventHandler RowCellStyle;

        public event CellValueChangedEventHandler CellValueChanged;

        private DataView Rows
        {
            get
            {
                DataTable table = GridControl.DataSource as DataTable;
                return table == null ? null : table.DefaultView;
            }
        }

        public int RowCount
        {
            get { return Rows == null ? 0 : Rows.Count; }
        }

        /// <summary>
        /// A handle outside the rows throws here, where DevExpress returns null for an invalid row
        /// handle.
        /// </summary>
        public DataRow GetDataRow(int rowHandle)
        {
            return Rows[rowHandle].Row;
        }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            return Rows[rowHandle][fieldName];
        }

        public void BestFitColumns()
        {
            // This sets a lasting auto-size mode, so columns keep resizing to their cells
            // afterwards, where DevExpress fits them once.
            GridControl.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
        }

        internal void RaiseRowCellStyle(RowCellStyleEventArgs e)
        {
            if (RowCellStyle != null)
                RowCellStyle(this, e);
        }

        internal void RaiseCellValueChanged(CellValueChangedEventArgs e)
        {
            if (CellValueChanged != null)
                CellValueChanged(this, e);
        }
    }
}
