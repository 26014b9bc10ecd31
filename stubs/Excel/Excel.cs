// Stand-in for the Excel interop assembly: Excel is a host program that cannot run here. It keeps
// the cell values the client sets and, on SaveCopyAs, writes them as a real workbook through NPOI
// (.xls, or .xlsx by the file's extension). Formatting settings are kept and not applied.
using System;
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlWBATemplate { xlWBATWorksheet = -4167 }
    public enum XlWindowState { xlMaximized = -4137, xlNormal = -4143 }

    public interface Application
    {
        bool DisplayAlerts { get; set; }
        bool Visible { get; set; }
        XlWindowState WindowState { get; set; }
        Workbooks Workbooks { get; }
        Application Application { get; }
        void Quit();
    }

    public class ApplicationClass : Application
    {
        private readonly Workbooks _workbooks;
        public ApplicationClass() { _workbooks = new Workbooks(this); }
        public bool DisplayAlerts { get; set; }
        public bool Visible { get; set; }
        public XlWindowState WindowState { get; set; }
        public Workbooks Workbooks { get { return _workbooks; } }
        public Application Application { get { return this; } }
        /// <summary>
        /// Quit does nothing in this stub, whereas Excel's Quit shuts the application down.
        /// </summary>
        public void Quit() { }
    }

    public class Workbooks
    {
        private readonly List<Workbook> _list = new List<Workbook>();
        internal Workbooks(Application app) { Application = app; }
        public Application Application { get; private set; }
        /// <summary>
        /// The template is ignored and the workbook starts with one worksheet, which is what Excel
        /// gives for xlWBATWorksheet.
        /// </summary>
        public Workbook Add(object template) { var w = new Workbook(); _list.Add(w); return w; }
        public void Close() { _list.Clear(); }
    }

    public class Workbook
    {
        private readonly Sheets _sheets = new Sheets();
        public Sheets Worksheets { get { return _sheets; } }
        public bool Saved { get; set; }

        /// <summary>Writes the sheets' cells to the file; a leading apostrophe (Excel's text mark) is dropped.</summary>
        public void SaveCopyAs(object filename)
        {
            string file = filename.ToString();
            IWorkbook book = file.EndsWith(".xlsx", StringComparison.OrdinalIgnoreCase) ? (IWorkbook)new XSSFWorkbook() : new HSSFWorkbook();
            foreach (Worksheet ws in _sheets.List)
            {
                ISheet sheet = book.CreateSheet();
                foreach (var cell in ws.Values)
                {
                    IRow row = sheet.GetRow(cell.Key.Item1 - 1) ?? sheet.CreateRow(cell.Key.Item1 - 1);
                    string text = cell.Value == null ? "" : cell.Value.ToString();
                    // Every value is written as a text cell, whereas Excel keeps a number set
                    // through Value2 as a number.
                    row.CreateCell(cell.Key.Item2 - 1).SetCellValue(text.StartsWith("'") ? text.Substring(1) : text);
                }
            }
            using (var fs = new FileStream(file, FileMode.Create, FileAccess.Write)) book.Write(fs);
        }
    }

    public class Sheets
    {
        internal readonly List<Worksheet> List = new List<Worksheet> { new Worksheet() };
        /// <summary>Sheets are numbered from 1.</summary>
        public object this[object index] { get { return List[Convert.ToInt32(index) - 1]; } }
        /// <summary>Adds a sheet right after the sheet given as after, else in front of the others.</summary>
        public object Add(object before, object after, object count, object type) { var w = new Worksheet(); List.Insert(List.IndexOf(after as Worksheet) + 1, w); return w; }
    }

    public class Worksheet
    {
        internal readonly SortedDictionary<Tuple<int, int>, object> Values = new SortedDictionary<Tuple<int, int>, object>();
        public Worksheet() { Cells = new Range(this, 1, 1, int.MaxValue, int.MaxValue); Columns = Cells; }
        public Range Cells { get; private set; }
        public Range Columns { get; private set; }
        public Range get_Range(object cell1, object cell2)
        {
            Range a = (Range)cell1, b = (Range)cell2;
            return new Range(this, a.Row, a.Column, b.Row, b.Column);
        }
    }

    public class Range
    {
        private readonly Worksheet _sheet;
        private readonly int _lastRow, _lastColumn;
        internal Range(Worksheet sheet, int row, int column, int lastRow, int lastColumn)
        {
            _sheet = sheet; Row = row; Column = column; _lastRow = lastRow; _lastColumn = lastColumn;
        }
        public int Row { get; private set; }
        public int Column { get; private set; }
        public object this[object row, object column] { get { int r = Convert.ToInt32(row) + Row - 1, c = Convert.ToInt32(column) + Column - 1; return new Range(_sheet, r, c, r, c); } }
        public Interior Interior { get; } = new Interior();
        public Font Font { get; } = new Font();
        public Borders Borders { get; } = new Borders();
        public object RowHeight { get; set; }
        public object HorizontalAlignment { get; set; }
        /// <summary>
        /// EntireColumn is this same range here, not the whole columns that Excel returns.
        /// </summary>
        public Range EntireColumn { get { return this; } }
        /// <summary>
        /// AutoFit changes no column widths in this stub; Excel resizes columns to fit their
        /// contents.
        /// </summary>
        public object AutoFit() { return true; }

        /// <summary>A two-dimensional array fills the range from its top-left cell.</summary>
        public object Value2
        {
            get { object v; return _sheet.Values.TryGetValue(Tuple.Create(Row, Column), out v) ? v : null; }
            set
            {
                var array = value as Array;
                if (array == null || array.Rank != 2) { _sheet.Values[Tuple.Create(Row, Column)] = value; return; }
                for (int r = 0; r < array.GetLength(0) && Row + r <= _lastRow; r++)
                    for (int c = 0; c < array.GetLength(1) && Column + c <= _lastColumn; c++)
                        _sheet.Values[Tuple.Create(Row + r, Column + c)] = array.GetValue(r, c);
            }
        }
    }

    public class Interior { public object ColorIndex { get; set; } }
    public class Font { public object Bold { get; set; } public object Size { get; set; } }
    public class Borders { public object LineStyle { get; set; } }
}
