// Stand-in for Microsoft.Office.Interop.Excel, which needs Excel's COM server: the same members,
// handing the work to NPOI. Rows and columns are 1-based, as in Excel.
using System;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public Workbooks Workbooks { get; } = new Workbooks();

        public bool DisplayAlerts { get; set; }

        /// <summary>
        /// Has an empty body in this stub, so nothing ends, while Excel's Quit closes the Excel
        /// application.
        /// </summary>
        public void Quit()
        {
        }
    }

    public class ApplicationClass : Application
    {
    }

    public class Workbooks
    {
        /// <summary>
        /// Opens the .xls or .xlsx file at that path.
        /// </summary>
        public Workbook Add(object template)
        {
            return new Workbook((string)template);
        }
    }

    public class Workbook
    {
        private readonly IWorkbook book;

        public Workbook(string path)
        {
            using (FileStream stream = File.OpenRead(path))
            {
                book = WorkbookFactory.Create(stream);
            }
            Worksheets = new Sheets(book);
        }

        public Sheets Worksheets { get; private set; }

        public void SaveCopyAs(object filename)
        {
            using (FileStream stream = File.Create((string)filename))
            {
                book.Write(stream);
            }
        }

        /// <summary>
        /// Has an empty body in this stub, so saveChanges and filename are ignored, while Excel's
        /// Close closes the workbook and can save it first.
        /// </summary>
        public void Close(object saveChanges, object filename, object routeWorkbook)
        {
        }
    }

    public class Sheets
    {
        private readonly IWorkbook book;

        public Sheets(IWorkbook book)
        {
            this.book = book;
        }

        public object this[object index]
        {
            // Accepts only a 1-based number in this stub; a sheet name fails the int cast, while
            // Excel's Sheets also finds a sheet by its name.
            get { return new Worksheet(book.GetSheetAt((int)index - 1)); }
        }
    }

    public class Worksheet
    {
        private readonly ISheet sheet;

        public Worksheet(ISheet sheet)
        {
            this.sheet = sheet;
        }

        /// <summary>
        /// The rows from the first used one to the last.
        /// </summary>
        public Range UsedRange
        {
            get { return new Range(sheet, -1, -1, sheet.PhysicalNumberOfRows == 0 ? 0 : sheet.LastRowNum - sheet.FirstRowNum + 1); }
        }

        public Range Cells
        {
            get { return new Range(sheet, -1, -1, 0); }
        }
    }

    /// <summary>
    /// A range of rows, or one cell when it has a row and a column.
    /// </summary>
    public class Range
    {
        private readonly ISheet sheet;
        private readonly int row;
        private readonly int column;

        public Range(ISheet sheet, int row, int column, int count)
        {
            this.sheet = sheet;
            this.row = row;
            this.column = column;
            Count = count;
        }

        public Range Rows
        {
            get { return this; }
        }

        public int Count { get; private set; }

        public object this[int rowIndex, int columnIndex]
        {
            get { return new Range(sheet, rowIndex - 1, columnIndex - 1, 1); }
        }

        /// <summary>
        /// Numbers as double, text as string, a blank cell as null.
        /// </summary>
        public object Value2
        {
            get
            {
                IRow sheetRow = sheet.GetRow(row);
                ICell cell = sheetRow == null ? null : sheetRow.GetCell(column);
                if (cell == null)
                    return null;
                CellType type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
                switch (type)
                {
                    case CellType.Numeric:
                        return cell.NumericCellValue;
                    case CellType.String:
                        return cell.StringCellValue;
                    case CellType.Boolean:
                        return cell.BooleanCellValue;
                    default:
                        return null;
                }
            }
            // Stores every value as text in this stub, so a number becomes a string cell, while
            // Excel keeps an assigned number numeric.
            set { GetCell().SetCellValue(Convert.ToString(value)); }
        }

        public Font Font
        {
            get { return new Font(sheet.Workbook, GetCell()); }
        }

        private ICell GetCell()
        {
            IRow sheetRow = sheet.GetRow(row) ?? sheet.CreateRow(row);
            return sheetRow.GetCell(column) ?? sheetRow.CreateCell(column);
        }
    }

    public class Font
    {
        private readonly IWorkbook book;
        private readonly ICell cell;

        public Font(IWorkbook book, ICell cell)
        {
            this.book = book;
            this.cell = cell;
        }

        /// <summary>
        /// Set as an ARGB value; the cell takes the nearest colour of the workbook's palette.
        /// </summary>
        public object Color
        {
            set
            {
                System.Drawing.Color color = System.Drawing.Color.FromArgb(Convert.ToInt32(value));
                HSSFPalette palette = (book as HSSFWorkbook ?? new HSSFWorkbook()).GetCustomPalette();
                // A fresh default font replaces the cell's whole font in this stub, so bold, size
                // and other settings are lost, while Excel changes only the colour.
                IFont font = book.CreateFont();
                font.Color = palette.FindSimilarColor(color.R, color.G, color.B).Indexed;
                ICellStyle style = book.CreateCellStyle();
                style.CloneStyleFrom(cell.CellStyle);
                style.SetFont(font);
                cell.CellStyle = style;
            }
        }
    }
}
