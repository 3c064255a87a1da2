/*
 * Builds the data for several stock and purchasing reports and passes each table to Reporter.Show
 * along with a report template and a form name. Most of the methods first show a frmRepParam
 * dialog and read their filters from it: dates, group, category, store and supplier. The stock
 * statement starts each product from its stock on the day before the period. It adds the inbound
 * quantities from the movement tables, subtracts the outbound ones and prices the closing quantity
 * at the unit price. The other reports list products below their minimum stock, purchase-order
 * lines not yet fully received, and suppliers. All of them share ProgSettings for the company id,
 * the company name and the ulti and indversion switches that change which filters and tables
 * apply.
 */
using System;
using System.Windows.Forms;
using SelvaZa.OleDb;
using BraviTia;
using System.Data;
using FastReport;

namespace SelvaZa
{
    public partial class Reportmethods
    {
        #region Stock Valuation

        /// <summary>
        /// Builds one row per matching product with its Opening, QtyIn, QtyOut, Closing and Value,
        /// then shows it with the StockStatement.frx template. Closing is opening plus every
        /// inbound sum minus every outbound sum. For example, take opening 10, SRec 5, Issue 3,
        /// positive StkAdj 2, negative StkAdj -1, GRec 4 and no store. That gives QtyIn 11, QtyOut
        /// 4 and Closing 17, and with UPrice 2.5 the Value is 42.5.
        /// </summary>
        public static void ReportStockStmtInd()
        {
            // The dialog's filter fields are read only when its DialogResult is OK. The dialog is
            // closed at the end of the method on both paths.
            frmRepParam rpForm = new frmRepParam();
            rpForm.ShowDlg("Stock Statement Valuation Report");

            if (rpForm.DialogResult == DialogResult.OK)
            {
                DataTable grpProds = null;

                // When ulti is 0, products are filtered by group only. Otherwise they must also
                // match the chosen category; an empty category (all types) adds no filter.
                if (ProgSettings.ulti == 0)
                {
                    // An empty group name (all groups) adds no group filter. Single quotes in the
                    // group name are doubled so the name stays inside the SQL string literal.
                    grpProds = MyTable.GetData("SELECT Prodid, Item, Bin, UPrice FROM Product WHERE CompId = "
                        + ProgSettings.compid.ToString() + (rpForm.groupname == string.Empty ? "" : " AND Pgroup = '" + rpForm.groupname.Replace("'", "''") + "'")
                        + " ORDER BY Item");
                }
                else
                {
                    grpProds = MyTable.GetData("SELECT Prodid, Item, Bin, UPrice FROM Product WHERE CompId = "
                        + ProgSettings.compid.ToString() + (rpForm.groupname == string.Empty ? "" : " AND Pgroup = '" + rpForm.groupname.Replace("'", "''") + "'")
                        + (rpForm.prodtype == string.Empty ? "" : " AND Category = '" + rpForm.prodtype.Replace("'", "''") + "'") + " ORDER BY Item");
                }

                // The result table is built column by column and filled below for every product
                // row. The whole table goes to Reporter.Show, so each column added here must also
                // be set on every row.
                DataTable data = new DataTable();

                data.Columns.Add("Prodid", Type.GetType("System.Int32"));
                data.Columns.Add("Item", Type.GetType("System.String"));
                data.Columns.Add("Bin", Type.GetType("System.String"));
                data.Columns.Add("UPrice", Type.GetType("System.Double"));
                data.Columns.Add("Opening", Type.GetType("System.Double"));
                data.Columns.Add("QtyIn", Type.GetType("System.Double"));
                data.Columns.Add("QtyOut", Type.GetType("System.Double"));
                data.Columns.Add("Closing", Type.GetType("System.Double"));
                data.Columns.Add("Value", Type.GetType("System.Double"));
                data.Columns.Add("Store", Type.GetType("System.String"));
                data.Columns.Add("Coname", Type.GetType("System.String"));
                data.Columns.Add("Productgroup", Type.GetType("System.String"));
                data.Columns.Add("Category", Type.GetType("System.String"));

                // Every product returned by the group and category query gets a row, even when it
                // had no movement in the period. In that case its opening balance is carried
                // straight to Closing.
                foreach (DataRow dr in grpProds.Rows)
                {
                    DataRow drI = data.NewRow();

                    drI["Prodid"] = dr["Prodid"];
                    drI["Item"] = dr["Item"];
                    drI["Bin"] = dr["Bin"];
                    drI["UPrice"] = dr["UPrice"];

                    // cl starts at zero and collects the opening balance plus inbound minus
                    // outbound quantities. qin and qout only ever grow, because every outbound
                    // amount is added to qout as a positive number. val holds the unit price used
                    // for Value.
                    double op = 0;
                    double qin = 0;
                    double qout = 0;
                    double cl = 0;
                    double val = 0;

                    // Opening Balance
                    if (rpForm.storename == string.Empty)
                    {
                        // Stock is taken as of the day before dfrom. Movements dated on dfrom
                        // itself fall inside the BETWEEN range below, so they are counted once, as
                        // period movement rather than as opening stock. Without a store this
                        // overload is used; with a store the store-specific overload is used
                        // instead.
                        op = Invent.GetStock((int)dr["Prodid"], rpForm.dfrom.AddDays(-1));
                        cl += op;
                    }
                    else
                    {
                        op = Invent.GetStock((int)dr["Prodid"], rpForm.storename, rpForm.dfrom.AddDays(-1));
                        cl += op;
                    }
                    drI["Opening"] = op;

                    // UPrice is parsed through its string form. A null price becomes an empty
                    // string, TryParse fails and val stays 0, so that product's Value is 0
                    // whatever its closing quantity.
                    double.TryParse(dr["UPrice"].ToString(), out val);

                    string addFilt = string.Empty;

                    if (rpForm.storename == string.Empty)
                    {
                        // The # marks delimit date literals in the Access SQL syntax. BETWEEN
                        // includes both end dates. The store-specific variant adds a Store
                        // condition with single quotes doubled.
                        addFilt = "SELECT SUM([Qty]) FROM SRec WHERE XDate BETWEEN #" + rpForm.dfrom.ToString("dd MMM yyyy") + "# AND #"
                            + rpForm.dto.ToString("dd MMM yyyy") + "# AND Prodid = " + dr["Prodid"].ToString();
                    }
                    else
                    {
                        addFilt = "SELECT SUM([Qty]) FROM SRec WHERE XDate BETWEEN #" + rpForm.dfrom.ToString("dd MMM yyyy") + "# AND #"
                            + rpForm.dto.ToString("dd MMM yyyy") + "# AND Prodid = " + dr["Prodid"].ToString()
                            + " AND Store = '" + rpForm.storename.Replace("'", "''") + "'";
                    }

                    // Quantity In From SREC
                    IDataReader recs = MyTable.GetDataReader(addFilt);
                    // SUM adds up every matching row. With none it returns null, which TryParse
                    // reads as 0, so this movement adds nothing and the totals stay as they were.
                    if (recs.Read())
                    {
                        double qrec = 0d;
                        double.TryParse(recs[0].ToString(), out qrec);
                        qin += qrec;
                        cl += qrec;
                    }
                    recs.Close();

                    // Transfers count only when a single store is chosen. Each STrans row has one
                    // Qty, so with all stores the sums into and out of stores would be equal and
                    // cancel. For one store, transfers into it (TStore) are counted here as
                    // inbound, and transfers out of it (FStore) are counted further down as
                    // outbound.
                    if (rpForm.storename != string.Empty)
                    {
                        addFilt = "SELECT SUM([Qty]) FROM STrans WHERE XDate BETWEEN #" + rpForm.dfrom.ToString("dd MMM yyyy") + "# AND #"
                            + rpForm.dto.ToString("dd MMM yyyy") + "# AND Prodid = " + dr["Prodid"].ToString()
                            + " AND TStore = '" + rpForm.storename.Replace("'", "''") + "' AND CompId = " + ProgSettings.compid.ToString();

                        // Quantity In From STrans
                        recs = MyTable.GetDataReader(addFilt);
                        if (recs.Read())
                        {
                            double qtn = 0d;
                            double.TryParse(recs[0].ToString(), out qtn);
                            qin += qtn;
                            cl += qtn;
                        }
                        recs.Close();
                    }

                    // When indversion is 1, Issue rows whose Status is 'Rejected' are left out of
                    // the outbound total. Otherwise addFilt2 stays empty and the Issue query is
                    // unchanged. The surrounding spaces keep the appended condition apart from the
                    // preceding SQL.
                    string addFilt2 = string.Empty;
                    if (ProgSettings.indversion == 1)
                    {
                        addFilt2 = " AND Status <> 'Rejected' ";
                    }

                    if (rpForm.storename == string.Empty)
                    {
                        addFilt = "SELECT SUM([Qty]) FROM Issue WHERE XDate BETWEEN #" + rpForm.dfrom.ToString("dd MMM yyyy") + "# AND #"
                            + rpForm.dto.ToString("dd MMM yyyy") + "# AND Prodid = " + dr["Prodid"].ToString() + addFilt2;
                    }
                    else
                    {
                        addFilt = "SELECT SUM([Qty]) FROM Issue WHERE XDate BETWEEN #" + rpForm.dfrom.ToString("dd MMM yyyy") + "# AND #"
                            + rpForm.dto.ToString("dd MMM yyyy") + "# AND Prodid = " + dr["Prodid"].ToString()
                            + " AND Store = '" + rpForm.storename.Replace("'", "''") + "'"+addFilt2;
                    }

                    // Quantity Out From Issue
                    recs = MyTable.GetDataReader(addFilt);
                    if (recs.Read())
                    {
                        double qiss = 0d;
                        double.TryParse(recs[0].ToString(), out qiss);
                        qout += qiss;
                        cl -= qiss;
                    }
                    recs.Close();

                    if (rpForm.storename == string.Empty)
                    {
                        addFilt = "SELECT SUM([Qty]) FROM SRet WHERE XDate BETWEEN #" + rpForm.dfrom.ToString("dd MMM yyyy") + "# AND #"
                            + rpForm.dto.ToString("dd MMM yyyy") + "# AND Prodid = " + dr["Prodid"].ToString();
                    }
                    else
                    {
                        addFilt = "SELECT SUM([Qty]) FROM SRet WHERE XDate BETWEEN #" + rpForm.dfrom.ToString("dd MMM yyyy") + "# AND #"
                            + rpForm.dto.ToString("dd MMM yyyy") + "# AND Prodid = " + dr["Prodid"].ToString()
                            + " AND Store = '" + rpForm.storename.Replace("'", "''") + "'";
                    }

                    // Quantity Out From SRET
                    recs = MyTable.GetDataReader(addFilt);
                    if (recs.Read())
                    {
                        double qsret = 0d;
                        double.TryParse(recs[0].ToString(), out qsret);
                        qout += qsret;
                        cl -= qsret;
                    }
                    recs.Close();

                    // This is the outbound half of the transfer pair, run only for a chosen store.
                    // A transfer from store A to store B therefore lowers A's closing balance and
                    // raises B's by the same Qty.
                    if (rpForm.storename != string.Empty)
                    {
                        addFilt = "SELECT SUM([Qty]) FROM STrans WHERE XDate BETWEEN #" + rpForm.dfrom.ToString("dd MMM yyyy") + "# AND #"
                            + rpForm.dto.ToString("dd MMM yyyy") + "# AND Prodid = " + dr["Prodid"].ToString()
                            + " AND FStore = '" + rpForm.storename.Replace("'", "''") + "' AND CompId = " + ProgSettings.compid.ToString();

                        // Quantity Out From STrans
                        recs = MyTable.GetDataReader(addFilt);
                        if (recs.Read())
                        {
                            double stqt = 0d;
                            double.TryParse(recs[0].ToString(), out stqt);
                            qout += stqt;
                            cl -= stqt;
                        }
                        recs.Close();
                    }

                    // INDIssue is a further outbound source that is queried only when indversion
                    // is 1. Unlike the Issue, SRec and SRet queries, both of its variants also
                    // restrict by CompId.
                    if (ProgSettings.indversion == 1)
                    {
                        if (rpForm.storename == string.Empty)
                        {
                            addFilt = "SELECT SUM([Qty]) FROM INDIssue WHERE XDate BETWEEN #" + rpForm.dfrom.ToString("dd MMM yyyy") + "# AND #"
                                + rpForm.dto.ToString("dd MMM yyyy") + "# AND Prodid = " + dr["Prodid"].ToString()
                                + " AND CompId = " + ProgSettings.compid.ToString();
                        }
                        else
                        {
                            addFilt = "SELECT SUM([Qty]) FROM INDIssue WHERE XDate BETWEEN #" + rpForm.dfrom.ToString("dd MMM yyyy") + "# AND #"
                                + rpForm.dto.ToString("dd MMM yyyy") + "# AND Prodid = " + dr["Prodid"].ToString()
                                + " AND Store = '" + rpForm.storename.Replace("'", "''") + "' AND CompId = " + ProgSettings.compid.ToString();
                        }

                        // Quantity Out From INDIssue
                        recs = MyTable.GetDataReader(addFilt);
                        if (recs.Read())
                        {
                            double iiss = 0d;
                            double.TryParse(recs[0].ToString(), out iiss);
                            qout += iiss;
                            cl -= iiss;
                        }
                        recs.Close();
                    }

                    // StkAdj is read twice and split by sign, so an adjustment adds to QtyIn or to
                    // QtyOut but never nets against the other direction. Rows with Qty exactly 0
                    // match neither query.
                    if (rpForm.storename == string.Empty)
                    {
                        addFilt = "SELECT SUM([Qty]) FROM StkAdj WHERE XDate BETWEEN #" + rpForm.dfrom.ToString("dd MMM yyyy") + "# AND #"
                            + rpForm.dto.ToString("dd MMM yyyy") + "# AND Prodid = " + dr["Prodid"].ToString() + " AND [Qty] > 0";
                    }
                    else
                    {
                        addFilt = "SELECT SUM([Qty]) FROM StkAdj WHERE XDate BETWEEN #" + rpForm.dfrom.ToString("dd MMM yyyy") + "# AND #"
                            + rpForm.dto.ToString("dd MMM yyyy") + "# AND Prodid = " + dr["Prodid"].ToString()
                            + " AND Store = '" + rpForm.storename.Replace("'", "''") + "' AND [Qty] > 0";
                    }
                    // Quantity In From StkAdj: the positive adjustments
                    recs = MyTable.GetDataReader(addFilt);
                    if (recs.Read())
                    {
                        double qaj = 0d;
                        double.TryParse(recs[0].ToString(), out qaj);
                        qin += qaj;
                        cl += qaj;
                    }
                    recs.Close();

                    if (rpForm.storename == string.Empty)
                    {
                        // The negated sum arrives as a positive number. For example, rows of -2
                        // and -1 sum to -3, and -SUM gives 3, which is added to qout and
                        // subtracted from cl.
                        addFilt = "SELECT -SUM([Qty]) FROM StkAdj WHERE XDate BETWEEN #" + rpForm.dfrom.ToString("dd MMM yyyy") + "# AND #"
                            + rpForm.dto.ToString("dd MMM yyyy") + "# AND Prodid = " + dr["Prodid"].ToString() + " AND [Qty] < 0";
                    }
                    else
                    {
                        addFilt = "SELECT -SUM([Qty]) FROM StkAdj WHERE XDate BETWEEN #" + rpForm.dfrom.ToString("dd MMM yyyy") + "# AND #"
                            + rpForm.dto.ToString("dd MMM yyyy") + "# AND Prodid = " + dr["Prodid"].ToString()
                            + " AND Store = '" + rpForm.storename.Replace("'", "''") + "' AND [Qty] < 0";
                    }
                    // Quantity Out From StkAdj: the negative adjustments, as a positive quantity
                    recs = MyTable.GetDataReader(addFilt);
                    if (recs.Read())
                    {
                        double qaj = 0d;
                        double.TryParse(recs[0].ToString(), out qaj);
                        qout += qaj;
                        cl -= qaj;
                    }
                    recs.Close();

                    if (rpForm.storename == string.Empty)
                    {
                        addFilt = "SELECT SUM([Qty]) FROM GRec WHERE XDate BETWEEN #" + rpForm.dfrom.ToString("dd MMM yyyy") + "# AND #"
                            + rpForm.dto.ToString("dd MMM yyyy") + "# AND Prodid = " + dr["Prodid"].ToString();
                    }
                    else
                    {
                        addFilt = "SELECT SUM([Qty]) FROM GRec WHERE XDate BETWEEN #" + rpForm.dfrom.ToString("dd MMM yyyy") + "# AND #"
                            + rpForm.dto.ToString("dd MMM yyyy") + "# AND Prodid = " + dr["Prodid"].ToString()
                            + " AND Store = '" + rpForm.storename.Replace("'", "''") + "'";
                    }
                    // Quantity In From GRec
                    recs = MyTable.GetDataReader(addFilt);
                    if (recs.Read())
                    {
                        double qgr = 0d;
                        double.TryParse(recs[0].ToString(), out qgr);
                        qin += qgr;
                        cl += qgr;
                    }
                    recs.Close();


                    // By this point cl equals Opening + QtyIn - QtyOut. When outbound movement
                    // exceeds stock the closing balance can be negative, and that negative passes
                    // through to Value.
                    drI["QtyIn"] = qin;
                    drI["QtyOut"] = qout;
                    drI["Closing"] = cl;
                    drI["Value"] = cl * val;
                    // Store, Productgroup and Category hold the same filter description on every
                    // row. An empty filter becomes a readable "All ..." label rather than a blank.
                    if (rpForm.storename == string.Empty)
                    {
                        drI["Store"] = "All stores";
                    }
                    else
                    {
                        drI["Store"] = rpForm.storename;
                    }

                    if (rpForm.groupname == string.Empty)
                    {
                        drI["Productgroup"] = "All Groups";
                    }
                    else
                    {
                        drI["Productgroup"] = rpForm.groupname;
                    }

                    // Category text is filled only when ulti is 1; for any other value it is set
                    // to an empty string.
                    if (ProgSettings.ulti == 1)
                    {
                        if (rpForm.prodtype == string.Empty)
                        {
                            drI["Category"] = "All Types";
                        }
                        else
                        {
                            drI["Category"] = rpForm.prodtype;
                        }
                    }
                    else
                    {
                        drI["Category"] = string.Empty;
                    }

                    // The company name is copied onto every row, so the report reads it from the
                    // data rather than from a parameter.
                    drI["Coname"] = ProgSettings.compname;
                    data.Rows.Add(drI);
                }

                // The parameter names and values are paired by position, so "Period" receives the
                // dialog's periodtext.
                Reporter.Show(data, "StockStatement.frx", "FrmRepStatement",
                    new string[] { "Period" }, new string[] { rpForm.periodtext });
            }
            rpForm.Close();
        }

        #endregion Stock Valuation

        /// <summary>
        /// Runs without a dialog. It takes the company's products that have a MinStock above zero,
        /// gets each one's current stock across all stores, and reports those whose stock is
        /// strictly below MinStock, sorted by Bin. If none qualify, it shows an information message
        /// and no report.
        /// </summary>
        public static void ReportMSL()
        {
            DataTable product = MyTable.GetData("SELECT * FROM Product WHERE CompId = "
                + ProgSettings.compid.ToString() + " AND MinStock > 0");
            // The extra columns are added to the queried Product table itself, so that Select
            // below can compare Qty with MinStock within the same row.
            product.Columns.Add("Qty", Type.GetType("System.Double"));
            product.Columns.Add("Store", Type.GetType("System.String"));
            product.Columns.Add("Coname", Type.GetType("System.String"));

            // rowsX stays null when the company has no product with a MinStock. Both the null case
            // and an empty selection lead to the same message and an early return.
            DataRow[] rowsX = null;
            if (product.Rows.Count > 0)
            {
                int k = 0;
                double qty = 0;
                for (k = 0; k < product.Rows.Count; k++)
                {
                    qty = 0;
                    // This uses the stock overload without a store and takes stock as of today.
                    // The store label written next to it is a fixed text, not a filter.
                    qty = Invent.GetStock((int)product.Rows[k]["Prodid"], DateTime.Today);
                    product.Rows[k]["Store"] = "FG & Imported";
                    product.Rows[k]["Qty"] = qty;
                    product.Rows[k]["Coname"] = ProgSettings.compname;
                }
                // The comparison is strict. With MinStock 10, a stock of 10 is left out and a
                // stock of 9 is listed. The second argument sorts the matching rows by Bin.
                rowsX = product.Select("Qty < MinStock", "Bin");
            }

            if (rowsX == null)
            {
                Msg.Info("No Item is Below Minimum stock requirement!");
                return;
            }
            else if (rowsX.Length == 0)
            {
                Msg.Info("No Item is Below Minimum stock requirement!");
                return;
            }
            
            // This is a narrower table for the report. ImportRow copies the values of columns
            // whose names exist here, and the remaining Product columns are dropped.
            DataTable data = new DataTable();
            data.Columns.Add("Prodid", Type.GetType("System.Int32"));
            data.Columns.Add("Item", Type.GetType("System.String"));
            data.Columns.Add("Bin", Type.GetType("System.String"));
            data.Columns.Add("MinStock", Type.GetType("System.Double"));
            data.Columns.Add("Qty", Type.GetType("System.Double"));
            data.Columns.Add("Store", Type.GetType("System.String"));
            data.Columns.Add("Coname", Type.GetType("System.String"));
            for (int j = 0; j < rowsX.Length; j++)
            {
                data.ImportRow(rowsX[j]);
            }

            Reporter.Show(data, "StockStatement.frx", "FrmMinOrder");
        }
        #region Material Receiving List

        /// <summary>
        /// Lists Receipt rows dated within the chosen period for the current company, ordered by
        /// XDate. A supplier id of 0 means all suppliers; any other value restricts the list to
        /// that supplier.
        /// </summary>
        public static void ReportMatRecList()
        {
            frmRepParam rpForm = new frmRepParam();
            rpForm.ShowDlg("Local Material Receipts");

            if (rpForm.DialogResult == DialogResult.OK)
            {
                DataTable data;

                if (rpForm.suppid == 0)
                {
                    data = MyTable.GetData("SELECT * FROM Receipt WHERE "
                        + "XDate BETWEEN #" + rpForm.dfrom.ToString("dd MMM yyyy") + "# AND #"
                        + rpForm.dto.ToString("dd MMM yyyy") + "# AND CompId = "
                        + ProgSettings.compid.ToString() + " ORDER BY XDate");
                }
                else
                {
                    data = MyTable.GetData("SELECT * FROM Receipt WHERE Suppid = "
                        + rpForm.suppid.ToString() + " AND XDate BETWEEN #" + rpForm.dfrom.ToString("dd MMM yyyy")
                        + "# AND #" + rpForm.dto.ToString("dd MMM yyyy") + "# AND CompId = "
                        + ProgSettings.compid.ToString() + " ORDER BY XDate");
                }

                // An empty result shows a warning, closes the form and returns before the report
                // opens.
                if (data.Rows.Count == 0)
                {
                    Msg.Warning("No Records Found!");
                    // This return skips the Close at the end of the method, so the form is closed
                    // here before leaving.
                    rpForm.Close();
                    return;
                }

                // The Period parameter takes the text of the cbPeriod4 combo box.
                Reporter.Show(data, "MatRecList.frx", "FrmRepRMaterial", new string[] { "Period" },
                    new string[] { rpForm.cbPeriod4.Text });
            }
            rpForm.Close();
        }

        #endregion Material Receiving List

        #region Pending PO Report

        /// <summary>
        /// Lists purchase-order lines for the company, or for one supplier when suppid is not 0,
        /// whose ordered Qty is still larger than what GRec has received for the same POId and
        /// product. Each listed line carries the outstanding quantity as GBal.
        /// </summary>
        public static void ReportPOPend()
        {
            frmRepParam rpForm = new frmRepParam();
            // The period controls are hidden because this report has no date range; only the
            // supplier choice applies.
            rpForm.label18.Visible = false;
            rpForm.cbPeriod4.Visible = false;
            rpForm.label17.Visible = false;
            rpForm.label16.Visible = false;
            rpForm.dtpFrom4.Visible = false;
            rpForm.dtpTo4.Visible = false;
            rpForm.ShowDlg("Local Material Receipts");

            if (rpForm.DialogResult == DialogResult.OK)
            {
                DataTable poSp = null;

                if (rpForm.suppid == 0)
                {
                    poSp = MyTable.GetData("SELECT * FROM SPOrdT WHERE CompId = " + ProgSettings.compid);
                }
                else
                {
                    poSp = MyTable.GetData("SELECT * FROM SPOrdT WHERE CompId = " + ProgSettings.compid +
                        " AND Suppid = " + rpForm.suppid.ToString());
                }

                DataTable data = new DataTable("PurchOrder");

                data.Columns.Add("POId", Type.GetType("System.Int32"));
                data.Columns.Add("SuppId", Type.GetType("System.String"));
                data.Columns.Add("DocNo", Type.GetType("System.Double"));
                data.Columns.Add("XDate", Type.GetType("System.String"));
                data.Columns.Add("SalPers", Type.GetType("System.String"));
                data.Columns.Add("UOM", Type.GetType("System.String"));
                data.Columns.Add("AmtInc", Type.GetType("System.Double"));
                data.Columns.Add("Coname", Type.GetType("System.String"));
                data.Columns.Add("Prodid", Type.GetType("System.Int32"));
                data.Columns.Add("Item", Type.GetType("System.String"));
                data.Columns.Add("Bin", Type.GetType("System.String"));
                data.Columns.Add("Qty", Type.GetType("System.Double"));
                data.Columns.Add("GBal", Type.GetType("System.Double"));

                // When no order lines exist, no warning and no report are shown; the method only
                // reaches the final Close.
                if (poSp.Rows.Count > 0)
                {
                    for (int j = 0; j < poSp.Rows.Count; j++)
                    {
                        // The received quantity for the line is summed from GRec, matched on POId,
                        // product and company. POId is compared as a quoted text value, with
                        // single quotes doubled.
                        DataRow existPO = MyTable.GetDataRow("SELECT SUM(Qty) FROM GRec WHERE POId = '"
                            + poSp.Rows[j]["POId"].ToString().Replace("'", "''") + "' AND Prodid = "
                            + poSp.Rows[j]["Prodid"].ToString() + " AND CompId = " + ProgSettings.compid.ToString());

                        // The unboxing cast needs Qty to be stored as a double; a value of another
                        // type throws InvalidCastException. gexist stays 0 when no row comes back
                        // or when SUM found no receipts and returned DBNull.
                        double gbal = (double)poSp.Rows[j]["Qty"];
                        double gexist = 0;
                        if (existPO != null)
                            if (existPO[0] != DBNull.Value)
                                gexist = (double)existPO[0];
                        // Only lines with an outstanding balance are kept. For example, Qty 100
                        // with 60 received gives GBal 40, while 100 or more received drops the
                        // line.
                        if (gbal > gexist)
                        {
                            DataRow drI = data.NewRow();

                            drI["POId"] = poSp.Rows[j]["POId"];
                            drI["SuppId"] = poSp.Rows[j]["SuppId"];
                            drI["DocNo"] = poSp.Rows[j]["DocNo"];
                            drI["XDate"] = poSp.Rows[j]["XDate"];
                            drI["SalPers"] = poSp.Rows[j]["SalPers"];
                            drI["UOM"] = poSp.Rows[j]["UOM"];
                            drI["AmtInc"] = poSp.Rows[j]["AmtInc"];
                            drI["Coname"] = ProgSettings.compname;
                            drI["Prodid"] = poSp.Rows[j]["Prodid"];
                            drI["Item"] = poSp.Rows[j]["Item"];
                            drI["Bin"] = poSp.Rows[j]["Bin"];
                            drI["Qty"] = poSp.Rows[j]["Qty"];
                            drI["GBal"] = gbal - gexist;
                            data.Rows.Add(drI);
                        }

                    }
                    // Order lines may exist while all of them are fully received. That leaves the
                    // table empty, which is reported the same way as having no records.
                    if (data.Rows.Count == 0)
                    {
                        Msg.Warning("No Records Found!");
                        rpForm.Close();
                        return;
                    }
                    else
                    {
                        Reporter.Show(data, "PendingPO.frx", "FrmRepPendPO");
                    }
                }
            }
            rpForm.Close();
        }

        #endregion Pending PO List

        #region Supplier List

        /// <summary>
        /// Runs without a dialog. It shows every supplier of the current company, ordered by
        /// Coname, or a warning when there are none.
        /// </summary>
        public static void ReportSuppList()
        {
            DataTable data = MyTable.GetData("SELECT * FROM Supplier WHERE CompId = "
                + ProgSettings.compid.ToString() + " ORDER BY Coname");

            if (data.Rows.Count == 0)
            {
                Msg.Warning("No Records Found!");
                return;
            }

            Reporter.Show(data, "SupplierList.frx", "FrmRepSupplier");
        }

        #endregion Supplier List
    }
}
