// Stand-in for Microsoft.Office.Interop.Excel: Excel is not on this machine and its interop assembly is not served.
// Only the types and members the program uses. A workbook keeps the cells, merges, widths and bold it is given and
// SaveAs writes it as a SpreadsheetML 2003 workbook (XML), which spreadsheet programs open.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlWBATemplate { xlWBATWorksheet = -4167 }
    public enum XlHAlign { xlHAlignCenter = -4108, xlHAlignLeft = -4131 }
    public enum XlVAlign { xlVAlignCenter = -4108, xlVAlignJustify = -4130 }
    public enum XlBordersIndex { xlEdgeTop = 8, xlEdgeLeft = 7, xlEdgeRight = 10, xlEdgeBottom = 9, xlInsideHorizontal = 12, xlInsideVertical = 11 }
    public enum XlLineStyle { xlContinuous = 1, xlLineStyleNone = -4142 }
    public enum XlBorderWeight { xlHairline = 1, xlThick = 4 }

    public interface _Application
    {
        Application Application { get; }
        Workbooks Workbooks { get; }
        void Quit();
    }

    /// <summary>
    /// As in the interop assembly, "new Application()" makes an ApplicationClass.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.Guid("000208D5-0000-0000-C000-000000000046")]
    [System.Runtime.InteropServices.CoClass(typeof(ApplicationClass))]
    public interface Application : _Application
    {
    }

    public class ApplicationClass : Application
    {
        private readonly Workbooks workbooks = new Workbooks();

        public Application Application { get { return this; } }
        public Workbooks Workbooks { get { return workbooks; } }

        /// <summary>
        /// Does nothing, unlike Excel, where Quit ends the application.
        /// </summary>
        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        /// <summary>
        /// The template argument is ignored, and the workbook always holds one worksheet.
        /// </summary>
        public Workbook Add(object template)
        {
            return new Workbook();
        }
    }

    public class Workbook
    {
        private readonly Sheets worksheets = new Sheets();

        public Sheets Worksheets { get { return worksheets; } }
        public bool Saved { get; set; }

        /// <summary>
        /// Does nothing here: no file is written, whatever saveChanges says.
        /// </summary>
        public void Close(object saveChanges, object filename, object routeWorkbook)
        {
        }
    }

    public class Sheets
    {
        private readonly List<Worksheet> sheets = new List<Worksheet> { new Worksheet() };

        /// <summary>1-based, as in Excel.</summary>
        public object this[object index]
        {
            // Only index 1 exists, and a sheet name cannot be used, unlike Excel, which also finds
            // sheets by name.
            get { return sheets[Convert.ToInt32(index) - 1]; }
        }
    }

    /// <summary>
    /// The margins and centering are kept, but SaveAs writes none of them to the file.
    /// </summary>
    public class PageSetup
    {
        public double LeftMargin { get; set; }
        public double RightMargin { get; set; }
        public bool CenterHorizontally { get; set; }
    }

    public class Worksheet
    {
        internal readonly SortedDictionary<int, SortedDictionary<int, object>> Values = new SortedDictionary<int, SortedDictionary<int, object>>();
        internal readonly Dictionary<long, int> Merges = new Dictionary<long, int>();
        internal readonly HashSet<long> Bold = new HashSet<long>();
        internal readonly Dictionary<int, double> Widths = new Dictionary<int, double>();
        private readonly PageSetup pageSetup = new PageSetup();

        public Worksheet()
        {
            Cells = new Range(this, 1, 1, 1048576, 16384);
        }

        public Range Cells { get; private set; }
        public PageSetup PageSetup { get { return pageSetup; } }

        public Range get_Range(object cell1, object cell2)
        {
            Range a = (Range)cell1, b = (Range)(cell2 ?? cell1);
            return new Range(this, Math.Min(a.Row, b.Row), Math.Min(a.Column, b.Column), Math.Max(a.LastRow, b.LastRow), Math.Max(a.LastColumn, b.LastColumn));
        }

        internal static long Key(int row, int column)
        {
            return (long)row << 20 | (uint)column;
        }

        /// <summary>
        /// Writes the cells as a SpreadsheetML 2003 workbook.
        /// </summary>
        public void SaveAs(string Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended,
            object CreateBackup, object AddToMru, object TextCodepage, object TextVisualLayout, object Local)
        {
            // Every argument but Filename is ignored: the file is always SpreadsheetML 2003 with
            // one sheet named Sheet1, whatever FileFormat asks for.
            const string ss = "urn:schemas-microsoft-com:office:spreadsheet";
            string path = Filename.Replace('\\', Path.DirectorySeparatorChar);
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) };
            using (XmlWriter w = XmlWriter.Create(path, settings))
            {
                w.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                w.WriteStartElement("Workbook", ss);
                w.WriteAttributeString("xmlns", "ss", null, ss);
                w.WriteStartElement("Styles", ss);
                w.WriteStartElement("Style", ss);
                w.WriteAttributeString("ID", ss, "b");
                w.WriteStartElement("Font", ss);
                w.WriteAttributeString("Bold", ss, "1");
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteStartElement("Worksheet", ss);
                w.WriteAttributeString("Name", ss, "Sheet1");
                w.WriteStartElement("Table", ss);
                List<int> columns = new List<int>(Widths.Keys);
                columns.Sort();
                foreach (int c in columns)
                {
                    w.WriteStartElement("Column", ss);
                    w.WriteAttributeString("Index", ss, c.ToString(CultureInfo.InvariantCulture));
                    w.WriteAttributeString("Width", ss, (Widths[c] * 5.25).ToString(CultureInfo.InvariantCulture));
                    w.WriteEndElement();
                }
                foreach (KeyValuePair<int, SortedDictionary<int, object>> row in Values)
                {
                    w.WriteStartElement("Row", ss);
                    w.WriteAttributeString("Index", ss, row.Key.ToString(CultureInfo.InvariantCulture));
                    int covered = 0;
                    foreach (KeyValuePair<int, object> cell in row.Value)
                    {
                        long key = Key(row.Key, cell.Key);
                        // a cell under a merge is not written, as Excel shows only the merge's first cell
                        if (cell.Key <= covered)
                            continue;
                        covered = Merges.ContainsKey(key) ? cell.Key + Merges[key] : cell.Key;
                        w.WriteStartElement("Cell", ss);
                        w.WriteAttributeString("Index", ss, cell.Key.ToString(CultureInfo.InvariantCulture));
                        if (Merges.ContainsKey(key))
                            w.WriteAttributeString("MergeAcross", ss, Merges[key].ToString(CultureInfo.InvariantCulture));
                        if (Bold.Contains(key))
                            w.WriteAttributeString("StyleID", ss, "b");
                        string text = Convert.ToString(cell.Value, CultureInfo.InvariantCulture) ?? "";
                        bool number = cell.Value is int || cell.Value is long || cell.Value is double || cell.Value is decimal || cell.Value is float;
                        w.WriteStartElement("Data", ss);
                        w.WriteAttributeString("Type", ss, number ? "Number" : "String");
                        w.WriteString(text.StartsWith("'", StringComparison.Ordinal) ? text.Substring(1) : text);
                        w.WriteEndElement();
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();
                }
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();
            }
        }
    }

    /// <summary>
    /// A block of cells from (Row, Column) to (LastRow, LastColumn).
    /// </summary>
    public class Range
    {
        private readonly Worksheet sheet;

        internal Range(Worksheet sheet, int row, int column, int lastRow, int lastColumn)
        {
            this.sheet = sheet;
            Row = row;
            Column = column;
            LastRow = lastRow;
            LastColumn = lastColumn;
            Font = new Font(this);
            Borders = new Borders();
        }

        public int Row { get; private set; }
        public int Column { get; private set; }
        internal int LastRow { get; private set; }
        internal int LastColumn { get; private set; }

        /// <summary>The cell at (row, column) within this range; setting it sets the cell's value.</summary>
        public object this[object row, object column]
        {
            get
            {
                int r = Row + Convert.ToInt32(row) - 1, c = Column + Convert.ToInt32(column) - 1;
                return new Range(sheet, r, c, r, c);
            }
            set
            {
                int r = Row + Convert.ToInt32(row) - 1, c = Column + Convert.ToInt32(column) - 1;
                if (!sheet.Values.ContainsKey(r))
                    sheet.Values[r] = new SortedDictionary<int, object>();
                sheet.Values[r][c] = value;
            }
        }

        public Font Font { get; private set; }
        /// <summary>
        /// Borders, RowHeight, the alignments and the font's color, name and size are kept but
        /// never written by SaveAs. Only values, bold, widths and merges reach the file.
        /// </summary>
        public Borders Borders { get; private set; }
        public object RowHeight { get; set; }
        public object HorizontalAlignment { get; set; }
        public object VerticalAlignment { get; set; }

        public Range Rows
        {
            get { return this; }
        }

        /// <summary>
        /// Returns true without changing any row height or column width.
        /// </summary>
        public object AutoFit()
        {
            return true;
        }

        public object ColumnWidth
        {
            // A column whose width was never set gives null here, unlike Excel, which gives the
            // standard width.
            get { return sheet.Widths.ContainsKey(Column) ? (object)sheet.Widths[Column] : null; }
            set
            {
                for (int c = Column; c <= LastColumn; c++)
                    sheet.Widths[c] = Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }
        }

        public object MergeCells
        {
            // Only the range's top-left cell is checked, so a cell inside a merge reports false,
            // unlike Excel.
            get { return sheet.Merges.ContainsKey(Worksheet.Key(Row, Column)); }
            set
            {
                // Only the column span is kept, so a range over several rows is saved merged
                // across its first row alone.
                if (Convert.ToBoolean(value))
                    sheet.Merges[Worksheet.Key(Row, Column)] = LastColumn - Column;
                else
                    sheet.Merges.Remove(Worksheet.Key(Row, Column));
            }
        }

        internal void SetBold(bool bold)
        {
            for (int r = Row; r <= LastRow; r++)
                for (int c = Column; c <= LastColumn; c++)
                    if (bold)
                        sheet.Bold.Add(Worksheet.Key(r, c));
                    else
                        sheet.Bold.Remove(Worksheet.Key(r, c));
        }
    }

    public class Font
    {
        private readonly Range range;
        private object bold = false;

        internal Font(Range range)
        {
            this.range = range;
        }

        public object Bold
        {
            get { return bold; }
            set
            {
                bold = value;
                range.SetBold(Convert.ToBoolean(value));
            }
        }

        public object ColorIndex { get; set; }
        public object Name { get; set; }
        public object Size { get; set; }
    }

    public class Borders
    {
        private readonly Dictionary<XlBordersIndex, Border> edges = new Dictionary<XlBordersIndex, Border>();

        public object LineStyle { get; set; }
        public object Weight { get; set; }

        public Border this[XlBordersIndex index]
        {
            get
            {
                if (!edges.ContainsKey(index))
                    edges[index] = new Border();
                return edges[index];
            }
        }
    }

    public class Border
    {
        public object LineStyle { get; set; }
        public object Weight { get; set; }
    }
}
