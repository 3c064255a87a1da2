/*
 * Builds two stock reports from the choices made in a frmRepParam dialog and passes each result
 * table to Reporter.Show. ReportStockLedger follows one item in one store. It writes an
 * opening-balance row, then runs a fixed sequence of MyTable.GetData queries. Some of these are
 * switched on by the ProgSettings flags ulti and indversion. Each query adds movement rows as
 * stock in or stock out, and a closing-balance row is added at the end. ReportStockStmt writes one
 * row per item returned by an item query, with opening stock and that stock multiplied by a rate.
 * SqlText escapes the store, group and product-type text placed into query strings. In both
 * methods the dialog's fields are read only after it returns OK, and it is closed on each path
 * that returns normally.
 */
using System;
using System.Data;
using SelvaZa.OleDb;


namespace SelvaZa
{
        public partial class Reportmethods
        {
                /// <summary>
                /// Doubles every single quote so the value can sit inside a quoted SQL literal,
                /// where two quotes stand for one; for example it's becomes it''s. A null value
                /// comes back as null, and an empty string comes back empty. Every store, group and
                /// product-type value placed into a query string in this class passes through here
                /// first.
                /// </summary>
                private static string SqlText(string value)
                {
                        return value == null ? null : value.Replace("'", "''");
                }

                //Stock Ledger Report - Start
                public static void ReportStockLedger()
                {

                        // The table's name is "dataout" plus a suffix built from character codes.
                        // The same expression is passed to Reporter.Show as the table name further
                        // down, so the two names agree. If either is changed, the other must
                        // change with it.
                        DataTable dataout = new DataTable("dataout" + ((char)(2880 / 48)) + "" + ((char)(3186 / 53)) + "" + (char)((10168 - 8850) / 12) + "" + ((char)(7459 / 79)) + (char)((7127 - 5874) / 11));
                        // Every row in this table fills all nine columns: the opening row, each
                        // movement row and the closing row. Only the movement rows copy values
                        // from query results.
                        dataout.Columns.Add("compname", Type.GetType("System.String"));
                        // itemid is a Decimal column, but f2.itemid is assigned to it as is.
                        // DataRow converts an assigned value to the column's type and throws an
                        // ArgumentException if it cannot.
                        dataout.Columns.Add("itemid", Type.GetType("System.Decimal"));
                        dataout.Columns.Add("itemcode", Type.GetType("System.String"));
                        dataout.Columns.Add("itemname", Type.GetType("System.String"));
                        dataout.Columns.Add("refer", Type.GetType("System.String"));
                        // TxDate holds real DateTime values, and it is the key the default view is
                        // sorted on just before the report is shown.
                        dataout.Columns.Add("TxDate", Type.GetType("System.DateTime"));
                        dataout.Columns.Add("desc", Type.GetType("System.String"));
                        // Each movement row sets one of stockin or stockout and puts zero in the
                        // other. The opening and closing rows put their balance in stockin.
                        dataout.Columns.Add("stockin", Type.GetType("System.Double"));
                        dataout.Columns.Add("stockout", Type.GetType("System.Double"));

                        // The dialog is given a title built from character codes. Its fields
                        // dfrom, dto, storename, itemid and periodtext are read only after it has
                        // returned.
                        frmRepParam f2 = new frmRepParam();
                        f2.ShowDlg((char)(18436 - 16127) + ((char)(13241 / 134)) + (char)(7191 / 93) + (char)(3157 / 37) + "" + ((char)(3045 / 45)) + (char)((5423 - 4124) / 13));
                        // Any result other than OK skips the whole report and goes straight to the
                        // f2.Close call at the end of the method.
                        if (f2.DialogResult == System.Windows.Forms.DialogResult.OK)
                        {
                                // The dates are copied into locals because _dfrom is shifted back
                                // a day and then forward again before it is used for the rows and
                                // queries.
                                DateTime _dfrom = f2.dfrom;
                                DateTime _dto = f2.dto;
                                string _storename = f2.storename;

                                // With an empty store name, a warning built from character codes
                                // is shown, the dialog is closed and the method returns before any
                                // query runs. Past this line, _storename is never equal to
                                // string.Empty.
                                if (_storename == string.Empty) { CraveLibrary.Msg.Warning("" + (char)((2376 - 1189) / 11) + (char)((7378 - 6156) / 13) + (char)((7053 - 5809) / 12) + (char)((5278 - 4048) / 11) + "" + (char)(11244 / 108) + "" + (char)((3829 - 2621) / 13) + (char)((7383 - 6239) / 12) + (char)((3797 - 2691) / 13) + (char)(2226 / 46) + (char)(5218 / 53) + (char)((3262 - 2235) / 13) + (char)((6735 - 5675) / 12) + "" + ((char)(6998 / 73)) + (char)((4298 - 3180) / 13) + (char)(10372 / 106) + (char)((8197 - 7035) / 13) + (char)(324 / 4) + (char)(4950 / 45) + "" + ((char)(6950 / 70)) + (char)((2645 - 1448) / 13) + (char)(5639 / 71)); f2.Close(); return; }
                                // stock is the running balance that each movement block changes.
                                // opstock keeps the opening figure that is written to the first
                                // row.
                                double stock = 0; double opstock = 0;
                                // The item is opened once, and its itemcode and itemname are
                                // copied into every row of the report, including the opening and
                                // closing rows.
                                Item item = new Item();
                                item.Open(f2.itemid);
                                // Worked example: if dfrom is day 10, this makes it day 9, so
                                // GetStock below returns the balance as at day 9.
                                _dfrom = _dfrom.AddDays(-1);
                                // Opening stock is read for the item in the chosen store as at the
                                // day before the period, so first-day movements are not counted twice.
                                opstock = Invent.GetStock(f2.itemid, _storename, _dfrom);
                                // Continuing the example, _dfrom goes back to day 10. The opening
                                // row is dated day 10 and every query below starts from day 10.
                                _dfrom = _dfrom.AddDays(1);


                                //FirstRow
                                DataRow dr = dataout.NewRow();
                                dr["compname"] = ProgSettings.compname;
                                dr["itemid"] = f2.itemid;
                                dr["itemcode"] = item.itemcode;
                                dr["itemname"] = item.itemname;
                                dr["refer"] = String.Empty;
                                dr["TxDate"] = _dfrom;
                                dr["desc"] = "" + ((char)(9955 / 100)) + (char)((7614 - 6474) / 10) + "" + (char)(6500 / 100) + (char)((3756 / 45)) + "" + ((char)(11843 / 107)) + (char)((8000 - 6902) / 12) + "" + ((char)(8523 / 91));
                                dr["stockin"] = opstock;
                                dr["stockout"] = 0;
                                dataout.Rows.Add(dr);

                                // The running total starts from the opening balance. Each block
                                // below adds its rows' values for movements in and subtracts them
                                // for movements out.
                                stock = opstock;

                                // This one DataTable variable is reused by every block. Each
                                // GetData call replaces what it held, so a block only ever reads
                                // its own query's rows.
                                DataTable dt = new DataTable();
                                if (_storename == string.Empty)
                                {
                                        // The argument is built from the start date, the end date
                                        // and the item id, each turned into text and joined to
                                        // empty literals.
                                        dt = MyTable.GetData("" + _dfrom.ToString("") + "" + _dto.ToString("") + "" + f2.itemid.ToString());
                                }
                                else
                                {
                                        // The store name goes through SqlText before it is joined
                                        // into the query text.
                                        dt = MyTable.GetData("" + _dfrom.ToString("") + "" + _dto.ToString("") + "" + f2.itemid.ToString() + "" + SqlText(_storename) + "");
                                }
                                // An empty result adds no rows and leaves the running balance
                                // unchanged.
                                if (dt.Rows.Count > 0)
                                {
                                        // For each result row, the value is added to the running
                                        // balance and one stock-in row is added to the output.
                                        for (int x = 0; x < dt.Rows.Count; x++)
                                        {
                                                // The (double) cast unboxes the value, so the column
                                                // has to hold a double exactly. A DBNull or a
                                                // decimal value throws InvalidCastException here.
                                                stock += (double)dt.Rows[x]["" + (char)(5909 / 71) + "" + (char)((11892 - 10778) / 13) + (char)((10455 - 9347) / 13) + "" + (char)((8712 - 7537) / 11) + (char)((11593 - 10429) / 13) + (char)(2995 / 47) + "" + ((char)(3878 / 39)) + "" + ((char)(3372 / 48)) + (char)(6699 / 57) + "" + ((char)(5739 / 55)) + "" + ((char)(10968 / 96)) + (char)((5540 - 4463) / 13) + (char)((5368 - 4243) / 13) + "" + (char)(2945 / 53)];
                                                DataRow dr1 = dataout.NewRow();
                                                // The date is read from a column named by a
                                                // character-code expression. This cast also unboxes,
                                                // so the column has to hold a DateTime.
                                                DateTime date = (DateTime)dt.Rows[x]["" + ((char)(4935 / 41)) + (char)((2000 / 40)) + (char)((4111 - 2952) / 11) + (char)(6115 / 85) + "" + (char)((3759 / 43)) + (char)(9405 / 91) + "" + ((char)(10249 / 89)) + (char)((7721 - 6621) / 11) + (char)((1206 - 82) / 10) + "" + (char)(2125 / 53) + "" + (char)((10453 - 9309) / 13) + (char)(1305 / 15) + (char)(11305 / 103) + "" + ((char)(9616 / 88)) + (char)((8869 - 7751) / 13) + (char)((8145 - 6982) / 12)];
                                                dr1["compname"] = ProgSettings.compname;
                                                dr1["itemid"] = f2.itemid;
                                                dr1["itemcode"] = item.itemcode;
                                                dr1["itemname"] = item.itemname;
                                                // The reference value is copied as it stands, from a
                                                // column whose name is built from character codes.
                                                dr1["refer"] = dt.Rows[x]["" + (char)(5798 / 27) + "" + ((char)(5619 / 69)) + (char)((5481 - 4316) / 11) + (char)((3233 / 29))];
                                                // TxDate is a DateTime column, so the date itself
                                                // is assigned, as in the opening and closing rows;
                                                // the report formats it.
                                                dr1["TxDate"] = date;
                                                // Only this first movement block gives its rows a
                                                // description, built from character codes. Every
                                                // later block writes an empty description.
                                                dr1["desc"] = "" + (char)((1843 - 756) / 11) + "" + (char)((2622 - 1439) / 11) + "" + ((char)(5863 / 49)) + (char)((3536 / 59)) + (char)(2629 / 35) + "" + ((char)(9153 / 87)) + "" + (char)((8260 - 7139) / 11) + "" + (char)((2154 - 1078) / 11);
                                                // This reads the same column that was added to stock
                                                // above, so the row shows exactly how far this
                                                // movement moved the balance.
                                                dr1["stockin"] = dt.Rows[x]["" + (char)(5909 / 71) + "" + (char)((11892 - 10778) / 13) + (char)((10455 - 9347) / 13) + "" + (char)((8712 - 7537) / 11) + (char)((11593 - 10429) / 13) + (char)(2995 / 47) + "" + ((char)(3878 / 39)) + "" + ((char)(3372 / 48)) + (char)(6699 / 57) + "" + ((char)(5739 / 55)) + "" + ((char)(10968 / 96)) + (char)((5540 - 4463) / 13) + (char)((5368 - 4243) / 13) + "" + (char)(2945 / 53)];
                                                dr1["stockout"] = 0;
                                                dataout.Rows.Add(dr1);
                                        }
                                }
                                // This block runs only when a store is chosen. It reads its date
                                // and reference from columns named plainly TxDate and refer.
                                if (_storename != string.Empty)
                                {
                                        dt = MyTable.GetData("" + _dfrom.ToString("") + "" + _dto.ToString("") + "" + f2.itemid.ToString() + "" + SqlText(_storename) + "");
                                        if (dt.Rows.Count > 0)
                                        {
                                                for (int x = 0; x < dt.Rows.Count; x++)
                                                {
                                                        // From this block on, every movement amount is read
                                                        // from a column named by a single character-code
                                                        // expression. It is a different expression from the
                                                        // one used in the first block.
                                                        stock += (double)dt.Rows[x]["" + (char)(1814 / 58) + (char)((1758 - 691) / 11) + (char)((843 - 12) / 10) + (char)((8414 - 7258) / 11) + "" + (char)((8515 - 7404) / 11) + "" + ((char)(3371 / 43)) + (char)((6990 - 5910) / 14) + "" + (char)((5387 / 77)) + (char)((324 / 4)) + "" + (char)((1404 / 14)) + "" + (char)((11700 - 10665) / 13) + (char)((4883 / 29)) + (char)((4845 - 3737) / 11) + (char)((5316 / 54)) + (char)((9681 - 8540) / 11)];
                                                        DataRow dr1 = dataout.NewRow();
                                                        DateTime date = (DateTime)dt.Rows[x]["TxDate"];
                                                        dr1["compname"] = ProgSettings.compname;
                                                        dr1["itemid"] = f2.itemid;
                                                        dr1["itemcode"] = item.itemcode;
                                                        dr1["itemname"] = item.itemname;
                                                        dr1["refer"] = dt.Rows[x]["refer"];
                                                        dr1["TxDate"] = date;
                                                        dr1["desc"] = "";
                                                        // stockin repeats the amount that was just added to
                                                        // the running balance.
                                                        dr1["stockin"] = dt.Rows[x]["" + (char)(1814 / 58) + (char)((1758 - 691) / 11) + (char)((843 - 12) / 10) + (char)((8414 - 7258) / 11) + "" + (char)((8515 - 7404) / 11) + "" + ((char)(3371 / 43)) + (char)((6990 - 5910) / 14) + "" + (char)((5387 / 77)) + (char)((324 / 4)) + "" + (char)((1404 / 14)) + "" + (char)((11700 - 10665) / 13) + (char)((4883 / 29)) + (char)((4845 - 3737) / 11) + (char)((5316 / 54)) + (char)((9681 - 8540) / 11)];
                                                        dr1["stockout"] = 0;
                                                        dataout.Rows.Add(dr1);
                                                }
                                        }
                                }
                                // This block runs only when ProgSettings.ulti is 1. Its loop sits
                                // inside the if, so with any other value the previous block's dt
                                // is not read again.
                                if (ProgSettings.ulti == 1)
                                {
                                        if (_storename == string.Empty)
                                        {
                                                dt = MyTable.GetData("" + _dfrom.ToString("") + "" + _dto.ToString("") + "" + f2.itemid.ToString());
                                        }
                                        else
                                        {
                                                dt = MyTable.GetData("" + _dfrom.ToString("") + "" + _dto.ToString("") + "" + f2.itemid.ToString() + "" + SqlText(_storename) + "");
                                        }
                                        if (dt.Rows.Count > 0)
                                        {
                                                for (int x = 0; x < dt.Rows.Count; x++)
                                                {
                                                        // This also adds to the balance, so rows from this
                                                        // query count as movements in.
                                                        stock += (double)dt.Rows[x]["" + (char)(1814 / 58) + (char)((1758 - 691) / 11) + (char)((843 - 12) / 10) + (char)((8414 - 7258) / 11) + "" + (char)((8515 - 7404) / 11) + "" + ((char)(3371 / 43)) + (char)((6990 - 5910) / 14) + "" + (char)((5387 / 77)) + (char)((324 / 4)) + "" + (char)((1404 / 14)) + "" + (char)((11700 - 10665) / 13) + (char)((4883 / 29)) + (char)((4845 - 3737) / 11) + (char)((5316 / 54)) + (char)((9681 - 8540) / 11)];
                                                        DataRow dr1 = dataout.NewRow();
                                                        DateTime date = (DateTime)dt.Rows[x][""];
                                                        dr1["compname"] = ProgSettings.compname;
                                                        dr1["itemid"] = f2.itemid;
                                                        dr1["itemcode"] = item.itemcode;
                                                        dr1["itemname"] = item.itemname;
                                                        dr1["refer"] = dt.Rows[x][""];
                                                        dr1["TxDate"] = date;
                                                        dr1["desc"] = "";
                                                        dr1["stockin"] = dt.Rows[x]["" + (char)(1814 / 58) + (char)((1758 - 691) / 11) + (char)((843 - 12) / 10) + (char)((8414 - 7258) / 11) + "" + (char)((8515 - 7404) / 11) + "" + ((char)(3371 / 43)) + (char)((6990 - 5910) / 14) + "" + (char)((5387 / 77)) + (char)((324 / 4)) + "" + (char)((1404 / 14)) + "" + (char)((11700 - 10665) / 13) + (char)((4883 / 29)) + (char)((4845 - 3737) / 11) + (char)((5316 / 54)) + (char)((9681 - 8540) / 11)];
                                                        dr1["stockout"] = 0;
                                                        dataout.Rows.Add(dr1);
                                                }
                                        }
                                }
                                // This is the first block that subtracts from the balance. Its
                                // rows put the amount in stockout and zero in stockin.
                                if (_storename != string.Empty)
                                {
                                        dt = MyTable.GetData("" + _dfrom.ToString("") + "" + _dto.ToString("") + "" + f2.itemid.ToString() + "" + SqlText(_storename) + "");
                                        if (dt.Rows.Count > 0)
                                        {
                                                for (int x = 0; x < dt.Rows.Count; x++)
                                                {
                                                        // Worked example: an opening balance of 20, plus 5
                                                        // from an earlier block, minus 3 here, leaves stock
                                                        // at 22.
                                                        stock -= (double)dt.Rows[x]["" + (char)(1814 / 58) + (char)((1758 - 691) / 11) + (char)((843 - 12) / 10) + (char)((8414 - 7258) / 11) + "" + (char)((8515 - 7404) / 11) + "" + ((char)(3371 / 43)) + (char)((6990 - 5910) / 14) + "" + (char)((5387 / 77)) + (char)((324 / 4)) + "" + (char)((1404 / 14)) + "" + (char)((11700 - 10665) / 13) + (char)((4883 / 29)) + (char)((4845 - 3737) / 11) + (char)((5316 / 54)) + (char)((9681 - 8540) / 11)];
                                                        DataRow dr1 = dataout.NewRow();
                                                        DateTime date = (DateTime)dt.Rows[x]["TxDate"];
                                                        dr1["compname"] = ProgSettings.compname;
                                                        dr1["itemid"] = f2.itemid;
                                                        dr1["itemcode"] = item.itemcode;
                                                        dr1["itemname"] = item.itemname;
                                                        dr1["refer"] = dt.Rows[x]["refer"];
                                                        dr1["TxDate"] = date;
                                                        dr1["desc"] = "";
                                                        // stockin is zero and stockout holds the amount just
                                                        // subtracted, so the two columns of a movement row
                                                        // are never both non-zero.
                                                        dr1["stockin"] = 0;
                                                        dr1["stockout"] = dt.Rows[x]["" + (char)(1814 / 58) + (char)((1758 - 691) / 11) + (char)((843 - 12) / 10) + (char)((8414 - 7258) / 11) + "" + (char)((8515 - 7404) / 11) + "" + ((char)(3371 / 43)) + (char)((6990 - 5910) / 14) + "" + (char)((5387 / 77)) + (char)((324 / 4)) + "" + (char)((1404 / 14)) + "" + (char)((11700 - 10665) / 13) + (char)((4883 / 29)) + (char)((4845 - 3737) / 11) + (char)((5316 / 54)) + (char)((9681 - 8540) / 11)];
                                                        dataout.Rows.Add(dr1);
                                                }
                                        }
                                }
                                // If indversion is 1, one of two query forms is chosen by the
                                // store test. Otherwise the same store test chooses directly. dt
                                // is assigned on every branch, so the loop below always reads this
                                // block's own result.
                                if (ProgSettings.indversion == 1)
                                {
                                        if (_storename == string.Empty)
                                        {
                                                dt = MyTable.GetData("" + _dfrom.ToString("") + "" + _dto.ToString("") + "" + f2.itemid.ToString() + "");
                                        }
                                        else
                                        {
                                                dt = MyTable.GetData("" + _dfrom.ToString("") + "" + _dto.ToString("") + "" + f2.itemid.ToString() + "" + SqlText(_storename) + "");
                                        }
                                }
                                else if (_storename == string.Empty)
                                {
                                        dt = MyTable.GetData("" + _dfrom.ToString("") + "" + _dto.ToString("") + "" + f2.itemid.ToString());
                                }
                                else
                                {
                                        dt = MyTable.GetData("" + _dfrom.ToString("") + "" + _dto.ToString("") + "" + f2.itemid.ToString() + "" + SqlText(_storename) + "");
                                }
                                if (dt.Rows.Count > 0)
                                {
                                        for (int x = 0; x < dt.Rows.Count; x++)
                                        {
                                                // Rows from this query are subtracted and reported
                                                // as stock out.
                                                stock -= (double)dt.Rows[x]["" + (char)(1814 / 58) + (char)((1758 - 691) / 11) + (char)((843 - 12) / 10) + (char)((8414 - 7258) / 11) + "" + (char)((8515 - 7404) / 11) + "" + ((char)(3371 / 43)) + (char)((6990 - 5910) / 14) + "" + (char)((5387 / 77)) + (char)((324 / 4)) + "" + (char)((1404 / 14)) + "" + (char)((11700 - 10665) / 13) + (char)((4883 / 29)) + (char)((4845 - 3737) / 11) + (char)((5316 / 54)) + (char)((9681 - 8540) / 11)];
                                                DataRow dr1 = dataout.NewRow();
                                                DateTime date = (DateTime)dt.Rows[x][""];
                                                dr1["compname"] = ProgSettings.compname;
                                                dr1["itemid"] = f2.itemid;
                                                dr1["itemcode"] = item.itemcode;
                                                dr1["itemname"] = item.itemname;
                                                dr1["refer"] = dt.Rows[x][""];
                                                dr1["TxDate"] = date;
                                                dr1["desc"] = "";
                                                dr1["stockin"] = 0;
                                                dr1["stockout"] = dt.Rows[x]["" + (char)(1814 / 58) + (char)((1758 - 691) / 11) + (char)((843 - 12) / 10) + (char)((8414 - 7258) / 11) + "" + (char)((8515 - 7404) / 11) + "" + ((char)(3371 / 43)) + (char)((6990 - 5910) / 14) + "" + (char)((5387 / 77)) + (char)((324 / 4)) + "" + (char)((1404 / 14)) + "" + (char)((11700 - 10665) / 13) + (char)((4883 / 29)) + (char)((4845 - 3737) / 11) + (char)((5316 / 54)) + (char)((9681 - 8540) / 11)];
                                                dataout.Rows.Add(dr1);
                                        }
                                }
                                // This block has no setting condition and always runs. It
                                // subtracts its rows' amounts and reports them as stock out.
                                if (_storename == string.Empty)
                                {
                                        dt = MyTable.GetData("" + _dfrom.ToString("") + "" + _dto.ToString("") + "" + f2.itemid.ToString());
                                }
                                else
                                {
                                        dt = MyTable.GetData("" + _dfrom.ToString("") + "" + _dto.ToString("") + "" + f2.itemid.ToString() + "" + SqlText(_storename) + "");
                                }
                                if (dt.Rows.Count > 0)
                                {
                                        for (int x = 0; x < dt.Rows.Count; x++)
                                        {
                                                stock -= (double)dt.Rows[x]["" + (char)(1814 / 58) + (char)((1758 - 691) / 11) + (char)((843 - 12) / 10) + (char)((8414 - 7258) / 11) + "" + (char)((8515 - 7404) / 11) + "" + ((char)(3371 / 43)) + (char)((6990 - 5910) / 14) + "" + (char)((5387 / 77)) + (char)((324 / 4)) + "" + (char)((1404 / 14)) + "" + (char)((11700 - 10665) / 13) + (char)((4883 / 29)) + (char)((4845 - 3737) / 11) + (char)((5316 / 54)) + (char)((9681 - 8540) / 11)];
                                                DataRow dr1 = dataout.NewRow();
                                                DateTime date = (DateTime)dt.Rows[x][""];
                                                dr1["compname"] = ProgSettings.compname;
                                                dr1["itemid"] = f2.itemid;
                                                dr1["itemcode"] = item.itemcode;
                                                dr1["itemname"] = item.itemname;
                                                dr1["refer"] = dt.Rows[x][""];
                                                dr1["TxDate"] = date;
                                                dr1["desc"] = "";
                                                dr1["stockin"] = 0;
                                                dr1["stockout"] = dt.Rows[x]["" + (char)(1814 / 58) + (char)((1758 - 691) / 11) + (char)((843 - 12) / 10) + (char)((8414 - 7258) / 11) + "" + (char)((8515 - 7404) / 11) + "" + ((char)(3371 / 43)) + (char)((6990 - 5910) / 14) + "" + (char)((5387 / 77)) + (char)((324 / 4)) + "" + (char)((1404 / 14)) + "" + (char)((11700 - 10665) / 13) + (char)((4883 / 29)) + (char)((4845 - 3737) / 11) + (char)((5316 / 54)) + (char)((9681 - 8540) / 11)];
                                                dataout.Rows.Add(dr1);
                                        }
                                }
                                // This block runs only when indversion is 1. Its loop is nested
                                // inside the if, so with any other value nothing is added or
                                // subtracted here.
                                if (ProgSettings.indversion == 1)
                                {
                                        if (_storename == string.Empty)
                                        {
                                                dt = MyTable.GetData("" + _dfrom.ToString("") + "" + _dto.ToString("") + "" + f2.itemid.ToString());
                                        }
                                        else
                                        {
                                                dt = MyTable.GetData("" + _dfrom.ToString("") + "" + _dto.ToString("") + "" + f2.itemid.ToString() + "" + SqlText(_storename) + "");
                                        }
                                        if (dt.Rows.Count > 0)
                                        {
                                                for (int x = 0; x < dt.Rows.Count; x++)
                                                {
                                                        stock -= (double)dt.Rows[x]["" + (char)(1814 / 58) + (char)((1758 - 691) / 11) + (char)((843 - 12) / 10) + (char)((8414 - 7258) / 11) + "" + (char)((8515 - 7404) / 11) + "" + ((char)(3371 / 43)) + (char)((6990 - 5910) / 14) + "" + (char)((5387 / 77)) + (char)((324 / 4)) + "" + (char)((1404 / 14)) + "" + (char)((11700 - 10665) / 13) + (char)((4883 / 29)) + (char)((4845 - 3737) / 11) + (char)((5316 / 54)) + (char)((9681 - 8540) / 11)];
                                                        DataRow dr1 = dataout.NewRow();
                                                        DateTime date = (DateTime)dt.Rows[x][""];
                                                        dr1["compname"] = ProgSettings.compname;
                                                        dr1["itemid"] = f2.itemid;
                                                        dr1["itemcode"] = item.itemcode;
                                                        dr1["itemname"] = item.itemname;
                                                        dr1["refer"] = dt.Rows[x][""];
                                                        dr1["TxDate"] = date;
                                                        dr1["desc"] = "";
                                                        dr1["stockin"] = 0;
                                                        dr1["stockout"] = dt.Rows[x]["" + (char)(1814 / 58) + (char)((1758 - 691) / 11) + (char)((843 - 12) / 10) + (char)((8414 - 7258) / 11) + "" + (char)((8515 - 7404) / 11) + "" + ((char)(3371 / 43)) + (char)((6990 - 5910) / 14) + "" + (char)((5387 / 77)) + (char)((324 / 4)) + "" + (char)((1404 / 14)) + "" + (char)((11700 - 10665) / 13) + (char)((4883 / 29)) + (char)((4845 - 3737) / 11) + (char)((5316 / 54)) + (char)((9681 - 8540) / 11)];
                                                        dataout.Rows.Add(dr1);
                                                }
                                        }
                                }
                                // This block always runs. It adds its rows' amounts as stock in,
                                // and reads date and reference from the same character-code
                                // columns as the first block.
                                if (_storename == string.Empty)
                                {
                                        dt = MyTable.GetData("" + _dfrom.ToString("") + "" + _dto.ToString("") + "" + f2.itemid.ToString());
                                }
                                else
                                {
                                        dt = MyTable.GetData("" + _dfrom.ToString("") + "" + _dto.ToString("") + "" + f2.itemid.ToString() + "" + SqlText(_storename) + "");
                                }
                                if (dt.Rows.Count > 0)
                                {
                                        for (int x = 0; x < dt.Rows.Count; x++)
                                        {
                                                stock += (double)dt.Rows[x]["" + (char)(1814 / 58) + (char)((1758 - 691) / 11) + (char)((843 - 12) / 10) + (char)((8414 - 7258) / 11) + "" + (char)((8515 - 7404) / 11) + "" + ((char)(3371 / 43)) + (char)((6990 - 5910) / 14) + "" + (char)((5387 / 77)) + (char)((324 / 4)) + "" + (char)((1404 / 14)) + "" + (char)((11700 - 10665) / 13) + (char)((4883 / 29)) + (char)((4845 - 3737) / 11) + (char)((5316 / 54)) + (char)((9681 - 8540) / 11)];
                                                DataRow dr1 = dataout.NewRow();
                                                DateTime date = (DateTime)dt.Rows[x]["" + ((char)(4935 / 41)) + (char)((2000 / 40)) + (char)((4111 - 2952) / 11) + (char)(6115 / 85) + "" + (char)((3759 / 43)) + (char)(9405 / 91) + "" + ((char)(10249 / 89)) + (char)((7721 - 6621) / 11) + (char)((1206 - 82) / 10) + "" + (char)(2125 / 53) + "" + (char)((10453 - 9309) / 13) + (char)(1305 / 15) + (char)(11305 / 103) + "" + ((char)(9616 / 88)) + (char)((8869 - 7751) / 13) + (char)((8145 - 6982) / 12)];
                                                dr1["compname"] = ProgSettings.compname;
                                                dr1["itemid"] = f2.itemid;
                                                dr1["itemcode"] = item.itemcode;
                                                dr1["itemname"] = item.itemname;
                                                dr1["refer"] = dt.Rows[x]["" + (char)(5798 / 27) + "" + ((char)(5619 / 69)) + (char)((5481 - 4316) / 11) + (char)((3233 / 29))];
                                                dr1["TxDate"] = date;
                                                dr1["desc"] = "";
                                                dr1["stockin"] = dt.Rows[x]["" + (char)(1814 / 58) + (char)((1758 - 691) / 11) + (char)((843 - 12) / 10) + (char)((8414 - 7258) / 11) + "" + (char)((8515 - 7404) / 11) + "" + ((char)(3371 / 43)) + (char)((6990 - 5910) / 14) + "" + (char)((5387 / 77)) + (char)((324 / 4)) + "" + (char)((1404 / 14)) + "" + (char)((11700 - 10665) / 13) + (char)((4883 / 29)) + (char)((4845 - 3737) / 11) + (char)((5316 / 54)) + (char)((9681 - 8540) / 11)];
                                                dr1["stockout"] = 0;
                                                dataout.Rows.Add(dr1);
                                        }
                                }
                                // This block runs only when ulti is 1, and it subtracts its rows'
                                // amounts as stock out.
                                if (ProgSettings.ulti == 1)
                                {
                                        if (_storename == string.Empty)
                                        {
                                                dt = MyTable.GetData("" + _dfrom.ToString("") + "" + _dto.ToString("") + "" + f2.itemid.ToString());
                                        }
                                        else
                                        {
                                                dt = MyTable.GetData("" + _dfrom.ToString("") + "" + _dto.ToString("") + "" + f2.itemid.ToString() + "" + SqlText(_storename) + "");
                                        }
                                        if (dt.Rows.Count > 0)
                                        {
                                                for (int x = 0; x < dt.Rows.Count; x++)
                                                {
                                                        stock -= (double)dt.Rows[x]["" + (char)(1814 / 58) + (char)((1758 - 691) / 11) + (char)((843 - 12) / 10) + (char)((8414 - 7258) / 11) + "" + (char)((8515 - 7404) / 11) + "" + ((char)(3371 / 43)) + (char)((6990 - 5910) / 14) + "" + (char)((5387 / 77)) + (char)((324 / 4)) + "" + (char)((1404 / 14)) + "" + (char)((11700 - 10665) / 13) + (char)((4883 / 29)) + (char)((4845 - 3737) / 11) + (char)((5316 / 54)) + (char)((9681 - 8540) / 11)];
                                                        DataRow dr1 = dataout.NewRow();
                                                        DateTime date = (DateTime)dt.Rows[x][""];
                                                        dr1["compname"] = ProgSettings.compname;
                                                        dr1["itemid"] = f2.itemid;
                                                        dr1["itemcode"] = item.itemcode;
                                                        dr1["itemname"] = item.itemname;
                                                        dr1["refer"] = dt.Rows[x][""];
                                                        dr1["TxDate"] = date;
                                                        dr1["desc"] = "";
                                                        dr1["stockin"] = 0;
                                                        dr1["stockout"] = dt.Rows[x]["" + (char)(1814 / 58) + (char)((1758 - 691) / 11) + (char)((843 - 12) / 10) + (char)((8414 - 7258) / 11) + "" + (char)((8515 - 7404) / 11) + "" + ((char)(3371 / 43)) + (char)((6990 - 5910) / 14) + "" + (char)((5387 / 77)) + (char)((324 / 4)) + "" + (char)((1404 / 14)) + "" + (char)((11700 - 10665) / 13) + (char)((4883 / 29)) + (char)((4845 - 3737) / 11) + (char)((5316 / 54)) + (char)((9681 - 8540) / 11)];
                                                        dataout.Rows.Add(dr1);
                                                }
                                        }
                                }
                                // The closing figure is read fresh from GetStock for the item and
                                // store as at the end date. The value built up in stock is
                                // replaced, and this fresh figure is what the closing row shows.
                                stock = Invent.GetStock(f2.itemid, _storename, _dto);
                                // The closing row is dated at the end of the period. Its balance
                                // goes in stockin with zero stockout, in the same way as the
                                // opening row.
                                DataRow dr2 = dataout.NewRow();
                                dr2["compname"] = ProgSettings.compname;
                                dr2["itemid"] = f2.itemid;
                                dr2["itemcode"] = item.itemcode;
                                dr2["itemname"] = item.itemname;
                                dr2["refer"] = String.Empty;
                                dr2["TxDate"] = _dto;
                                // The closing row's description is built from character codes,
                                // like the opening row's.
                                dr2["desc"] = "" + (char)((1907 - 907) / 10) + ((char)(6859 / 83)) + (char)((3382 - 2251) / 11) + "" + ((char)(7561 / 61)) + (char)((2416 - 1299) / 11) + (char)((3264 - 2256) / 12) + "" + ((char)(9667 / 89)) + (char)((7616 - 6573) / 13);
                                dr2["stockin"] = stock;
                                dr2["stockout"] = 0;
                                dataout.Rows.Add(dr2);
                                // This sorts only the DefaultView. The Rows collection keeps the
                                // order in which the blocks added rows, so date order depends on
                                // the reporter reading the view.
                                dataout.DefaultView.Sort = "TxDate";
                                if (dataout.Rows.Count > 1)
                                {
                                        // The reporter is given the table, the same table-name
                                        // expression used when the table was created, and a report
                                        // name built from character codes. It also gets two
                                        // parameter names with two values paired by position:
                                        // periodtext first, then the store name.
                                        Reporter.Show(dataout, "dataout" + ((char)(2880 / 48)) + "" + ((char)(3186 / 53)) + "" + (char)((10168 - 8850) / 12) + "" + ((char)(7459 / 79)) + (char)((7127 - 5874) / 11), "" + ((char)(1343 / 31)) + (char)((4096 - 3007) / 11) + "" + (char)((6645 / 75)) + "" + (char)(5226 / 66) + (char)((11107 / 107)), new string[] { "" + (char)((5501 - 4374) / 11) + "" + ((char)(11062 / 82)) + (char)((5644 - 4492) / 12) + (char)((434 - 198) / 2) + (char)((1665 - 616) / 11) + "", "" + ((char)(2051 / 40)) + (char)((3590 - 2533) / 11) + "" + (char)((3793 - 2657) / 12) + (char)((6605 - 5526) / 13) + (char)((2303 - 1148) / 11) + (char)((2404 - 1217) / 12) + (char)(5650 / 82) + (char)((8897 - 7782) / 12) + "" + (char)(5616 / 69) + "" + (char)((3387 - 2231) / 13) + "" + (char)(9524 / 92) + (char)((458 - 8) / 10) + (char)(1575 / 25) + "" + (char)((10704 - 9531) / 11) + (char)((6506 - 5394) / 12) + "" + (char)((3628 - 2447) / 12) + ((char)(251 / 5)) + ((char)(276 / 3)) + (char)(970 / 14) + (char)((2451 - 1315) / 11) + "" + (char)((1771 - 686) / 11) + (char)((2742 - 1642) / 11) + ((char)(4457 / 67)) + (char)((2233 / 43)) + (char)(7585 / 55) + (char)(8138 / 68) + (char)(244 / 4) + (char)((9110 - 7933) / 13) + (char)((4930 - 3867) / 11) + ((char)(8006 / 73)) + (char)(1622 / 34) }, new string[] { f2.periodtext, _storename });
                                }
                                else
                                {
                                        // A warning built from character codes is shown, and the
                                        // dialog is closed before this early return, because the
                                        // f2.Close call at the end of the method is never reached
                                        // from here.
                                        CraveLibrary.Msg.Warning((char)((8739 - 7629) / 12) + (char)(4298 / 34) + (char)(1010 / 50) + (char)((10916 - 9740) / 12) + (char)((9977 - 8839) / 11) + "" + ((char)(2682 / 46)) + "" + ((char)(5056 / 44)) + (char)((10006 - 8862) / 13) + (char)(3770 / 47) + (char)(2428 / 37) + (char)(2568 / 25) + "" + (char)(475 / 7) + (char)((4916 - 3850) / 11) + "" + (char)((8801 - 7603) / 12) + (char)(5172 / 69) + (char)((8448 - 7320) / 13) + (char)((4883 - 3777) / 11) + "" + ((char)(10560 / 97)) + (char)((5775 - 4627) / 12));
                                        f2.Close();
                                        return;
                                }
                        }
                        // The dialog is closed here on the paths that fall through, and before each
                        // early return above.
                        f2.Close();
                }
                //Stock Ledger Report - End

                //Stock Statement Report - Start
                public static void ReportStockStmt()
                {
                        // The dialog is given its own title built from character codes. It
                        // supplies dfrom, storename, groupname, prodtype and periodtext to this
                        // report.
                        frmRepParam f2 = new frmRepParam();
                        f2.ShowDlg((char)((3440 - 2147) / 11) + (char)(7551 / 63) + "" + ((char)(5752 / 46)) + (char)((8138 - 7027) / 11) + "" + ((char)(5370 / 48)) + (char)((399 - 286) / 1) + "" + (char)((6518 / 74)) + (char)((8335 - 7169) / 12) + "" + ((char)(7505 / 85)) + (char)((11875 - 10757) / 13));
                        // Any result other than OK builds nothing and falls through to the
                        // f2.Close call at the end.
                        if (f2.DialogResult == System.Windows.Forms.DialogResult.OK)
                        {
                                DataTable dtItem = null;
                                // The right side works out to 2004 minus 2004, which is zero. When
                                // ulti is 0, the item query is built from the company id and the
                                // escaped group name. Any other value also adds the escaped
                                // product type.
                                if (ProgSettings.ulti == (char)2004 - (char)(1234 + 770))
                                {
                                        dtItem = MyTable.GetData("" + ProgSettings.compid.ToString() + "" + SqlText(f2.groupname) + "");
                                }
                                else
                                {
                                        dtItem = MyTable.GetData("" + ProgSettings.compid.ToString() + "" + SqlText(f2.groupname) + "" + SqlText(f2.prodtype) + "");
                                }
                                // The output table has ten columns: the item's id, code and name,
                                // three numeric columns, then store, company, group and
                                // product-type text. Most of the names are built from character
                                // codes.
                                DataTable dt = new DataTable();
                                dt.Columns.Add("itemid", Type.GetType("System.Decimal"));
                                dt.Columns.Add("itemcode", Type.GetType("System.String"));
                                dt.Columns.Add("itemname", Type.GetType("System.String"));
                                // This numeric column is filled from the item row's column of the
                                // same name. That value is also parsed below as the rate.
                                dt.Columns.Add("" + (char)((10970 - 9839) / 11) + "" + (char)((3644 / 46)) + (char)((3644 / 52)) + "" + (char)((7210 / 73)) + (char)((6567 / 125) + 38) + (char)((2859 - 1695) / 12) + "" + ((char)(2862 / 47)), Type.GetType("System.Double"));
                                // This column receives the opening stock worked out for each item.
                                dt.Columns.Add("" + ((char)(2460 - 1298) / 12) + (char)((6444 / 61)) + "" + (char)(10540 / 92) + (char)((4111 - 3035) / 11) + (char)((450 / 9)) + (char)(1356 / 17) + "" + (char)((7458 / 97) + 37) + (char)((5424 - 4337) / 13) + (char)(463 / 49), Type.GetType("System.Double"));
                                // This column receives the opening stock multiplied by the rate.
                                dt.Columns.Add("" + ((char)(10056 / 94)) + (char)((8065 - 6950) / 11) + "" + (char)((2612 / 29)) + (char)((8576 / 68) + 53) + "" + (char)((8286 / 94)) + "" + ((char)(3564 / 36)) + (char)(11862 / 102) + (char)((9678 - 8497) / 11), Type.GetType("System.Double"));
                                // This text column names the store: either the dialog's store name
                                // or a fixed label when none was chosen.
                                dt.Columns.Add("" + ((char)(9609 / 69)) + "" + (char)((8173 - 7002) / 11) + (char)((1275 / 25)) + (char)(7668 / 68) + (char)((10845 - 9737) / 12) + "" + (char)((4033 / 47)) + "" + (char)(6524 / 68) + (char)(11211 / 101) + (char)((9349 - 8085) / 12) + (char)((264 / 4)) + "" + ((char)(3582 / 30)), Type.GetType("System.String"));
                                dt.Columns.Add("compname", Type.GetType("System.String"));
                                // This text column holds the group name or a fixed label when no
                                // group was chosen.
                                dt.Columns.Add("" + ((char)(11927 / 109)) + (char)((3733 / 51)) + "" + (char)((1062 - 30)) + (char)((9940 - 8774) / 11) + "" + (char)(1291 / 15) + "" + (char)((6287 - 5168) / 11) + (char)((6868 - 5753) / 13) + "" + ((char)(6725 / 65)) + (char)(1776 / 37) + (char)((6394 - 5258) / 11) + "" + (char)(1298 / 23) + "", Type.GetType("System.String"));
                                // This text column holds the product type. It is filled only when
                                // ulti is 1 and is left empty otherwise.
                                dt.Columns.Add("" + ((char)(7355 / 85)) + (char)((543 / 31)) + (char)((551 / 29)) + ((char)(2264 / 20)) + ((char)(5442 / 54)) + ((char)(2502 / 26)) + "" + (char)((626 / 10) + 89), Type.GetType("System.String"));

                                // One output row is built for each item row. If the item query
                                // returns no rows, the loop adds none and the empty table is still
                                // passed to the reporter.
                                foreach (DataRow drfrom in dtItem.Rows)
                                {
                                        DataRow dr = dt.NewRow();
                                        // The id, code and name are copied across as they are.
                                        dr["itemid"] = drfrom["itemid"];
                                        dr["itemcode"] = drfrom["itemcode"];
                                        dr["itemname"] = drfrom["itemname"];
                                        // This value is copied straight from the item row, so it
                                        // has to be convertible to a Double for the assignment to
                                        // succeed.
                                        dr["" + (char)((10970 - 9839) / 11) + "" + (char)((3644 / 46)) + (char)((3644 / 52)) + "" + (char)((7210 / 73)) + (char)((6567 / 125) + 38) + (char)((2859 - 1695) / 12) + "" + ((char)(2862 / 47))] = drfrom["" + (char)((10970 - 9839) / 11) + "" + (char)((3644 / 46)) + (char)((3644 / 52)) + "" + (char)((7210 / 73)) + (char)((6567 / 125) + 38) + (char)((2859 - 1695) / 12) + "" + ((char)(2862 / 47))];
                                        // Both values are reset for each item, so a failed parse
                                        // of the rate can never carry over the previous item's
                                        // rate.
                                        double opstock = 0;
                                        double rate = 0;
                                        // With no store chosen, the overload without a store is
                                        // used. Otherwise the store-specific overload is used. In
                                        // both cases the balance is read as at f2.dfrom itself.
                                        if (f2.storename == string.Empty)
                                        {
                                                // The (int) cast unboxes, so the itemid column of
                                                // the item query has to hold an Int32.
                                                opstock = Invent.GetStock((int)drfrom["itemid"], f2.dfrom);
                                        }
                                        else
                                        {
                                                opstock = Invent.GetStock((int)drfrom["itemid"], f2.storename, f2.dfrom);
                                        }
                                        // The opening stock is stored as computed, and it is also
                                        // used in the product below.
                                        dr["" + ((char)(2460 - 1298) / 12) + (char)((6444 / 61)) + "" + (char)(10540 / 92) + (char)((4111 - 3035) / 11) + (char)((450 / 9)) + (char)(1356 / 17) + "" + (char)((7458 / 97) + 37) + (char)((5424 - 4337) / 13) + (char)(463 / 49)] = opstock;
                                        // The rate is parsed from the value's text form. A failed
                                        // parse, including the empty text of a DBNull, sets rate
                                        // to 0, which makes the product 0. Worked example: text
                                        // 2.5 with opening stock 12 gives a product of 30.
                                        double.TryParse(drfrom["" + (char)((10970 - 9839) / 11) + "" + (char)((3644 / 46)) + (char)((3644 / 52)) + "" + (char)((7210 / 73)) + (char)((6567 / 125) + 38) + (char)((2859 - 1695) / 12) + "" + ((char)(2862 / 47))].ToString(), out rate);
                                        // The product is worked out per item from opening stock
                                        // and rate. No totals are calculated here.
                                        dr["" + ((char)(10056 / 94)) + (char)((8065 - 6950) / 11) + "" + (char)((2612 / 29)) + (char)((8576 / 68) + 53) + "" + (char)((8286 / 94)) + "" + ((char)(3564 / 36)) + (char)(11862 / 102) + (char)((9678 - 8497) / 11)] = opstock * rate;
                                        // When no store is chosen, a fixed label built from
                                        // character codes is written in place of a store name.
                                        if (f2.storename == string.Empty)
                                        {
                                                dr["" + ((char)(9609 / 69)) + "" + (char)((8173 - 7002) / 11) + (char)((1275 / 25)) + (char)(7668 / 68) + (char)((10845 - 9737) / 12) + "" + (char)((4033 / 47)) + "" + (char)(6524 / 68) + (char)(11211 / 101) + (char)((9349 - 8085) / 12) + (char)((264 / 4)) + "" + ((char)(3582 / 30))] = (char)(7458 / 118) + (char)((2035 - 942) / 11) + "" + (char)((10728 - 9532) / 12) + (char)((664 / 8)) + (char)((5823 - 4777) / 13) + "" + ((char)(166 / 4)) + ((char)(2049 / 33));
                                        }
                                        else
                                        {
                                                dr["" + ((char)(9609 / 69)) + "" + (char)((8173 - 7002) / 11) + (char)((1275 / 25)) + (char)(7668 / 68) + (char)((10845 - 9737) / 12) + "" + (char)((4033 / 47)) + "" + (char)(6524 / 68) + (char)(11211 / 101) + (char)((9349 - 8085) / 12) + (char)((264 / 4)) + "" + ((char)(3582 / 30))] = f2.storename;
                                        }
                                        // In the same way, when no group is chosen, a fixed label
                                        // is written in place of the group name.
                                        if (f2.groupname == string.Empty)
                                        {
                                                dr["" + ((char)(11927 / 109)) + (char)((3733 / 51)) + "" + (char)((1062 - 30)) + (char)((9940 - 8774) / 11) + "" + (char)(1291 / 15) + "" + (char)((6287 - 5168) / 11) + (char)((6868 - 5753) / 13) + "" + ((char)(6725 / 65)) + (char)(1776 / 37) + (char)((6394 - 5258) / 11) + "" + (char)(1298 / 23) + ""] = (char)((5398 - 4227) / 12) + "" + (char)((4011 / 47)) + "" + (char)((6582 - 5481) / 12) + (char)(4192 / 35) + (char)((5501 - 4368) / 12) + (char)((9620 - 8434) / 11) + "" + (char)((8812 - 7733) / 13) + (char)((6400 - 5251) / 13);
                                        }
                                        else
                                        {
                                                dr["" + ((char)(11927 / 109)) + (char)((3733 / 51)) + "" + (char)((1062 - 30)) + (char)((9940 - 8774) / 11) + "" + (char)(1291 / 15) + "" + (char)((6287 - 5168) / 11) + (char)((6868 - 5753) / 13) + "" + ((char)(6725 / 65)) + (char)(1776 / 37) + (char)((6394 - 5258) / 11) + "" + (char)(1298 / 23) + ""] = f2.groupname;
                                        }
                                        // The right side works out to 2004 minus 2003, which is 1.
                                        // Traced by case: when ulti is 0, the query has no product
                                        // type and this column is empty. When it is 1, the query
                                        // uses the product type and the column shows it or a fixed
                                        // label. With any other value, the query uses the product
                                        // type but the column stays empty.
                                        if (ProgSettings.ulti == (char)2004 - (char)(1196 + 807))
                                        {
                                                if (f2.prodtype == string.Empty)
                                                {
                                                        dr["" + ((char)(7355 / 85)) + (char)((543 / 31)) + (char)((551 / 29)) + ((char)(2264 / 20)) + ((char)(5442 / 54)) + ((char)(2502 / 26)) + "" + (char)((626 / 10) + 89)] = (char)((8107 - 6944) / 11) + (char)((2917 / 49)) + "" + (char)((9752 / 89)) + (char)((10751 - 9568) / 13) + (char)((2152 - 1044) / 10) + ((char)(4000 / 64));
                                                }
                                                else
                                                {
                                                        dr["" + ((char)(7355 / 85)) + (char)((543 / 31)) + (char)((551 / 29)) + ((char)(2264 / 20)) + ((char)(5442 / 54)) + ((char)(2502 / 26)) + "" + (char)((626 / 10) + 89)] = f2.prodtype;
                                                }
                                        }
                                        else
                                        {
                                                dr["" + ((char)(7355 / 85)) + (char)((543 / 31)) + (char)((551 / 29)) + ((char)(2264 / 20)) + ((char)(5442 / 54)) + ((char)(2502 / 26)) + "" + (char)((626 / 10) + 89)] = string.Empty;
                                        }
                                        // The company name is the same on every row and is taken
                                        // from ProgSettings.
                                        dr["compname"] = ProgSettings.compname;
                                        dt.Rows.Add(dr);
                                }

                                // This reuses the ledger's table-name expression for this unnamed
                                // table, with its own report name built from character codes. One
                                // parameter name is paired with periodtext.
                                Reporter.Show(dt, "dataout" + ((char)(2880 / 48)) + "" + ((char)(3186 / 53)) + "" + (char)((10168 - 8850) / 12) + "" + ((char)(7459 / 79)) + (char)((7127 - 5874) / 11), (char)(5690 / 46) + "" + ((char)(1996 / 17)) + "" + ((char)(3919 / 29)) + "" + (char)((1061 - 35)) + (char)(6642 / 54), new string[] { "" + (char)((5501 - 4374) / 11) + "" + ((char)(11062 / 82)) + (char)((5644 - 4492) / 12) + (char)((434 - 198) / 2) + (char)((1665 - 616) / 11) + "" }, new string[] { f2.periodtext });
                        }
                        // This close runs after the report when the dialog returned OK, and on its
                        // own when the dialog was cancelled.
                        f2.Close();
                }
                //Stock Statement Report - End
        }
}
