/*
 * Wraps a FlexCell grid so a form can use it as an editable list of detail records, and moves rows
 * between the grid and a BraviTia.Entity. Init lays out the header cells from comma-separated
 * settings and must run before SetMandatory or either validation, because it allocates the
 * per-column mandatory flags. Row 0 is the header, or rows 0 and 1 when SuperHeader is set, and
 * each row loop starts after them. Save, Update, Edit and DeleteRow work through the entity and
 * the key column rowidx given to the three-argument constructor; the single-argument constructor
 * leaves the entity null.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace SelvaZa
{
    public class GridManager
    {
        /// <summary>
        /// Comma-separated column captions, one for each grid column from column 1 on; the
        /// validation methods also use them to name unfilled columns, taking title k-1 for grid
        /// column k.
        /// </summary>
        public string Titles { get; set; }

        public string LocTitles { get; set; }

        /// <summary>
        /// Comma-separated column ids that Init writes into each header cell's Tag; this list must
        /// have as many entries as Titles.
        /// </summary>
        public string Columns { get; set; }

        /// <summary>
        /// Comma-separated column widths read with Convert.ToInt16, so each entry must be a whole
        /// number within the Int16 range.
        /// </summary>
        public string Widths { get; set; }

        /// <summary>
        /// Optional comma-separated maximum text lengths; when it is set it needs at least one
        /// entry per title, because Init reads it at the same index.
        /// </summary>
        public string MaxLengths { get; set; }

        private FlexCell.Grid thisgrid;

        /// <summary>
        /// Entity that grid rows are saved to and loaded from; it is null when the single-argument
        /// constructor was used.
        /// </summary>
        public BraviTia.Entity thistable;

        /// <summary>
        /// Grid column number that holds each row's record key, where 0 marks a row that has no
        /// record yet.
        /// </summary>
        private int rowidx;

        /// <summary>
        /// When true the grid has two header rows: titles go into row 1 and data starts at row 2
        /// instead of row 1.
        /// </summary>
        public bool SuperHeader = false;

        /// <summary>
        /// Raised by Edit once for each loaded row, with that row's grid index, after the row has
        /// been written, so a form can fill extra cells.
        /// </summary>
        public event EditGridExtraEventHandler EditGridExtra;

        /// <summary>
        /// One flag per grid column, indexed by column number, where 1 marks a column that must be
        /// filled; Init allocates it with thisgrid.Cols entries.
        /// </summary>
        private int[] mandatory;

        /// <summary>
        /// Passes straight through to the grid, so the count includes the header rows.
        /// </summary>
        public int Rows
        {
            get
            {
                return thisgrid.Rows;
            }
            set
            {
                thisgrid.Rows = value;
            }
        }

        public int Cols
        {
            get
            {
                return thisgrid.Cols;
            }
            set
            {
                thisgrid.Cols = value;
            }
        }

        #region Events

        public delegate void EditGridExtraEventHandler(object sender, int rowid);

        public GridManager(FlexCell.Grid newgrid, BraviTia.Entity _thistable, int _rowidx)
        {
            thisgrid = newgrid;
            thistable = _thistable;
            rowidx = _rowidx;
        }

        public GridManager(FlexCell.Grid newgrid)
        {
            thisgrid = newgrid;
            thistable = null;
            rowidx = 0;
        }

        #endregion Events

        #region functions

        /// <summary>
        /// Example: Titles "Item,Qty", Columns "itemcode,quantity" and Widths "150,60" put "Item"
        /// with Tag "itemcode" in header column 1 at width 150, and "Qty" with Tag "quantity" in
        /// column 2 at width 60.
        /// </summary>
        public void Init()
        {
            int iHeaderRow = 0;

            if (SuperHeader)
                iHeaderRow = 1;

            string[] maxlengths = null;
            string[] titles, colids, colwidths;

            //render grid
            titles = Titles.Split(',');
            colids = Columns.Split(',');
            colwidths = Widths.Split(',');

            if (MaxLengths != null)
                maxlengths = MaxLengths.Split(',');

            // When the counts differ the method warns and returns before mandatory is allocated,
            // so the grid gets no headers and later SetMandatory or validation calls have no flag
            // array to use.
            if ((titles.Length != colids.Length) || (titles.Length != colwidths.Length))
            {
                BraviTia.Msg.Warning("gridettings are not correct");
                return;
            }

            // The array is sized from the grid's current column count, so Cols must be set before
            // Init, and a column number at or above that count cannot be marked mandatory.
            mandatory = new int[thisgrid.Cols];
            int j;
            for (j = 0; j < titles.Length; j++)
            {
                thisgrid.Cell(iHeaderRow, j + 1).Text = titles[j];
                thisgrid.Cell(iHeaderRow, j + 1).Tag = colids[j];
                thisgrid.Column(j + 1).Width = Convert.ToInt16(colwidths[j]);
                if (MaxLengths != null)
                    thisgrid.Column(j + 1).MaxLength = Convert.ToInt32(maxlengths[j]);
            }
        }

        /// <summary>
        /// Sets the input mask of the column and right-aligns it; the decimal places apply only
        /// when they are above zero and the format only when it is not empty, otherwise the column
        /// keeps its current setting.
        /// </summary>
        public void SetType(int col, FlexCell.MaskEnum mask, int decimalplaces, string format)
        {
            thisgrid.Column(col).Mask = mask;
            if (decimalplaces > 0)
                thisgrid.Column(col).DecimalLength = decimalplaces;
            if (format != string.Empty)
                thisgrid.Column(col).FormatString = format;
            thisgrid.Column(col).Alignment = FlexCell.AlignmentEnum.RightCenter;
        }

        #region validations

        /// <summary>
        /// Marks the listed grid columns as mandatory; Init must have run, and each number must be
        /// below the column count the grid had at that time.
        /// </summary>
        public void SetMandatory(int[] cols)
        {
            foreach (int item in cols)
            {
                mandatory[item] = 1;
            }
        }

        public void SetLocked(int col, bool locked)
        {
            thisgrid.Column(col).Locked = locked;
        }

        #endregion validations

        #region Grid Functions

        /// <summary>
        /// Shrinking Rows to the header count first discards any existing data rows, so the row
        /// added next is blank and the grid ends with exactly one empty data row.
        /// </summary>
        public void New()
        {
            if (SuperHeader)
            {
                thisgrid.Rows = 2;
                thisgrid.Rows = 3;
            }
            else
            {
                thisgrid.Rows = 1;
                thisgrid.Rows = 2;
            }
        }

        /// <summary>
        /// Returns false with a message when the grid has no data rows, when its first data row is
        /// empty, or when any mandatory cell is unfilled; otherwise it returns true.
        /// </summary>
        public bool Validata()
        {
            bool retvalue = true;
            string missing = string.Empty;

            int minrow = 1;

            if (SuperHeader)
                minrow = 2;

            if (thisgrid.Rows == minrow)
            {
                BraviTia.Msg.Info("no row exists");
                return false;
            }


            // The emptiness test on the first data row looks at column 1 when mandatory[0] is set
            // and at column 2 otherwise.
            if (mandatory.Length >= 1)
            {
                if (mandatory[0] == 1)
                {
                    if (thisgrid.Cell(minrow, 1).Text == string.Empty)
                    {
                        BraviTia.Msg.Info("no row exists");
                        return false;
                    }
                }
                else
                {
                    if (thisgrid.Cell(minrow, 2).Text == string.Empty)
                    {
                        BraviTia.Msg.Info("no row exists");
                        return false;
                    }
                }
            }
            else
            {
                if (thisgrid.Cell(minrow, 1).Text == string.Empty)
                {
                    BraviTia.Msg.Info("no row exists");
                    return false;
                }
            }

            string[] titles = Titles.Split(',');

            if (titles.Length == 0)
            {
                BraviTia.Msg.Info("grid setting are invalid");
                return false;
            }

            if (mandatory.Length == 0)
            {
                BraviTia.Msg.Info("grid setting are invalid");
                return false;
            }

            // Every data row is checked against every mandatory column: numeric and double columns
            // count a zero value as missing, and the others count blank or whitespace-only text. A
            // title is added once per failing row, so two rows without Qty give "Qty,Qty,".
            for (int i = minrow; i < thisgrid.Rows; i++)
            {
                for (int j = 1; j < thisgrid.Cols; j++)
                {
                    if (mandatory[j] == 1)
                    {
                        if (thisgrid.Column(j).Mask == FlexCell.MaskEnum.Numeric || thisgrid.Column(j).Mask == FlexCell.MaskEnum.Double)
                        {
                            if (thisgrid.Cell(i, j).DoubleValue == 0)
                            {
                                missing = missing + titles[j - 1] + ",";
                            }
                        }
                        else
                        {
                            if (thisgrid.Cell(i, j).Text.Trim() == string.Empty)
                            {
                                missing = missing + titles[j - 1] + ",";
                            }
                        }
                    }
                }
            }

            if (missing != string.Empty)
            {
                // The collected titles are appended directly after the message text, with the
                // trailing comma kept.
                BraviTia.Msg.Warning("Following columns contains empty row" + missing);
                retvalue = false;
            }

            return retvalue;
        }

        /// <summary>
        /// Runs the same checks as Validata but skips the emptiness test on the first data row.
        /// </summary>
        public bool ValidataNoCheck()
        {
            bool retvalue = true;
            string missing = string.Empty;

            int minrow = 1;

            if (SuperHeader)
                minrow = 2;

            if (thisgrid.Rows == minrow)
            {
                BraviTia.Msg.Info("no row exists");
                return false;
            }

            string[] titles = Titles.Split(',');

            if (titles.Length == 0)
            {
                BraviTia.Msg.Info("grid setting are invalid");
                return false;
            }

            if (mandatory.Length == 0)
            {
                BraviTia.Msg.Info("grid setting are invalid");
                return false;
            }

            for (int i = minrow; i < thisgrid.Rows; i++)
            {
                for (int j = 1; j < thisgrid.Cols; j++)
                {
                    if (mandatory[j] == 1)
                    {
                        if (thisgrid.Column(j).Mask == FlexCell.MaskEnum.Numeric || thisgrid.Column(j).Mask == FlexCell.MaskEnum.Double)
                        {
                            if (thisgrid.Cell(i, j).DoubleValue == 0)
                            {
                                missing = missing + titles[j - 1] + ",";
                            }
                        }
                        else
                        {
                            if (thisgrid.Cell(i, j).Text.Trim() == string.Empty)
                            {
                                missing = missing + titles[j - 1] + ",";
                            }
                        }
                    }
                }
            }

            if (missing != string.Empty)
            {
                BraviTia.Msg.Warning("Following columns contains empty row" + missing);
                retvalue = false;
            }

            return retvalue;
        }

        /// <summary>
        /// Writes value.ToString() into the given column on every data row and leaves the header
        /// rows alone; value must not be null.
        /// </summary>
        public void Fill(int col, object value)
        {
            if (SuperHeader)
            {
                for (int i = 2; i < thisgrid.Rows; i++)
                {
                    thisgrid.Cell(i, col).Text = value.ToString();
                }
            }
            else
            {
                for (int i = 1; i < thisgrid.Rows; i++)
                {
                    thisgrid.Cell(i, col).Text = value.ToString();
                }
            }
        }

        /// <summary>
        /// Writes one cell at the given grid row with no header offset applied, so a header row can
        /// be targeted as well.
        /// </summary>
        public void Fill(int row, int col, object value)
        {
            thisgrid.Cell(row, col).Text = value.ToString();
        }

        /// <summary>
        /// Inserts each data row as a new record, clearing the entity's where clause before each
        /// row is read, and returns true once all rows are done.
        /// </summary>
        public bool Save()
        {
            if (SuperHeader)
            {
                for (int i = 2; i < thisgrid.Rows; i++)
                {
                    thistable.SetWhere(string.Empty);
                    // The extra true is passed for the two-header-row layout, the same choice that
                    // Save(int), Update and Edit make.
                    thistable.FromGrid(thisgrid, i, true);
                    thistable.Insert();
                }
            }
            else
            {
                for (int i = 1; i < thisgrid.Rows; i++)
                {
                    thistable.SetWhere(string.Empty);
                    thistable.FromGrid(thisgrid, i);
                    thistable.Insert();
                }
            }
            return true;
        }

        public bool Save(int row)
        {
            thistable.SetWhere(string.Empty);
            if (SuperHeader)
                thistable.FromGrid(thisgrid, row, true);
            else
                thistable.FromGrid(thisgrid, row);
            thistable.Insert();
            return true;
        }

        /// <summary>
        /// For each row, a key of 0 in column rowidx means a new record, so the where clause is
        /// cleared and Insert is called; any other key becomes the where key and Update is called.
        /// Example: a row whose key cell holds 17 updates record 17, while a row whose key cell
        /// holds 0 is inserted.
        /// </summary>
        public bool Update()
        {
            if (SuperHeader)
            {
                for (int i = 2; i < thisgrid.Rows; i++)
                {
                    if (thisgrid.Cell(i, rowidx).IntegerValue == 0)
                    {
                        thistable.SetWhere(string.Empty);
                    }
                    else
                    {
                        // The key is set before FromGrid, so the row's values are read into an
                        // entity that already points at that record.
                        thistable._wherePrimaryKeyUseValue = thisgrid.Cell(i, rowidx).IntegerValue;
                    }
                    thistable.FromGrid(thisgrid, i, true);

                    if (thisgrid.Cell(i, rowidx).IntegerValue == 0)
                    {
                        thistable.Insert();
                    }
                    else
                    {
                        thistable.Update();
                    }
                }

            }
            else
            {
                for (int i = 1; i < thisgrid.Rows; i++)
                {
                    if (thisgrid.Cell(i, rowidx).IntegerValue == 0)
                    {
                        thistable.SetWhere(string.Empty);
                    }
                    else
                    {
                        thistable._wherePrimaryKeyUseValue = thisgrid.Cell(i, rowidx).IntegerValue;
                    }
                    thistable.FromGrid(thisgrid, i);

                    if (thisgrid.Cell(i, rowidx).IntegerValue == 0)
                    {
                        thistable.Insert();
                    }
                    else
                    {
                        thistable.Update();
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Makes the same insert-or-update choice as Update, but for one grid row only.
        /// </summary>
        public bool Update(int row)
        {
            if (thisgrid.Cell(row, rowidx).IntegerValue == 0)
            {
                thistable.SetWhere(string.Empty);
            }
            else
            {
                thistable._wherePrimaryKeyUseValue = thisgrid.Cell(row, rowidx).IntegerValue;
            }
            if (SuperHeader)
                thistable.FromGrid(thisgrid, row, true);
            else
                thistable.FromGrid(thisgrid, row);

            if (thisgrid.Cell(row, rowidx).IntegerValue == 0)
            {
                thistable.Insert();
            }
            else
            {
                thistable.Update();
            }

            return true;
        }

        /// <summary>
        /// Loads the records whose column col equals rowid, sorted by orderby, and writes them into
        /// the grid from the first data row on. Example: three records without SuperHeader set Rows
        /// to 4, with data in rows 1 to 3. When no record matches, the grid stays as it was.
        /// </summary>
        public void Edit(string orderby, string col, int rowid)
        {
            DataTable dt = thistable.SelectTable(orderby, col + " = " + rowid.ToString());
            if (dt.Rows.Count > 0)
            {
                if (SuperHeader)
                {
                    // Cutting the grid back to its header rows first discards the old data rows
                    // before the grid is resized to fit the loaded records.
                    thisgrid.Rows = 2;

                    thisgrid.Rows = dt.Rows.Count + 2;

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        thistable.ToGrid(thisgrid, i + 2, dt.Rows[i], true);
                        if (EditGridExtra != null)
                            EditGridExtra(this, i + 2);
                    }
                }
                else
                {
                    thisgrid.Rows = 1;

                    thisgrid.Rows = dt.Rows.Count + 1;

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        thistable.ToGrid(thisgrid, i + 1, dt.Rows[i]);
                        if (EditGridExtra != null)
                            EditGridExtra(this, i + 1);
                    }
                }
            }
        }

        /// <summary>
        /// ColIndices and Fields are parallel comma-separated lists that map grid column numbers to
        /// field names of dt. Example: "1,3" with "itemcode,quantity" puts each row's itemcode in
        /// column 1 and its quantity in column 3. The grid is cut back to its header rows first, so
        /// an empty table leaves no data rows at all.
        /// </summary>
        public void FillRows(DataTable dt, string ColIndices, string Fields)
        {
            int rowtofill = 1;

            if (SuperHeader)
            {
                rowtofill = 2;
            }

            thisgrid.Rows = rowtofill;

            string[] cols = ColIndices.Split(',');
            string[] fieldNames = Fields.Split(',');

            if (dt.Rows.Count > 0)
            {


                thisgrid.Rows = dt.Rows.Count + rowtofill;

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    for (int k = 0; k < cols.Length; k++)
                    {
                        DataRow dr = dt.Rows[i];

                        int colidx = Convert.ToInt32(cols[k]);

                        thisgrid.Cell(i + rowtofill, colidx).Text = dr[fieldNames[k]].ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Adds up the DoubleValue of the column over all data rows, leaving out the header rows; a
        /// grid with no data rows gives 0.
        /// </summary>
        public double GetTotal(int col)
        {
            int minrow = 1;
            double total = 0;

            if (SuperHeader)
                minrow = 2;

            for (int i = minrow; i < thisgrid.Rows; i++)
            {
                total = total + thisgrid.Cell(i, col).DoubleValue;
            }

            return total;
        }

        /// <summary>
        /// A row with a nonzero key in column rowidx is passed to the entity's Delete before it is
        /// removed from the grid. Nothing happens when the grid has only its header rows.
        /// </summary>
        public void DeleteRow(int row)
        {
            if (SuperHeader)
            {
                if (thisgrid.Rows > 2)
                {
                    if (thisgrid.Cell(row, rowidx).IntegerValue != 0)
                        thistable.Delete(thisgrid.Cell(row, rowidx).IntegerValue);

                    thisgrid.RemoveItem(row);
                    // If the removal left no data row, a blank row is added and focus moves to its
                    // column 0, so there is still a row to type into.
                    if (thisgrid.Rows == 2)
                    {
                        thisgrid.Rows = 3;
                        thisgrid.Cell(2, 0).SetFocus();
                    }
                }
            }
            else
            {
                if (thisgrid.Rows > 1)
                {
                    if (thisgrid.Cell(row, rowidx).IntegerValue != 0)
                        thistable.Delete(thisgrid.Cell(row, rowidx).IntegerValue);

                    thisgrid.RemoveItem(row);
                    if (thisgrid.Rows == 1)
                    {
                        thisgrid.Rows = 2;
                        thisgrid.Cell(1, 0).SetFocus();
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when one data row matches every listed column exactly by text. Example:
        /// ColIDs "1,2" with Values "A1,5" finds a row whose column 1 reads "A1" and whose column 2
        /// reads "5". A value that contains a comma cannot be searched for, because both lists are
        /// split on commas.
        /// </summary>
        public bool Exists(string ColIDs, string Values)
        {
            string[] cols = ColIDs.Split(',');
            string[] vals = Values.Split(',');

            // When the list lengths differ, the method shows a message and reports true, so a
            // caller that treats true as a duplicate will not add the row.
            if (cols.Length != vals.Length)
            {
                BraviTia.Msg.Info("column values are not equal there might be an programming error");
                return true;
            }

            int startrow = 1;

            if (SuperHeader)
                startrow = 2;

            for (int i = startrow; i < thisgrid.Rows; i++)
            {
                int foundmatch = 0;
                for (int k = 0; k < cols.Length; k++)
                {
                    int col = Convert.ToInt32(cols[k]);
                    if (thisgrid.Cell(i, col).Text == vals[k])
                    {
                        foundmatch++;
                    }
                }
                if (foundmatch == cols.Length)
                    return true;

            }
            return false;
        }

        /// <summary>
        /// Writes each data row's grid row index as its serial number, so numbering starts at 1, or
        /// at 2 when SuperHeader is set because the header rows take the lower indices.
        /// </summary>
        public void UpdateSrNo(int col)
        {
            if (SuperHeader)
            {
                for (int i = 2; i < thisgrid.Rows; i++)
                {
                    thisgrid.Cell(i, col).Text = i.ToString();
                }
            }
            else
            {
                for (int i = 1; i < thisgrid.Rows; i++)
                {
                    thisgrid.Cell(i, col).Text = i.ToString();
                }
            }
        }

        #endregion Grid Functions

        #endregion functions
    }
}
