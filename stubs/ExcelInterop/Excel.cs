// Stand-in for the Excel host program, which is not rebuilt here: only the members this program calls.
// Sheet 1 of a workbook lives in memory and is saved as UTF-8 tab-separated text, one line per row.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlSaveAsAccessMode
    {
        xlNoChange = 1,
        xlShared = 2,
        xlExclusive = 3
    }

    public enum XlSearchOrder
    {
        xlByRows = 1,
        xlByColumns = 2
    }

    public enum XlSearchDirection
    {
        xlNext = 1,
        xlPrevious = 2
    }

    /// <summary>The spreadsheet program; opens and creates workbooks.</summary>
    public class Application
    {
        public Application()
        {
            Workbooks = new Workbooks();
        }

        public Workbooks Workbooks { get; }

        /// <summary>Ends the program. There is no separate process here, so nothing is left to do.</summary>
        public void Quit()
        {
        }
    }

    /// <summary>Creates and opens workbooks.</summary>
    public class Workbooks
    {
        /// <summary>A new workbook with an empty sheet 1 and no file yet.</summary>
        public Workbook Add()
        {
            return new Workbook(null);
        }

        /// <summary>Reads a workbook saved by this stand-in; only Filename is used.</summary>
        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
            object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter,
            object Editable, object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
        {
            var book = new Workbook(Filename);
            book.Load();
            return book;
        }
    }

    /// <summary>A workbook with one sheet.</summary>
    public class Workbook
    {
        private string path;

        internal Workbook(string path)
        {
            this.path = path;
            Sheets = new Sheets(new Worksheet());
        }

        public Sheets Sheets { get; }

        /// <summary>Writes the workbook to Filename and makes that its path; the other arguments are not used.</summary>
        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword,
            object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution,
            object AddToMru, object TextCodepage, object TextVisualLayout, object Local)
        {
            if (!(Filename is string name) || name.Length == 0)
            {
                throw new ArgumentException("A file name is needed", nameof(Filename));
            }
            path = name;
            Save();
        }

        /// <summary>Writes the workbook to its path.</summary>
        public void Save()
        {
            if (path == null)
            {
                throw new InvalidOperationException("The workbook has no file name; use SaveAs");
            }
            File.WriteAllText(path, Sheets[1].ToText(), new UTF8Encoding(true));
        }

        /// <summary>Closes the workbook; saves first only when SaveChanges is true (to Filename if given).</summary>
        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            if (SaveChanges is bool save && save)
            {
                if (Filename is string name && name.Length > 0)
                {
                    path = name;
                }
                Save();
            }
        }

        internal void Load()
        {
            Sheets[1].FromText(File.ReadAllLines(path, Encoding.UTF8));
        }
    }

    /// <summary>The sheets of a workbook; only sheet 1 exists.</summary>
    public class Sheets
    {
        private readonly Worksheet first;

        internal Sheets(Worksheet first)
        {
            this.first = first;
        }

        /// <summary>The sheet at a 1-based index.</summary>
        public Worksheet this[int index]
        {
            get
            {
                if (index != 1)
                {
                    throw new ArgumentOutOfRangeException(nameof(index), "Only sheet 1 exists");
                }
                return first;
            }
        }
    }

    /// <summary>One sheet: cell values keyed by 1-based row and column.</summary>
    public class Worksheet
    {
        internal readonly Dictionary<(int Row, int Column), object> Values = new Dictionary<(int Row, int Column), object>();

        public Worksheet()
        {
            Cells = new Range(this, 1, 1);
        }

        /// <summary>All cells of the sheet.</summary>
        public Range Cells { get; }

        internal static string Text(object value)
        {
            return Convert.ToString(value, CultureInfo.InvariantCulture) ?? "";
        }

        // Rows 1..last, columns 1..last used in each row. Tabs and line breaks inside a value
        // would break the format, so they are written as spaces.
        internal string ToText()
        {
            var sb = new StringBuilder();
            int lastRow = Values.Count == 0 ? 0 : Values.Keys.Max(k => k.Row);
            for (int r = 1; r <= lastRow; r++)
            {
                int lastColumn = Values.Keys.Where(k => k.Row == r).Select(k => k.Column).DefaultIfEmpty(0).Max();
                var cells = new string[lastColumn];
                for (int c = 1; c <= lastColumn; c++)
                {
                    cells[c - 1] = Values.TryGetValue((r, c), out object v)
                        ? Text(v).Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ')
                        : "";
                }
                sb.Append(string.Join("\t", cells)).Append("\r\n");
            }
            return sb.ToString();
        }

        internal void FromText(string[] lines)
        {
            Values.Clear();
            for (int r = 0; r < lines.Length; r++)
            {
                string[] cells = lines[r].Split('\t');
                for (int c = 0; c < cells.Length; c++)
                {
                    if (cells[c].Length > 0)
                    {
                        Values[(r + 1, c + 1)] = cells[c];
                    }
                }
            }
        }
    }

    /// <summary>A cell, or all cells of a sheet when reached through Worksheet.Cells.</summary>
    public class Range
    {
        private readonly Worksheet sheet;
        private readonly int column;

        internal Range(Worksheet sheet, int row, int column)
        {
            this.sheet = sheet;
            Row = row;
            this.column = column;
        }

        /// <summary>1-based row of the range's first cell.</summary>
        public int Row { get; }

        /// <summary>
        /// Value of the cell at row, column counted from the range's first cell (1, 1 is that cell);
        /// setting null or "" clears it.
        /// </summary>
        public object this[int row, int column]
        {
            get
            {
                return sheet.Values.TryGetValue(Key(row, column), out object v) ? v : null;
            }
            set
            {
                (int Row, int Column) key = Key(row, column);
                if (value == null || Worksheet.Text(value).Length == 0)
                {
                    sheet.Values.Remove(key);
                }
                else
                {
                    sheet.Values[key] = value;
                }
            }
        }

        private (int Row, int Column) Key(int row, int column)
        {
            int r = Row + row - 1;
            int c = this.column + column - 1;
            if (r < 1 || c < 1)
            {
                throw new ArgumentOutOfRangeException(r < 1 ? nameof(row) : nameof(column));
            }
            return (r, c);
        }

        /// <summary>
        /// Finds the first matching non-empty cell of the sheet in the given order and direction
        /// (by rows and forward when not given), or null. What "*" matches any non-empty cell;
        /// other text must equal the whole cell text (case-sensitive only when MatchCase is true).
        /// After, LookIn, LookAt, MatchByte and SearchFormat are not used.
        /// </summary>
        public Range Find(object What, object After, object LookIn, object LookAt, object SearchOrder,
            XlSearchDirection SearchDirection, object MatchCase, object MatchByte, object SearchFormat)
        {
            string what = Worksheet.Text(What is Missing ? null : What);
            StringComparison comparison = MatchCase is bool mc && mc ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            bool byColumns = SearchOrder is XlSearchOrder order && order == XlSearchOrder.xlByColumns;

            IEnumerable<(int Row, int Column)> hits = sheet.Values
                .Where(kv => what == "*" || string.Equals(Worksheet.Text(kv.Value), what, comparison))
                .Select(kv => kv.Key);
            IOrderedEnumerable<(int Row, int Column)> ordered = byColumns
                ? hits.OrderBy(k => k.Column).ThenBy(k => k.Row)
                : hits.OrderBy(k => k.Row).ThenBy(k => k.Column);
            List<(int Row, int Column)> list = ordered.ToList();
            if (list.Count == 0)
            {
                return null;
            }

            (int Row, int Column) found = SearchDirection == XlSearchDirection.xlPrevious ? list[list.Count - 1] : list[0];
            return new Range(sheet, found.Row, found.Column);
        }
    }
}
