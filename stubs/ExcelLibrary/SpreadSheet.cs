// Stand-in for ExcelLibrary (ExcelLibrary.SpreadSheet), which no registry serves. It keeps the
// cells in memory and hands the .xls (BIFF8) file on to NPOI's HSSF workbook when saved.
using System;
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace ExcelLibrary.SpreadSheet
{
    public class Cell
    {
        public Cell(object value)
        {
            Value = value;
        }

        public object Value { get; set; }

        /// <summary>
        /// The value as text; an empty cell gives "".
        /// </summary>
        public string StringValue
        {
            get { return Value == null ? string.Empty : Value.ToString(); }
        }

        /// <summary>
        /// The value as a date: a DateTime as it is, a number as an OLE Automation date, text
        /// parsed in the current culture.
        /// </summary>
        public DateTime DateTimeValue
        {
            get
            {
                if (Value is DateTime)
                {
                    return (DateTime)Value;
                }
                if (Value is double)
                {
                    return DateTime.FromOADate((double)Value);
                }
                return Convert.ToDateTime(Value);
            }
        }
    }

    public class ColumnWidthCollection
    {
        internal readonly Dictionary<ushort, ushort> widths = new Dictionary<ushort, ushort>();

        /// <summary>
        /// Width of a column in 1/256 of a character.
        /// </summary>
        public ushort this[ushort column]
        {
            get { ushort width; return widths.TryGetValue(column, out width) ? width : (ushort)0; }
            set { widths[column] = value; }
        }
    }

    public class CellCollection
    {
        internal readonly SortedDictionary<int, SortedDictionary<int, Cell>> rows = new SortedDictionary<int, SortedDictionary<int, Cell>>();
        private readonly ColumnWidthCollection columnWidth = new ColumnWidthCollection();

        public ColumnWidthCollection ColumnWidth
        {
            get { return columnWidth; }
        }

        /// <summary>
        /// A cell that was never set reads as an empty cell.
        /// </summary>
        public Cell this[int row, int column]
        {
            get
            {
                SortedDictionary<int, Cell> cells;
                Cell cell;
                if (!rows.TryGetValue(row, out cells))
                {
                    cells = rows[row] = new SortedDictionary<int, Cell>();
                }
                if (!cells.TryGetValue(column, out cell))
                {
                    cell = cells[column] = new Cell(null);
                }
                return cell;
            }
            set
            {
                SortedDictionary<int, Cell> cells;
                if (!rows.TryGetValue(row, out cells))
                {
                    cells = rows[row] = new SortedDictionary<int, Cell>();
                }
                cells[column] = value;
            }
        }
    }

    public class Worksheet
    {
        private readonly CellCollection cells = new CellCollection();

        public Worksheet(string name)
        {
            Name = name;
        }

        public string Name { get; set; }

        public CellCollection Cells
        {
            get { return cells; }
        }
    }

    public class Workbook
    {
        private readonly List<Worksheet> worksheets = new List<Worksheet>();

        public List<Worksheet> Worksheets
        {
            get { return worksheets; }
        }

        /// <summary>
        /// Writes the workbook as an Excel 97-2003 (.xls) file. Numbers and dates keep their type,
        /// everything else is written as text.
        /// </summary>
        public void Save(string file)
        {
            HSSFWorkbook workbook = new HSSFWorkbook();
            foreach (Worksheet worksheet in worksheets)
            {
                ISheet sheet = workbook.CreateSheet(worksheet.Name);
                foreach (KeyValuePair<int, SortedDictionary<int, Cell>> row in worksheet.Cells.rows)
                {
                    IRow sheetRow = sheet.CreateRow(row.Key);
                    foreach (KeyValuePair<int, Cell> cell in row.Value)
                    {
                        object value = cell.Value == null ? null : cell.Value.Value;
                        if (value == null)
                        {
                            continue;
                        }
                        ICell sheetCell = sheetRow.CreateCell(cell.Key);
                        if (value is DateTime)
                        {
                            sheetCell.SetCellValue((DateTime)value);
                        }
                        else if (value is byte || value is short || value is int || value is long || value is float || value is double || value is decimal)
                        {
                            sheetCell.SetCellValue(Convert.ToDouble(value));
                        }
                        else
                        {
                            sheetCell.SetCellValue(value.ToString());
                        }
                    }
                }
                foreach (KeyValuePair<ushort, ushort> width in worksheet.Cells.ColumnWidth.widths)
                {
                    sheet.SetColumnWidth(width.Key, Math.Min((int)width.Value, 255 * 256));
                }
            }
            using (FileStream stream = new FileStream(file, FileMode.Create, FileAccess.Write))
            {
                workbook.Write(stream);
            }
        }
    }
}
