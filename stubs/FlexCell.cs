// Stand-in for the FlexCell grid control, which no package registry serves. It keeps the cells,
// their tags and the column settings for real, with only the members the program calls; it draws
// nothing. See README.
using System.Collections.Generic;
using System.Windows.Forms;

namespace FlexCell
{
    public enum MaskEnum { None, Numeric, Double }

    public enum AlignmentEnum { GeneralGeneral, RightCenter }

    public class Grid : Control
    {
        private readonly List<List<Cell>> cells = new List<List<Cell>>();
        private readonly List<Column> columns = new List<Column>();

        /// <summary>
        /// Setting Rows adds blank rows or drops rows at the end.
        /// </summary>
        public int Rows
        {
            get { return cells.Count; }
            set
            {
                while (cells.Count > value)
                    cells.RemoveAt(cells.Count - 1);
                while (cells.Count < value)
                {
                    List<Cell> row = new List<Cell>();
                    for (int c = 0; c < columns.Count; c++)
                        row.Add(new Cell(this));
                    cells.Add(row);
                }
            }
        }

        /// <summary>
        /// Setting Cols adds blank columns or drops columns at the end, in every row.
        /// </summary>
        public int Cols
        {
            get { return columns.Count; }
            set
            {
                while (columns.Count > value)
                {
                    columns.RemoveAt(columns.Count - 1);
                    foreach (List<Cell> row in cells)
                        row.RemoveAt(row.Count - 1);
                }
                while (columns.Count < value)
                {
                    columns.Add(new Column());
                    foreach (List<Cell> row in cells)
                        row.Add(new Cell(this));
                }
            }
        }

        public Cell Cell(int row, int col)
        {
            return cells[row][col];
        }

        public Column Column(int col)
        {
            return columns[col];
        }

        public void RemoveItem(int row)
        {
            cells.RemoveAt(row);
        }
    }

    public class Cell
    {
        private readonly Grid grid;
        private string text = string.Empty;

        public Cell(Grid owner)
        {
            grid = owner;
        }

        public string Text
        {
            get { return text; }
            set { text = value ?? string.Empty; }
        }

        public object Tag { get; set; }

        /// <summary>
        /// The text read as a number; 0 when it is not one.
        /// </summary>
        public double DoubleValue
        {
            get
            {
                double d;
                double.TryParse(text, out d);
                return d;
            }
        }

        public int IntegerValue
        {
            get { return (int)DoubleValue; }
        }

        public void SetFocus()
        {
            grid.Focus();
        }
    }

    public class Column
    {
        public int Width { get; set; }

        public int MaxLength { get; set; }

        public MaskEnum Mask { get; set; }

        public int DecimalLength { get; set; }

        public string FormatString { get; set; }

        public AlignmentEnum Alignment { get; set; }

        public bool Locked { get; set; }
    }
}
