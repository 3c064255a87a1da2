/*
 * Builds printable registers, ledgers and cash and bank books from the accounting entries of the
 * current company, ProgSettings.compid. Each public static method follows the same path: it shows
 * a frmRepParam dialog, and only when that closes with OK does it run SQL against entries,
 * stockview or cashview for the chosen dates. It then reshapes or extends the result in a
 * DataTable, warns "No Records" when there is nothing to show, and otherwise passes the table, a
 * data-source name, a report path and named parameters to Reporter.Show. The cash and bank books
 * share one running-balance scheme that starts from an opening row taken on the day before the
 * range.
 */
namespace SelvaZa {
    using System;
    using System.Data;
    using System.Data.OleDb;
    using System.Windows.Forms;
    using SelvaZa.OleDb;
    using BraviTia;

    public partial class Reportmethods {
        /// <summary>
        /// Lists one customer's invoice and debit-note entries for the chosen period. Every row
        /// also carries the period's total invoiced amount and total receipts. When
        /// ProgSettings.otherinvrep is 1, the customer's "other" entries are appended as a second
        /// group with their own totals.
        /// </summary>
        public static void ReportSalesByCust() {
            var criteriaForm = new frmRepParam();
            // The string argument selects the dialog's mode. The code below reads dfrom, dto,
            // custid and periodtext from the form only after an OK result.
            criteriaForm.ShowDlg("Sales");

            if (criteriaForm.DialogResult == DialogResult.OK) {
                DataTable table;
                // With ProgSettings.multicur == 1 the query also selects curid and rate, so the
                // reporter can group or convert by currency. The curID argument passed to
                // Reporter.Show further down is set from the same flag.
                if (ProgSettings.multicur == 1) table = MyTable.GetData("SELECT entryid,entrydate,doctype,docnumber,curid,rate,custid,totalamt FROM entries WHERE doctype IN('inv','dbn') and entrydate>=" + Code.SpecialDates(criteriaForm.dfrom) + " AND entrydate<=" + Code.SpecialDates(criteriaForm.dto) + " AND compid= " + ProgSettings.compid.ToString() + " AND custid=" + criteriaForm.custid + " ORDER BY entrydate, entryid");
                else table = MyTable.GetData("SELECT entryid,entrydate,doctype,docnumber,custid,totalamt FROM entries WHERE doctype IN('inv','dbn') and entrydate>=" + Code.SpecialDates(criteriaForm.dfrom) + " AND entrydate<=" + Code.SpecialDates(criteriaForm.dto) + " AND compid= " + ProgSettings.compid.ToString() + " AND custid=" + criteriaForm.custid + " ORDER BY entrydate, entryid");
                // These three columns exist only in memory. They are filled per row below, because
                // the report expects the totals on each detail row rather than in a separate
                // table.
                table.Columns.Add("accname", Type.GetType("System.String"));
                table.Columns.Add("totalsales", Type.GetType("System.Double"));
                table.Columns.Add("totalreceipts", Type.GetType("System.Double"));

                double totSales = 0;
                double totRec = 0;
                DataRow row = null;
                // Receipts are summed over doctype 'rcpt' for the same customer, company and date
                // range. The two branches differ only in the alias, so either way the value is
                // read by position as row[0].
                if (ProgSettings.multicur == 1) row = MyTable.GetDataRow("select sum(totalamt) as receipts from entries WHERE doctype='rcpt' and entrydate>=" + Code.SpecialDates(criteriaForm.dfrom) + " AND entrydate<=" + Code.SpecialDates(criteriaForm.dto) + " AND compid= " + ProgSettings.compid.ToString() + " AND custid=" + criteriaForm.custid);
                else row = MyTable.GetDataRow("select sum(totalamt) as Receipts from entries WHERE doctype='rcpt' and entrydate>=" + Code.SpecialDates(criteriaForm.dfrom) + " AND entrydate<=" + Code.SpecialDates(criteriaForm.dto) + " AND compid= " + ProgSettings.compid.ToString() + " AND custid=" + criteriaForm.custid);
                if (row != null && row[0] != DBNull.Value) totRec = Convert.ToDouble(row[0]);
                // The sales total counts only 'inv' entries. The 'dbn' rows listed in the table
                // are not part of this sum.
                row = MyTable.GetDataRow("select sum(totalamt) from entries WHERE doctype='inv' and entrydate>=" + Code.SpecialDates(criteriaForm.dfrom) + " AND entrydate<=" + Code.SpecialDates(criteriaForm.dto) + " AND compid= " + ProgSettings.compid.ToString() + " AND custid=" + criteriaForm.custid);
                if (row != null && row[0] != DBNull.Value) totSales = Convert.ToDouble(row[0]);

                if (table.Rows.Count > 0) {
                    // Each row gets the same two totals. For example, with two invoices of 100 and
                    // 50 and receipts of 120, both rows carry totalsales 150 and totalreceipts
                    // 120.
                    foreach (DataRow currRow in table.Rows) {
                        // The label is built from the row's customer id, not from a looked-up
                        // account name.
                        currRow["accname"] = "Account (" + currRow["custid"].ToString();
                        currRow["totalsales"] = totSales;
                        currRow["totalreceipts"] = totRec;
                    }
                }
                if (ProgSettings.otherinvrep == 1) {
                    // This query always selects curid and rate, whatever multicur is. The rows are
                    // later copied into the main table with ImportRow, which matches columns by
                    // name.
                    DataTable otherTable = MyTable.GetData("SELECT entryid,entrydate,doctype,docnumber,curid,rate,custid,totalamt FROM entries WHERE doctype IN('oinv','odbn') and entrydate>=" + Code.SpecialDates(criteriaForm.dfrom) + " AND entrydate<=" + Code.SpecialDates(criteriaForm.dto) + " AND compid= " + ProgSettings.compid.ToString() + " AND custid=" + criteriaForm.custid + " ORDER BY entrydate, entryid");

                    otherTable.Columns.Add("accname", Type.GetType("System.String"));
                    otherTable.Columns.Add("totalsales", Type.GetType("System.Double"));
                    otherTable.Columns.Add("totalreceipts", Type.GetType("System.Double"));

                    // Both totals are reset before the "other" sums. Otherwise a NULL sum would
                    // leave the invoice-and-receipt figures from the first pass on these rows.
                    totSales = 0;
                    row = MyTable.GetDataRow("select sum(totalamt) from entries WHERE doctype='oinv' and entrydate>=" + Code.SpecialDates(criteriaForm.dfrom) + " AND entrydate<=" + Code.SpecialDates(criteriaForm.dto) + " AND compid= " + ProgSettings.compid.ToString() + " AND custid=" + criteriaForm.custid);
                    if (row != null && row[0] != DBNull.Value) totSales = Convert.ToDouble(row[0]);

                    totRec = 0;
                    row = MyTable.GetDataRow("select sum(totalamt) from entries WHERE doctype='orcpt' and entrydate>=" + Code.SpecialDates(criteriaForm.dfrom) + " AND entrydate<=" + Code.SpecialDates(criteriaForm.dto) + " AND compid= " + ProgSettings.compid.ToString() + " AND custid=" + criteriaForm.custid);
                    if (row != null && row[0] != DBNull.Value) totRec = Convert.ToDouble(row[0]);

                    if (otherTable.Rows.Count > 0) {
                        foreach (DataRow currRow in otherTable.Rows) {
                            currRow["accname"] = "Other Account (" + currRow["custid"].ToString();
                            currRow["totalsales"] = totSales;
                            currRow["totalreceipts"] = totRec;
                            // ImportRow copies the row into the main table, so both groups reach
                            // the report as one data source. The "Other Account" label tells them
                            // apart.
                            table.ImportRow(currRow);
                        }
                    }
                }
                // This check runs after the merge, so the warning appears only when neither the
                // regular nor the other entries matched.
                if (table.Rows.Count == 0) { Msg.Warning("No Records"); return; }

                string curID = string.Empty;
                // An empty string is passed in single-currency mode, and "curid" only when that
                // column was actually selected.
                if (ProgSettings.multicur == 1) curID = "curid";

                Reporter.Show(table, "repSalesByCust",
                              "Reports/Sales/CustomerSales",
                              new string[] { "repperiod" },
                              new string[] { criteriaForm.periodtext },
                              curID);
            }
            criteriaForm.Close();
        }

        /// <summary>
        /// Lists stock-issue lines (doctype 'siss') from stockview for the chosen period and
        /// company, ordered by date and entry.
        /// </summary>
        public static void ReportStockIssList() {
            var criteriaForm = new frmRepParam();
            criteriaForm.ShowDlg("Stock");

            if (criteriaForm.DialogResult == DialogResult.OK) {
                // stockview supplies both header fields (docnumber, totalamt) and line fields
                // (itemname, stockqty, unit, price, amount), so each entry can appear once per
                // line.
                DataTable table = MyTable.GetData("SELECT entryid,entrydate,docnumber,totalamt,stockid,itemname,stockqty,unit,price,amount FROM stockview WHERE doctype ='siss' and entrydate>=" + Code.SpecialDates(criteriaForm.dfrom) + " AND entrydate<=" + Code.SpecialDates(criteriaForm.dto) + " AND compid= " + ProgSettings.compid.ToString() + "ORDER BY doctype,entrydate, entryid");

                if (table.Rows.Count == 0) { Msg.Warning("No Records"); return; }

                // The period parameter comes from the combo box text, not from periodtext as in
                // the other reports.
                Reporter.Show(table, "repStockIssList", "Reports/Stock/StockIssue", new string[] { "repperiod" }, new string[] { criteriaForm.cbPeriod.Text });
            }
            criteriaForm.Close();
        }

        /// <summary>
        /// Produces a day-by-day cash book for the company's cash account. It starts with an
        /// OPENING row and then adds one row per grouped cashview entry, each carrying the running
        /// balance.
        /// </summary>
        public static void ReportCashBook() {
            var criteriaForm = new frmRepParam();
            criteriaForm.ShowDlg("Cash");

            if (criteriaForm.DialogResult == DialogResult.OK) {
                // The table is built by hand so that the opening row and the detail rows share one
                // schema. Its name "tblCashBook" is the data-source name passed to Reporter.Show.
                DataTable x = new DataTable("tblCashBook");
                x.Columns.Add("entryid", Type.GetType("System.Int32"));
                x.Columns.Add("docnumber", Type.GetType("System.String"));
                x.Columns.Add("entrydate", Type.GetType("System.DateTime"));
                x.Columns.Add("accname", Type.GetType("System.String"));
                x.Columns.Add("accountid", Type.GetType("System.String"));
                x.Columns.Add("description", Type.GetType("System.String"));
                x.Columns.Add("extra1", Type.GetType("System.DateTime"));
                x.Columns.Add("dramt", Type.GetType("System.Double"));
                x.Columns.Add("cramt", Type.GetType("System.Double"));
                x.Columns.Add("balance", Type.GetType("System.Double"));

                double dramt = 0;
                double cramt = 0;
                double balance = 0;

                var account = new AccountSettings();
                // The cash account id is read from accountsettings for the current company and
                // used both for the opening balance and in every daily query.
                account.Open("SELECT cashac FROM accountsettings WHERE compid=" + ProgSettings.compid.ToString());

                // The balance is taken as at the day before dfrom, so the opening row excludes the
                // first day's entries, which the loop adds itself.
                double open = Account.GetBalance(account.cashac, criteriaForm.dfrom.AddDays(-1));
                // A positive opening goes in the debit column and anything else in the credit
                // column as a positive amount. For example, -300 gives cramt 300 and balance -300,
                // and 0 gives both columns 0.
                if (open > 0) dramt = open; else cramt = -open;

                balance += dramt;
                balance -= cramt;

                DataRow r = x.NewRow();
                r["entryid"] = 0;
                r["docnumber"] = string.Empty;
                r["entrydate"] = DBNull.Value;
                r["accname"] = "OPENING";
                r["accountid"] = string.Empty;
                r["description"] = string.Empty;
                r["extra1"] = DBNull.Value;
                r["dramt"] = dramt;
                r["cramt"] = cramt;
                r["balance"] = balance;
                x.Rows.Add(r);

                string query;
                OleDbDataReader rd;
                // One query is run per calendar day from dfrom to dto inclusive. If dfrom is after
                // dto the loop body never runs and only the opening row is shown.
                for (DateTime currDTime = criteriaForm.dfrom; currDTime <= criteriaForm.dto; currDTime = currDTime.AddDays(1)) {
                    // Contra entries ('cfr', 'cto') and rows with extra1 'False' are excluded or
                    // kept by the filter. Amounts are summed per entry, so several cashview lines
                    // of one document become one row.
                    query = "SELECT entryid, docnumber, accname, accountid, description, SUM(dramt) AS dramt, SUM(cramt) AS cramt FROM cashview WHERE doctype NOT IN('cfr','cto') AND compid = " + ProgSettings.compid.ToString() + " AND extra1='False' AND entrydate >= " + Code.SpecialDates(currDTime) + " AND entrydate <= " + Code.SpecialDates(currDTime) + " AND accountid = " + account.cashac.ToString() + " GROUP BY entryid, entrydate, docnumber, accname, accountid, description ORDER BY entrydate DESC";
                    using (rd = MyTable.GetDataReader(query)) {
                        while (rd.Read()) {
                            r = x.NewRow();
                            r["entryid"] = rd["entryid"];
                            r["docnumber"] = rd["docnumber"];
                            // The row's date is the loop day, not a value from the reader. This is
                            // safe because the query matches only that day.
                            r["entrydate"] = currDTime;
                            r["accname"] = rd["accname"];
                            r["accountid"] = rd["accountid"];
                            r["description"] = rd["description"];
                            r["extra1"] = DBNull.Value;
                            dramt = rd["dramt"] != DBNull.Value ? Convert.ToDouble(rd["dramt"]) : 0;
                            cramt = rd["cramt"] != DBNull.Value ? Convert.ToDouble(rd["cramt"]) : 0;
                            // The view's credit raises the balance and its debit lowers it. For
                            // example, from 500, a row with cramt 200 and dramt 0 gives 700.
                            balance += cramt;
                            balance -= dramt;
                            // The columns are written crossed, so the view's credit shows in the
                            // book's debit column, and the balance above follows the same side.
                            r["dramt"] = cramt;
                            r["cramt"] = dramt;
                            r["balance"] = balance;
                            x.Rows.Add(r);
                        }
                    }
                }

                if (x.Rows.Count == 0) { Msg.Warning("No Records"); return; }

                // repheader carries the company name from ProgSettings.compname.
                Reporter.Show(x, "tblCashBook", "Reports/Accounts/CashBook", new string[] { "repperiod", "repheader" }, new string[] { criteriaForm.periodtext, ProgSettings.compname.ToString() });
            }
        }

        /// <summary>
        /// Same running-balance book as ReportCashBook, but for an account picked in the dialog.
        /// Every row, opening included, is tagged with that account's name in substitle.
        /// </summary>
        public static void ReportBankBook() {
            var criteriaForm = new frmRepParam();
            // Showing the bank-account panel is what lets the user fill criteriaForm.accid, which
            // the rest of the method relies on.
            criteriaForm.pnlbankaccount.Visible = true;
            criteriaForm.ShowDlg("Cash");

            if (criteriaForm.DialogResult == DialogResult.OK) {
                DataTable x = new DataTable("tblCashBook");
                x.Columns.Add("entryid", Type.GetType("System.Int32"));
                x.Columns.Add("docnumber", Type.GetType("System.String"));
                x.Columns.Add("entrydate", Type.GetType("System.DateTime"));
                x.Columns.Add("accname", Type.GetType("System.String"));
                x.Columns.Add("accountid", Type.GetType("System.String"));
                x.Columns.Add("description", Type.GetType("System.String"));
                x.Columns.Add("extra1", Type.GetType("System.DateTime"));
                x.Columns.Add("dramt", Type.GetType("System.Double"));
                x.Columns.Add("cramt", Type.GetType("System.Double"));
                x.Columns.Add("balance", Type.GetType("System.Double"));
                x.Columns.Add("substitle", Type.GetType("System.String"));

                double dramt = 0;
                double cramt = 0;
                double balance = 0;

                var account = new Account();
                // The account is opened only to read its name for the substitle column. The
                // balance and the queries use criteriaForm.accid directly.
                account.Open(criteriaForm.accid);

                string acname = account.accname;

                // Opening balance as at the day before the range, split into debit or credit as in
                // ReportCashBook.
                double open = Account.GetBalance(criteriaForm.accid, criteriaForm.dfrom.AddDays(-1));
                if (open > 0) dramt = open; else cramt = -open;

                balance += dramt;
                balance -= cramt;

                DataRow r = x.NewRow();
                r["entryid"] = 0;
                r["docnumber"] = string.Empty;
                r["entrydate"] = DBNull.Value;
                r["accname"] = "OPENING";
                r["accountid"] = string.Empty;
                r["description"] = string.Empty;
                r["extra1"] = DBNull.Value;
                r["dramt"] = dramt;
                r["cramt"] = cramt;
                r["balance"] = balance;
                r["substitle"] = acname;
                x.Rows.Add(r);
                string query;
                OleDbDataReader rd;
                // One query per day of the range, filtered to the chosen account instead of the
                // cash account.
                for (DateTime currDTime = criteriaForm.dfrom; currDTime <= criteriaForm.dto; currDTime = currDTime.AddDays(1)) {
                    query = "SELECT entryid, docnumber, accname, accountid, description, SUM(dramt) AS dramt, SUM(cramt) AS cramt FROM cashview WHERE doctype NOT IN('cfr','cto') AND compid = " + ProgSettings.compid.ToString() + " AND extra1='False' AND entrydate >= " + Code.SpecialDates(currDTime) + " AND entrydate <= " + Code.SpecialDates(currDTime) + " AND accountid = " + criteriaForm.accid.ToString() + " GROUP BY entryid, entrydate, docnumber, accname, accountid, description ORDER BY entrydate DESC";
                    using (rd = MyTable.GetDataReader(query)) {
                        while (rd.Read()) {
                            r = x.NewRow();
                            r["entryid"] = rd["entryid"];
                            r["docnumber"] = rd["docnumber"];
                            r["entrydate"] = currDTime;
                            r["accname"] = rd["accname"];
                            r["accountid"] = rd["accountid"];
                            r["description"] = rd["description"];
                            r["extra1"] = DBNull.Value;

                            dramt = rd["dramt"] != DBNull.Value ? Convert.ToDouble(rd["dramt"]) : 0;
                            cramt = rd["cramt"] != DBNull.Value ? Convert.ToDouble(rd["cramt"]) : 0;

                            // As in the cash book, the view's credit adds to the balance and its
                            // debit subtracts, and the two amounts are placed in crossed columns.
                            balance += cramt;
                            balance -= dramt;

                            r["dramt"] = cramt;
                            r["cramt"] = dramt;
                            r["balance"] = balance;
                            r["substitle"] = acname;
                            x.Rows.Add(r);
                        }
                    }
                }
                if (x.Rows.Count == 0) { Msg.Warning("No Records"); return; }

                // The data-source name stays "tblCashBook", so the bank ledger report is bound to
                // the same schema as the cash book plus substitle.
                Reporter.Show(x, "tblCashBook",
                              "Reports/Accounts/BankLedger",
                              new string[] { "repperiod", "repheader" },
                              new string[] { criteriaForm.periodtext, ProgSettings.compname.ToString() });
            }
        }

        /// <summary>
        /// Lists purchase invoices, purchase debit notes and purchase credit notes ('pinv', 'pdbn',
        /// 'pcrn') in the period. Each entry shows the vendor name looked up through a subquery.
        /// </summary>
        public static void ReportPurchreg() {
            var criteriaForm = new frmRepParam();
            criteriaForm.ShowDlg("Cash");
            var x = new DataTable("tblCashBook");
            if (criteriaForm.DialogResult == DialogResult.OK) {
                // The query result replaces the empty table created above. ann1 is a constant 0
                // column that fills a field the report layout expects.
                x = MyTable.GetData("SELECT entryid, entrydate, doctype, docnumber, (SELECT vendorname FROM vendor WHERE vendor.vendorid = entries.vendorid) AS accname, 0 AS ann1, totalamt FROM entries WHERE doctype IN('pinv','pdbn','pcrn') and entrydate>=" + Code.SpecialDates(criteriaForm.dfrom) + " AND entrydate<=" + Code.SpecialDates(criteriaForm.dto) + " AND compid= " + ProgSettings.compid.ToString());
                if (x.Rows.Count == 0) { Msg.Warning("No Records"); return; }

                Reporter.Show(x, "tblCashBook",
                              "Reports/Purchases/PurchaseRegister",
                              new string[] { "repperiod", "repheader" },
                              new string[] { criteriaForm.periodtext, ProgSettings.compname.ToString() });
            }
        }

        /// <summary>
        /// Lists every entry in cashview for the period as one row, with its total movement and its
        /// debit total.
        /// </summary>
        public static void ReportJournalReg() {
            var criteriaForm = new frmRepParam();
            criteriaForm.ShowDlg("Cash");

            var x = new DataTable("tblCashBook");
            if (criteriaForm.DialogResult == DialogResult.OK) {
                // Grouping by entry collapses its lines. ann1 is the sum of both sides, so an
                // entry with debit 100 and credit 100 shows ann1 200 and dramt 100. The accname
                // column is a single space.
                DataTable tempDT = MyTable.GetData("SELECT entryid, entrydate, doctype, docnumber, ' ' AS accname, SUM(dramt+cramt) AS ann1, SUM(dramt) AS dramt FROM cashview WHERE entrydate >= " + Code.SpecialDates(criteriaForm.dfrom) + " AND entrydate <= " + Code.SpecialDates(criteriaForm.dto) + " AND compid = " + ProgSettings.compid.ToString() + " GROUP BY entryid, entrydate, doctype, docnumber");

                // The rows and columns are copied into arrays so that MyTable.ToDataTable can
                // build a table named "tblCashBook", the name the report binds to.
                DataRow[] rows = new DataRow[tempDT.Rows.Count];
                tempDT.Rows.CopyTo(rows, 0);

                DataColumn[] cols = new DataColumn[tempDT.Columns.Count];
                tempDT.Columns.CopyTo(cols, 0);

                x = MyTable.ToDataTable(rows, cols, "tblCashBook");

                // The emptiness test reads the query result, not the converted table.
                if (tempDT.Rows.Count == 0) { Msg.Warning("No Records"); return; }

                Reporter.Show(x, "tblCashBook",
                              "Reports/Accounts/JournalRegister",
                              new string[] { "repperiod", "repheader" },
                              new string[] { criteriaForm.periodtext, ProgSettings.compname.ToString() });
            }
        }

        /// <summary>
        /// Lists purchase debit notes ('pdbn') in the period with vendor names, using the same
        /// copy-and-rename steps as ReportJournalReg.
        /// </summary>
        public static void ReportDNoteReg() {
            var criteriaForm = new frmRepParam();
            criteriaForm.ShowDlg("Cash");
            var x = new DataTable("tblCashBook");
            if (criteriaForm.DialogResult == DialogResult.OK) {
                DataTable tempDT = MyTable.GetData("SELECT entryid, entrydate, docnumber, (SELECT vendorname FROM  vendor WHERE vendor.vendorid = entries.vendorid) AS accname, 0 AS ann1, totalamt FROM entries WHERE doctype IN('pdbn') and entrydate>=" + Code.SpecialDates(criteriaForm.dfrom) + " AND entrydate<=" + Code.SpecialDates(criteriaForm.dto) + " AND compid= " + ProgSettings.compid.ToString());

                DataRow[] rows = new DataRow[tempDT.Rows.Count];
                tempDT.Rows.CopyTo(rows, 0);

                DataColumn[] cols = new DataColumn[tempDT.Columns.Count];
                tempDT.Columns.CopyTo(cols, 0);

                x = MyTable.ToDataTable(rows, cols, "tblCashBook");

                if (tempDT.Rows.Count == 0) { Msg.Warning("No Records"); return; }

                Reporter.Show(x, "tblCashBook",
                              "Reports/Purchases/DebitNoteRegister",
                              new string[] { "repperiod", "repheader" },
                              new string[] { criteriaForm.periodtext, ProgSettings.compname.ToString() });
            }
        }

        /// <summary>
        /// Lists purchase credit notes ('pcrn') in the period with vendor names. It matches
        /// ReportDNoteReg except for the document type and report path.
        /// </summary>
        public static void ReportCNoteReg() {
            var criteriaForm = new frmRepParam();
            criteriaForm.ShowDlg("Cash");
            var x = new DataTable("tblCashBook");
            if (criteriaForm.DialogResult == DialogResult.OK) {
                DataTable tempDT = MyTable.GetData("SELECT entryid, entrydate, docnumber, (SELECT vendorname FROM  vendor WHERE vendor.vendorid = entries.vendorid) AS accname, 0 AS ann1, totalamt FROM entries WHERE doctype IN('pcrn') and entrydate>=" + Code.SpecialDates(criteriaForm.dfrom) + " AND entrydate<=" + Code.SpecialDates(criteriaForm.dto) + " AND compid= " + ProgSettings.compid.ToString());

                DataRow[] rows = new DataRow[tempDT.Rows.Count];
                tempDT.Rows.CopyTo(rows, 0);

                DataColumn[] cols = new DataColumn[tempDT.Columns.Count];
                tempDT.Columns.CopyTo(cols, 0);

                x = MyTable.ToDataTable(rows, cols, "tblCashBook");

                if (tempDT.Rows.Count == 0) { Msg.Warning("No Records"); return; }

                Reporter.Show(x, "tblCashBook",
                              "Reports/Purchases/CreditNoteRegister",
                              new string[] { "repperiod", "repheader" },
                              new string[] { criteriaForm.periodtext, ProgSettings.compname.ToString() });
            }
        }

        /// <summary>
        /// Builds a customer ledger for one customer: invoices and other invoices as debits,
        /// invoice returns as credits, and a closing row holding the customer's balance at dto.
        /// </summary>
        public static void ReportDeptorLedger() {
            var criteriaForm = new frmRepParam();
            // The customer panel must be visible so that criteriaForm.custid can be filled. Every
            // query below filters on it.
            criteriaForm.pnlcustname.Visible = true;
            criteriaForm.ShowDlg("Debtors");

            DataTable x = new DataTable("tblOutstandings");
            if (criteriaForm.DialogResult == DialogResult.OK) {
                // Each query returns the same column list, so the three results can be merged.
                // '||' is SQL string concatenation and builds a description such as "Invoice ("
                // followed by the document number.
                DataTable tempInvoice = MyTable.GetData("select 0 as trntid,'' as docnumber,entrydate as transdate,totalamt as debit,0 as credit,'Invoice (' || docnumber || ')' as tr_description, 0 as DAYS,'' as curID,custid AS vendorid,0 as tr_type from entries  where doctype='inv' and entrydate>=" + Code.SpecialDates(criteriaForm.dfrom) + " AND entrydate<=" + Code.SpecialDates(criteriaForm.dto) + " and custid=" + criteriaForm.custid + " and compid=" + ProgSettings.compid.ToString() + " group by entryid,docnumber,entrydate,totalamt,custid order by entrydate");

                // Debit notes go into the credit column, so they reduce the customer's side of the
                // ledger.
                DataTable tempInvoiceRet = MyTable.GetData("select 0 as trntid,'' as docnumber,entrydate as transdate,0 as debit,totalamt as credit,'Invoice Return (' || docnumber || ')' as tr_description, 0 as DAYS,'' as curID,custid AS vendorid,0 as tr_type from entries  where doctype='dbn' and entrydate>=" + Code.SpecialDates(criteriaForm.dfrom) + " AND entrydate<=" + Code.SpecialDates(criteriaForm.dto) + " and custid=" + criteriaForm.custid + " and compid=" + ProgSettings.compid.ToString() + " group by entryid,docnumber,entrydate,totalamt,custid order by entrydate");
                DataTable tempOInvoice = MyTable.GetData("select 0 as trntid,'' as docnumber,entrydate as transdate,totalamt as debit,0 as credit,'Other Invoice (' || docnumber || ')' as tr_description, 0 as DAYS,'' as curID,custid AS vendorid,0 as tr_type from entries  where doctype='oinv' and entrydate>=" + Code.SpecialDates(criteriaForm.dfrom) + " AND entrydate<=" + Code.SpecialDates(criteriaForm.dto) + " and custid=" + criteriaForm.custid + " and compid=" + ProgSettings.compid.ToString() + " group by entryid,docnumber,entrydate,totalamt,custid order by entrydate");

                DataRow[] rows = new DataRow[tempInvoice.Rows.Count];
                tempInvoice.Rows.CopyTo(rows, 0);

                DataColumn[] cols = new DataColumn[tempInvoice.Columns.Count];
                tempInvoice.Columns.CopyTo(cols, 0);

                x = MyTable.ToDataTable(rows, cols, "tblOutstandings");
                // The merge adds the rows of the other two tables to x, because their columns
                // match by name.
                x.Merge(tempInvoiceRet);
                x.Merge(tempOInvoice);

                double balance = 0;
                // The balance is returned through the ref argument and starts at 0 here. The row
                // below then shows it on the debit side dated dto.
                Customer.GetBalance(criteriaForm.custid, criteriaForm.dto, ref balance);

                // Columns not set here, such as trntid, DAYS and tr_type, keep whatever NewRow
                // gives them.
                DataRow r = x.NewRow();
                r["docnumber"] = string.Empty;
                r["transdate"] = criteriaForm.dto;
                r["tr_description"] = "BALANCE TILL DATE";
                r["debit"] = balance;
                r["credit"] = 0;
                r["vendorid"] = string.Empty;
                r["curid"] = string.Empty;
                x.Rows.Add(r);


                if (x.Rows.Count == 0) { Msg.Warning("No Records"); return; }

                // The data source is "repOutsLedger", while the table itself is named
                // "tblOutstandings".
                Reporter.Show(x, "repOutsLedger",
                              "Reports/Sales/CustomerLedger",
                              new string[] { "repperiod", "repheader" },
                              new string[] { criteriaForm.periodtext, ProgSettings.compname.ToString() });
            }
        }
    }
}
