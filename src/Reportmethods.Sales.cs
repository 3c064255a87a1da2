/*
 * Builds sales, payment, customer-balance and product-sales reports and hands each to
 * Reporter.Show as a DataTable, along with a data-set name, a layout name, the company caption key
 * and the period text. Most methods open frmRepParam, and only when it closes with OK do they
 * build a SQL string. That string uses the dialog's date range, and sometimes its customer or
 * currency code, plus ProgSettings.compid, and is loaded through OleDb.MyTable.GetData.
 * ProgSettings flags (indversion, multicur, hidestax, hideststax, otherinvrep) choose extra
 * columns, source tables and layouts. The two customer-balance methods skip the dialog and compute
 * a balance per customer in memory. An empty result shows "No Record Found." and returns before
 * any report is shown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CraveLibrary;

namespace SelvaZa
{
    public partial class Reportmethods
    {
        #region Standard Invoice
        //Sales Invoice by Sales Date
        public static void ReportSalesInvList()
        {
            // The dialog's result is read from p.DialogResult after ShowDlg returns, so the report
            // only runs on OK.
            frmRepParam p = new frmRepParam();
            p.ShowDlg("Sales Invoice by Date");
            if (p.DialogResult == DialogResult.OK)
            {
                // The SELECT list is built in pieces and the FROM clause is appended last, so each
                // optional column below still falls inside the column list.
                string sql = "SELECT InvNo,CustomerId,CustomerCode,CustomerName,Amount,Discount,ExtraDiscount,NetAmt,GSTAmount";
                // indversion 1 adds the customer address columns used by the SALESIND layouts.
                if (ProgSettings.indversion == 1)
                {
                    sql += ",Address,PostCode";
                }
                // CurCode is selected in every case, and Rate only when multicur is 1.
                if (ProgSettings.multicur == 1)
                {
                    sql += ",CurCode,Rate";
                }
                else
                {
                    sql += ",CurCode";
                }
                // Dates are written as yyyy-MM-dd literals, and BETWEEN includes both ends. Only
                // posted invoices of the current company are read, in invoice-number order.
                string factor = " FROM SALESORDER WHERE SalesDate BETWEEN '" + p.dfrom.ToString("yyyy-MM-dd") + "' AND '" + p.dto.ToString("yyyy-MM-dd") + "' and Posted = 1 and CompID = " + ProgSettings.compid + " ORDER BY InvNo";
                sql += factor;
                DataTable dt = OleDb.MyTable.GetData(sql);
                if (dt.Rows.Count == 0)
                {
                    Msg.Warning("No Record Found.");
                    return;
                }
                // rscurcode is passed unchanged as the last Reporter.Show argument: "INCLUDECR"
                // when multicur is 1, otherwise empty.
                string rscurcode = string.Empty;
                if (ProgSettings.multicur == 1)
                {
                    rscurcode = "INCLUDECR";
                }
                // Two flags pick one of four layouts: indversion picks SALESIND or SALESEI, and
                // hidestax 1 drops the GST suffix. For example, indversion 0 with hidestax 0 gives
                // SALESEIGST.
                if (ProgSettings.indversion == 1)
                {
                    if (ProgSettings.hidestax == 1)
                    {
                        Reporter.Show(dt, "SALESSUMMARY", "SALESIND", new string[] { "COMPANYFLM" }, new string[] { p.periodtext }, rscurcode);
                    }
                    else
                    {
                        Reporter.Show(dt, "SALESSUMMARY", "SALESINDGST", new string[] { "COMPANYFLM" }, new string[] { p.periodtext }, rscurcode);
                    }
                }
                else
                {
                    if (ProgSettings.hidestax == 1)
                    {
                        Reporter.Show(dt, "SALESSUMMARY", "SALESEI", new string[] { "COMPANYFLM" }, new string[] { p.periodtext }, rscurcode);
                    }
                    else
                    {
                        Reporter.Show(dt, "SALESSUMMARY", "SALESEIGST", new string[] { "COMPANYFLM" }, new string[] { p.periodtext }, rscurcode);
                    }
                }
            }
            // Reached after both OK and cancel, so the dialog is closed either way unless an empty
            // result returned earlier.
            p.Close();
        }
        #endregion
        #region MultiCurrency Invoice
        //Sales Invoice by Sales Date
        public static void ReportSalesInvList(bool MultiCurrency)
        {
            frmRepParam p = new frmRepParam();
            // The currency panel is shown only for the multicurrency variant, which is how
            // p.curcode can get a value.
            if (MultiCurrency)
            {
                p.pnlcurcode.Visible = true;
            }
            p.ShowDlg("Foreign Sales Record List");
            if (p.DialogResult == DialogResult.OK)
            {
                string sql = string.Empty;
                string factor = string.Empty;
                // The currency filter applies only when a code was entered and MultiCurrency is
                // true. A single quote in the code is doubled so it stays inside the SQL literal;
                // for example, O'X becomes 'O''X'.
                if (p.curcode != string.Empty && MultiCurrency != false)
                {
                    sql = "SELECT InvNo,CustomerId,CustomerCode,CustomerName,Amount,Discount,ExtraDiscount,NetAmt,GSTAmount";
                    factor = " FROM SALESORDER WHERE SalesDate BETWEEN '" + p.dfrom.ToString("yyyy-MM-dd") + "' AND '" + p.dto.ToString("yyyy-MM-dd") + "' and Posted = 1 and CompID = " + ProgSettings.compid + " and CurCode = '" + p.curcode.ToString().Replace("'", "''") + "' ORDER BY InvNo";
                }
                else
                {
                    sql = "SELECT InvNo,CustomerId,CustomerCode,CustomerName,Amount,Discount,ExtraDiscount,NetAmt,GSTAmount";
                    factor = " FROM SALESORDER WHERE SalesDate BETWEEN '" + p.dfrom.ToString("yyyy-MM-dd") + "' AND '" + p.dto.ToString("yyyy-MM-dd") + "' and Posted = 1 and CompID = " + ProgSettings.compid + " ORDER BY InvNo"; ;
                }
                // The optional columns are appended after factor is built but before it is joined
                // on at the end, so they still land in the SELECT list.
                if (ProgSettings.indversion == 1)
                {
                    sql += ",Address,PostCode";
                }
                // Here Rate depends on the MultiCurrency argument, not on ProgSettings.multicur as
                // in the other overload.
                if (MultiCurrency)
                {
                    sql += ",CurCode,Rate";
                }
                else
                {
                    sql += ",CurCode";
                }
                sql += factor;
                DataTable dt = OleDb.MyTable.GetData(sql);
                if (dt.Rows.Count == 0)
                {
                    Msg.Warning("No Record Found.");
                    return;
                }
                string rscurcode = string.Empty;
                if (ProgSettings.multicur == 1)
                {
                    rscurcode = "INCLUDECR";
                }
                // The layout follows ProgSettings.multicur, not the argument: SALESEINEW when it
                // is 1, otherwise SALESEIGST. rscurcode follows the same flag.
                if (ProgSettings.multicur == 1)
                {
                    Reporter.Show(dt, "SALESSUMMARY", "SALESEINEW", new string[] { "COMPANYFLM" }, new string[] { p.periodtext }, rscurcode);
                }
                else
                {
                    Reporter.Show(dt, "SALESSUMMARY", "SALESEIGST", new string[] { "COMPANYFLM" }, new string[] { p.periodtext }, rscurcode);
                }
            }
            p.Close();
        }
        #endregion
        #region FOC Invoice
        //Sales Invoice by Sales Date
        public static void ReportFOCInvList()
        {
            frmRepParam p = new frmRepParam();
            p.ShowDlg("Sales Invoice by Date");
            if (p.DialogResult == DialogResult.OK)
            {
                string sql = string.Empty;
                // indversion decides only the source table, INVFOC or SALESORDERFOC. Both tables
                // must expose the same column names.
                if (ProgSettings.indversion == 1)
                {
                    sql = "SELECT InvNo,CustomerCode,CustomerName,Amount,Discount,ExtraDiscount,NetAmt " + "FROM INVFOC WHERE SalesDate BETWEEN '" + p.dfrom.ToString("yyyy-MM-dd") + "' AND '" + p.dto.ToString("yyyy-MM-dd") + "' and Posted = 1 and CompID = " + ProgSettings.compid + " ORDER BY InvNo";
                }
                else
                {
                    sql = "SELECT InvNo,CustomerCode,CustomerName,Amount,Discount,ExtraDiscount,NetAmt " + "FROM SALESORDERFOC WHERE SalesDate BETWEEN '" + p.dfrom.ToString("yyyy-MM-dd") + "' AND '" + p.dto.ToString("yyyy-MM-dd") + "' and Posted = 1 and CompID = " + ProgSettings.compid + " ORDER BY InvNo";
                }
                DataTable dt = OleDb.MyTable.GetData(sql);
                if (dt.Rows.Count == 0)
                {
                    Msg.Warning("No Record Found.");
                    return;
                }
                // Both branches show the same SALESEFOC layout with no currency argument, so only
                // the table read above differs.
                if (ProgSettings.indversion == 1)
                {
                    Reporter.Show(dt, "SALESSUMMARY", "SALESEFOC", new string[] { "COMPANYFLM" }, new string[] { p.periodtext });
                }
                else
                {
                    Reporter.Show(dt, "SALESSUMMARY", "SALESEFOC", new string[] { "COMPANYFLM" }, new string[] { p.periodtext });
                }
            }
            p.Close();
        }
        #endregion
        #region SCO Invoice
        //Service Invoice by Sales Date
        public static void ReportServInvList()
        {
            frmRepParam p = new frmRepParam();
            p.ShowDlg("Sales Invoice by Date");
            if (p.DialogResult == DialogResult.OK)
            {
                // Service invoices come from their own table with a fixed column list; no currency
                // or address columns are added.
                string sql = "SELECT InvNo,CustomerCode,CustomerName,Amount,Discount,ExtraDiscount,NetAmt,GSTAmount " + "FROM SALESORDERSERVICES WHERE SalesDate BETWEEN '" + p.dfrom.ToString("yyyy-MM-dd") + "' AND '" + p.dto.ToString("yyyy-MM-dd") + "' and Posted = 1 and CompID = " + ProgSettings.compid + " ORDER BY InvNo";
                DataTable dt = OleDb.MyTable.GetData(sql);
                if (dt.Rows.Count == 0)
                {
                    Msg.Warning("No Record Found.");
                    return;
                }
                // hideststax 1 picks the SALESESERVICENWO1 layout, otherwise SALESESERVICE; both
                // use the SALESSUMMARYS data set.
                if (ProgSettings.hideststax == 1)
                {
                    Reporter.Show(dt, "SALESSUMMARYS", "SALESESERVICENWO1", new string[] { "COMPANYFLM" }, new string[] { p.periodtext });
                }
                else
                {
                    Reporter.Show(dt, "SALESSUMMARYS", "SALESESERVICE", new string[] { "COMPANYFLM" }, new string[] { p.periodtext });
                }
            }
            p.Close();
        }
        #endregion
        #region payment
        //Payment List by Customer
        public static void ReportAdvRecList()
        {
            frmRepParam p = new frmRepParam();
            p.ShowDlg("Payment List");
            if (p.DialogResult == DialogResult.OK)
            {
                // The customer id comes from the dialog, so the list holds one customer's posted
                // receipts in the range, sorted by PayNo even though PayNo is not among the output
                // columns.
                string sql = "SELECT PayRecNo,Custcode,CustName,OSAmount FROM SALESPAY WHERE Paydate BETWEEN '" + p.dfrom.ToString("yyyy-MM-dd") + "' AND '" + p.dto.ToString("yyyy-MM-dd") + "' and CustID =" + p.custid + " and Posted = 1 and CompID = " + ProgSettings.compid + " ORDER BY PayNo";
                DataTable dt = OleDb.MyTable.GetData(sql);
                // Effect is a double column filled per row below with the outstanding amount less
                // any advance applied.
                dt.Columns.Add("Effect", System.Type.GetType("System.Double"));
                if (dt.Rows.Count == 0)
                {
                    Msg.Warning("No Record Found.");
                    return;
                }
                foreach (DataRow dr in dt.Rows)
                {
                    // Effect starts as OSAmount and keeps that value when no advance row exists or
                    // its LPayAdv is DBNull.
                    dr["Effect"] = dr["OSAmount"];
                    // One extra query per receipt, matching the advance table's LPayNo to this
                    // row's PayRecNo.
                    DataRow dro = OleDb.MyTable.GetDataRow("select LPayAdv from CUSTPAYMENTADV where LPayNo = " + dr["PayRecNo"].ToString());
                    if (dro != null && dro["LPayAdv"] != System.DBNull.Value)
                    {
                        double newos = 0;
                        // TryParse leaves 0 for a value it cannot parse. For example, OSAmount 500
                        // with LPayAdv 120 gives an Effect of 380.
                        double.TryParse(dr["OSAmount"].ToString(), out newos);
                        double payadv = 0;
                        double.TryParse(dro["LPayAdv"].ToString(), out payadv);
                        dr["Effect"] = newos - payadv;
                    }
                }
                Reporter.Show(dt, "PAYADVNEW", "PAYCUSTADV", new string[] { "COMPANYFLM" }, new string[] { p.periodtext });
            }
            p.Close();
        }
        //Payment List by Customer
        public static void ReportPayRecList()
        {
            frmRepParam p = new frmRepParam();
            p.ShowDlg("Payment List");
            if (p.DialogResult == DialogResult.OK)
            {
                // This is the same query as the advance list, without PayRecNo and without the
                // Effect column.
                string sql = "SELECT Custcode,CustName,OSAmount FROM SALESPAY WHERE Paydate BETWEEN '" + p.dfrom.ToString("yyyy-MM-dd") + "' AND '" + p.dto.ToString("yyyy-MM-dd") + "' and CustID =" + p.custid + " and Posted = 1 and CompID = " + ProgSettings.compid + " ORDER BY PayNo";
                DataTable dt = OleDb.MyTable.GetData(sql);
                if (dt.Rows.Count == 0)
                {
                    Msg.Warning("No Record Found.");
                    return;
                }
                Reporter.Show(dt, "PAYADVNEW", "PAYCUST", new string[] { "COMPANYFLM" }, new string[] { p.periodtext });
            }
            p.Close();
        }
        public static void ReportCustDueList() //optimized (Performance improvement 15/01/2013)
        {
            // All customers of the current company are loaded, and a CustBal column is added to
            // hold each computed balance.
            DataTable custdt = OleDb.MyTable.GetData("SELECT CID,CCode,CName,CAddress,CPhone,CFaxNo,Email,CIndicator FROM CUSTOMERS WHERE CompID =" + ProgSettings.compid + " ORDER BY CCode");
            custdt.Columns.Add("CustBal", System.Type.GetType("System.Double"));
            DateTime dt;
            int custid;
            double custbalance;
            if (custdt.Rows.Count > 0)
            {
                foreach (DataRow dr in custdt.Rows)
                {
                    // The cutoff passed to GetCustBal is one day after the current time, and it is
                    // recomputed for each customer.
                    dt = DateTime.Now.AddDays(1);
                    custid = Convert.ToInt32(dr["CID"]);

                    // One GetCustBal call is made per customer row, and the result is written into
                    // the added CustBal column.
                    custbalance = Payments.GetCustBal(custid, dt);
                    dr["CustBal"] = custbalance;
                }
            }
            // The table name ENDRESULT matches the data-set name given to Reporter.Show. Source
            // columns are copied under report names: CAddress to CAddr1, CPhone to CTel, CFaxNo to
            // CFax and CIndicator to Indicator.
            DataTable ndt = new DataTable("ENDRESULT");
            ndt.Columns.Add(new DataColumn("CID", System.Type.GetType("System.Int32")));
            ndt.Columns.Add(new DataColumn("CName", System.Type.GetType("System.String")));
            ndt.Columns.Add(new DataColumn("CCode", System.Type.GetType("System.String")));
            ndt.Columns.Add(new DataColumn("CAddr1", System.Type.GetType("System.String")));
            ndt.Columns.Add(new DataColumn("CTel", System.Type.GetType("System.String")));
            ndt.Columns.Add(new DataColumn("CFax", System.Type.GetType("System.String")));
            ndt.Columns.Add(new DataColumn("Email", System.Type.GetType("System.String")));
            ndt.Columns.Add(new DataColumn("CustBal", System.Type.GetType("System.Double")));
            ndt.Columns.Add(new DataColumn("Indicator", System.Type.GetType("System.String")));
            DataRow drn;
            DataRow[] foundrows;
            // With CID as primary key, adding a second row with the same CID would throw a
            // ConstraintException.
            ndt.PrimaryKey = new DataColumn[] { ndt.Columns["CID"] };
            // Only balances exactly zero are dropped, and negative balances stay. For example, -50
            // is kept and the rows are sorted by CCode.
            foundrows = custdt.Select("CustBal <> 0", "CCode"); //optimized
            foreach (DataRow dr in foundrows)
            {
                drn = ndt.NewRow();
                drn["CID"] = dr["CID"];
                // The unboxing cast needs a non-null double, which the loop above has set for
                // every customer.
                drn["CustBal"] = (double)dr["CustBal"];
                drn["CCode"] = dr["CCode"];
                drn["CName"] = dr["CName"];
                drn["CAddr1"] = dr["CAddress"];
                drn["CTel"] = dr["CPhone"];
                drn["CFax"] = dr["CFaxNo"];
                drn["Email"] = dr["Email"];
                drn["Indicator"] = dr["CIndicator"];
                ndt.Rows.Add(drn);
            }
            // Empty when the company has no customers or every balance is zero.
            if (ndt.Rows.Count == 0)
            {
                Msg.Warning("No Record Found.");
                return;
            }
            Reporter.Show(ndt, "ENDRESULT", "CUSTOBAL");
        }
        public static void DONOTUSEcustomerBalanceReportToolStripMenuItem_Click(object sender, EventArgs e)//not optimized - same algorithm replaced with ReportCustDueList() (Performance improvement 15/01/2013)
        {
            // This variant reads the stored OsBalance and the CAddr1/CTel/CFax/Indicator column
            // names straight from CUSTOMERS.
            DataTable custdt = OleDb.MyTable.GetData("SELECT CID,CCode,CName,CAddr1,CTel,CFax,Email,Indicator,OsBalance FROM CUSTOMERS WHERE CompID =" + ProgSettings.compid + " ORDER BY CCode");
            custdt.Columns.Add("OSAmount", System.Type.GetType("System.Double"));
            custdt.Columns.Add("CustBal", System.Type.GetType("System.Double"));
            double paymenttotal;
            double invtotal;
            if (custdt.Rows.Count > 0)
            {
                foreach (DataRow dr in custdt.Rows)
                {
                    paymenttotal = 0;
                    // GetRecInv gives the customer's received total, and CustBal is OsBalance
                    // minus that. For example, 1000 minus 400 gives 600.
                    paymenttotal = Payments.GetRecInv(Convert.ToInt32(dr["CID"]));
                    // The unboxing cast needs OsBalance to be a non-null double; DBNull makes it
                    // throw.
                    invtotal = (double)dr["OsBalance"];
                    dr["OSAmount"] = paymenttotal;
                    dr["CustBal"] = invtotal - paymenttotal;
                }
            }
            DataTable ndt = new DataTable("ENDRESULT");
            ndt.Columns.Add(new DataColumn("CID", System.Type.GetType("System.Int32")));
            ndt.Columns.Add(new DataColumn("CName", System.Type.GetType("System.String")));
            ndt.Columns.Add(new DataColumn("CCode", System.Type.GetType("System.String")));
            ndt.Columns.Add(new DataColumn("CAddr1", System.Type.GetType("System.String")));
            ndt.Columns.Add(new DataColumn("CTel", System.Type.GetType("System.String")));
            ndt.Columns.Add(new DataColumn("CFax", System.Type.GetType("System.String")));
            ndt.Columns.Add(new DataColumn("Email", System.Type.GetType("System.String")));
            ndt.Columns.Add(new DataColumn("OsBalance", System.Type.GetType("System.Double")));
            ndt.Columns.Add(new DataColumn("OSAmount", System.Type.GetType("System.Double")));
            ndt.Columns.Add(new DataColumn("CustBal", System.Type.GetType("System.Double")));
            ndt.Columns.Add(new DataColumn("Indicator", System.Type.GetType("System.String")));
            DataRow dro, drn;
            DataRow[] foundrows;
            ndt.PrimaryKey = new DataColumn[] { ndt.Columns["CID"] };
            // Nonzero balances are processed in CID order so that rows sharing a CID arrive
            // together.
            foundrows = custdt.Select("CustBal <> 0", "CID");
            foreach (DataRow dr in foundrows)
            {
                // Find uses the CID primary key to detect a CID that has already been copied.
                dro = ndt.Rows.Find(dr["CID"]);
                if (dro == null)
                {
                    drn = ndt.NewRow();
                    drn["CID"] = dr["CID"];
                    drn["OsBalance"] = dr["OsBalance"];
                    drn["OSAmount"] = dr["OSAmount"];
                    // CustBal is recomputed from the copied columns and equals the value set in
                    // the first loop.
                    drn["CustBal"] = (double)dr["OsBalance"] - (double)dr["OSAmount"];
                    drn["CCode"] = dr["CCode"];
                    drn["CName"] = dr["CName"];
                    drn["CAddr1"] = dr["CAddr1"];
                    drn["CTel"] = dr["CTel"];
                    drn["CFax"] = dr["CFax"];
                    drn["Email"] = dr["Email"];
                    drn["Indicator"] = dr["Indicator"];
                    ndt.Rows.Add(drn);
                }
                else
                {
                    // Rows sharing a CID are merged: received totals and balances add up, while
                    // OsBalance keeps the first row's value. For example, 1000/400 then 200/50
                    // gives OSAmount 450 and CustBal 750.
                    dro["CID"] = dr["CID"];
                    dro["CCode"] = dr["CCode"];
                    dro["CName"] = dr["CName"];
                    dro["CAddr1"] = dr["CAddr1"];
                    dro["CTel"] = dr["CTel"];
                    dro["CFax"] = dr["CFax"];
                    dro["Email"] = dr["Email"];
                    dro["Indicator"] = dr["Indicator"];
                    dro["OSAmount"] = (double)dr["OSAmount"] + (double)dro["OSAmount"];
                    dro["CustBal"] = (double)dro["CustBal"] + ((double)dr["OsBalance"] - (double)dr["OSAmount"]);
                }
            }
            if (ndt.Rows.Count == 0)
            {
                Msg.Warning("No Record Found.");
                return;
            }
            Reporter.Show(ndt, "ENDRESULT", "CUSTOBAL");
        }
        #endregion
        #region product
        //Sales by Product
        public static void ReportSalesbyProduct()
        {
            frmRepParam p = new frmRepParam();
            p.ShowDlg("Sales Invoice by Date");
            if (p.DialogResult == DialogResult.OK)
            {
                DataTable dt = null;
                // Rate is selected only when multicur is 1, but both queries group by it. Lines
                // that differ in Amount, SaleType, FreeQty, CurCode or Rate therefore come back as
                // separate rows for one item.
                if (ProgSettings.multicur == 1)
                {
                    dt = OleDb.MyTable.GetData("SELECT ItemId,Code,ItemName,SUM(Qty) as TotalQty,Amount,FreeQty,CurCode,Rate FROM SALEORDITEMS WHERE CompID = " + ProgSettings.compid + " AND Date BETWEEN '" + p.dfrom.ToString("yyyy-MM-dd") + "' AND '" + p.dto.ToString("yyyy-MM-dd") + "' and  Voided = 0 GROUP BY ItemId,Code,ItemName,Amount,SaleType,FreeQty,CurCode,Rate ORDER BY ItemName");
                }
                else
                {
                    dt = OleDb.MyTable.GetData("SELECT ItemId,Code,ItemName,SUM(Qty) as TotalQty,Amount,FreeQty,CurCode FROM SALEORDITEMS WHERE CompID = " + ProgSettings.compid + " AND Date BETWEEN '" + p.dfrom.ToString("yyyy-MM-dd") + "' AND '" + p.dto.ToString("yyyy-MM-dd") + "' and  Voided = 0 GROUP BY ItemId,Code,ItemName,Amount,SaleType,FreeQty,CurCode,Rate ORDER BY ItemName");
                }
                // Qty receives each row's final quantity, which the report shows instead of
                // TotalQty.
                dt.Columns.Add(new DataColumn("Qty", System.Type.GetType("System.Double")));
                foreach (DataRow dr in dt.Rows)
                {
                    double qty = 0;
                    double invamt = 0;
                    // The row's quantity is its own grouped TotalQty, so an item that comes back
                    // in several rows, one per sale type, free quantity or currency, counts each
                    // line once.
                    qty = Convert.ToDouble(dr["TotalQty"]);
                    // With otherinvrep 1, one extra query per row sums the item's zero-priced
                    // lines in the same date range.
                    if (ProgSettings.otherinvrep == 1)
                    {
                        DataRow drq = OleDb.MyTable.GetDataRow("SELECT SUM(Qty) as Qty,SUM(amount) as amount FROM SALEORDITEMS WHERE ItemId = " + dr["ItemId"].ToString() + " AND Date BETWEEN '" + p.dfrom.ToString("yyyy-MM-dd") + "' AND '" + p.dto.ToString("yyyy-MM-dd") + "' and  Voided = 0 AND Amount = 0 GROUP BY ItemId");
                        // A zero-priced row already holds them, so only priced rows add them. If
                        // the item has no zero-priced lines, no row comes back, the quantity stays
                        // as it is, and invamt stays 0.
                        if (drq != null && Convert.ToDouble(dr["Amount"]) != 0)
                        {
                            // For example, a priced row with TotalQty 10 and zero-priced lines
                            // totalling 3 ends with Qty 13.
                            qty += Convert.ToDouble(drq["Qty"]);
                            invamt = Convert.ToDouble(drq["amount"]);
                        }
                        // FreeQty is increased by invamt, which stays 0 when no priced row
                        // matched.
                        dr["FreeQty"] = (Convert.ToDouble(dr["FreeQty"]) + invamt);
                    }
                    dr["Qty"] = qty;
                }
                // The check runs after the loop, which does nothing on an empty table.
                if (dt.Rows.Count == 0)
                {
                    Msg.Warning("No Record Found.");
                    // The dialog is closed before leaving early; the normal path closes it at the
                    // end of the method.
                    p.Close();
                    return;
                }
                string rscurcode = string.Empty;
                if (ProgSettings.multicur == 1)
                {
                    rscurcode = "INCLUDECR";
                }
                // rscurcode follows ProgSettings.multicur as in the invoice lists, matching
                // whether Rate was selected above.
                Reporter.Show(dt, "SALESSUMMARY", "PRODSALES", new string[] { "COMPANYFLM" }, new string[] { p.periodtext }, rscurcode);
            }
            p.Close();
        }
        #endregion
    }
}
