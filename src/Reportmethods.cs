/*
 * Builds accounting reports from the database and hands each finished table to Reporter.Show. Most
 * methods follow the same steps: open a frmRepParam dialog, continue only on OK, and read the date
 * range and other choices from it. They then query with those dates formatted by Stmts.DateStr and
 * with filters from ProgSettings, warn when no rows come back, and otherwise show the table with a
 * layout name and a period caption. Some reports merge rows from several queries into one
 * DataTable before showing it. The class keeps no state of its own and reads only ProgSettings
 * between calls.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CraveLibrary;

namespace SelvaZa
{
    public partial class Reportmethods
    {
        /// <summary>
        /// Does nothing; every report is reached through the static methods, so no instance is
        /// needed.
        /// </summary>
        public Reportmethods()
        {
        }

        /// <summary>
        /// Output VAT listing: vatable invoices in the chosen period, optionally followed by
        /// miscellaneous invoices, shown with the OutputVat layout.
        /// </summary>
        public static void ReportTaxReport()
        {
            frmRepParam f = new frmRepParam();
            f.ShowDlg("TAX REPORT (VAT)");
            // Only an OK result from the dialog runs the queries; any other result goes straight
            // to Close.
            if (f.DialogResult == DialogResult.OK)
            {
                // Limited to vatable invoices of the current company and currency; invtotal is
                // computed in SQL, so gross 1000 and vat 75 give 1075.
                DataTable dtx = OleDb.MyTable.GetData("select custname, invtranno, invdate, gross, vat, gross+vat as invtotal from vinvoice where invdate >= " + Stmts.DateStr(f.dfrom) + " and invdate <= " + Stmts.DateStr(f.dto) + " and vatable = 1 and compid = " + ProgSettings.compid + " and currcode = " + ProgSettings.curcode);

                // Miscellaneous invoices are merged in only when this setting is 1.
                if (ProgSettings.otherinvrep == 1)
                {
                    // These rows have no customer, so they are labelled SELF. Gross is derived
                    // back from the total, so otherinvtot 1075 and othervat 75 give 1000. This
                    // query filters on company but not currency.
                    DataTable dt1 = OleDb.MyTable.GetData("select 'SELF' as custname,othinvno as invtranno,invdate as invdate, otherinvtot-othervat as gross, othervat as vat, otherinvtot as invtotal,'Miscellanous Invoice' as class from otherinv where invdate >= " + Stmts.DateStr(f.dfrom) + " and invdate <= " + Stmts.DateStr(f.dto) + " and compid = " + ProgSettings.compid);

                    if (dt1.Rows.Count > 0)
                    {
                        DataRow dr;
                        // The class column exists only when miscellaneous rows are merged; the VAT
                        // invoice rows then hold DBNull in it. It must be added before the loop,
                        // or dr["class"] would fail.
                        dtx.Columns.Add("class", System.Type.GetType("System.String"));
                        foreach (DataRow dr1 in dt1.Rows)
                        {
                            // Values are copied by column name, which works because this query's
                            // aliases match the first query's column names.
                            dr = dtx.NewRow();
                            dr["custname"] = dr1["custname"];
                            dr["invtranno"] = dr1["invtranno"];
                            dr["invdate"] = dr1["invdate"];
                            dr["gross"] = dr1["gross"];
                            dr["vat"] = dr1["vat"];
                            dr["invtotal"] = dr1["invtotal"];
                            dr["class"] = dr1["class"];
                            dtx.Rows.Add(dr);
                        }
                    }

                }
                // Checked after the merge, so a period with only miscellaneous invoices still
                // produces a report.
                if (dtx.Rows.Count == 0) { Msg.Warning("No Data For The Selected Criteria !!!"); return; }
                // The period caption comes from the dialog's periodtext rather than from
                // formatting dfrom and dto here.
                Reporter.Show(dtx, "OutputVat", "Accredited By Federal Inland Revenue Service (FIRS)", new string[] { "Period :" }, new string[] { f.periodtext });
            }
            f.Close();
        }

        /// <summary>
        /// Lists service invoices in the period whose withholding amount wth is above zero, for the
        /// current company only. There is no currency filter, and the OutputVat layout is reused
        /// under an EXTERNAL WTH title.
        /// </summary>
        public static void ReportServTaxReport()
        {
            frmRepParam f = new frmRepParam();
            f.ShowDlg("TAX REPORT (VAT)");
            if (f.DialogResult == DialogResult.OK)
            {
                DataTable dtx = OleDb.MyTable.GetData("select custname, invtranno, sorootranno, invdate, invtotal, wth from vservinv where invdate >= " + Stmts.DateStr(f.dfrom) + " and invdate <= " + Stmts.DateStr(f.dto) + " and  compid = " + ProgSettings.compid + " and wth > 0 ");
                if (dtx.Rows.Count == 0) { Msg.Warning("No Data For The Selected Criteria !!!"); return; }
                Reporter.Show(dtx, "OutputVat", "EXTERNAL WTH", new string[] { "Period :" }, new string[] { f.periodtext });
            }
            f.Close();
        }
        /// <summary>
        /// Customer statement: a b/f balance row, the period's invoices, purchases and credits,
        /// then a c/f balance row, all for the one customer picked in the dialog.
        /// </summary>
        public static void ReportCustStmt()
        {
            // OrderBy sets the block each row belongs to: 0 is b/f, 1 is invoices, 2 is purchases,
            // 3 is credits and 4 is c/f. The sort on it keeps that sequence within a customer.
            DataTable dt = new DataTable("dtcust");
            dt.Columns.Add("OrderBy", System.Type.GetType("System.Int32"));
            dt.Columns.Add("compname", System.Type.GetType("System.String"));
            dt.Columns.Add("CustId", System.Type.GetType("System.Int32"));
            dt.Columns.Add("CustName", System.Type.GetType("System.String"));
            dt.Columns.Add("billaddr", System.Type.GetType("System.String"));
            dt.Columns.Add("billcity", System.Type.GetType("System.String"));
            dt.Columns.Add("invno", System.Type.GetType("System.String"));
            dt.Columns.Add("invdate", System.Type.GetType("System.DateTime"));
            dt.Columns.Add("Narration", System.Type.GetType("System.String"));
            dt.Columns.Add("InvAmt", System.Type.GetType("System.Double"));
            dt.Columns.Add("PaidAmt", System.Type.GetType("System.Double"));
            frmRepParam f = new frmRepParam();
            f.ShowDlg("CUSTOMER STATEMENT");
            if (f.DialogResult == DialogResult.OK)
            {
                DateTime dt1 = f.dfrom;
                DateTime dt2 = f.dto;
                int custid = f.custid;
                // The opening balance comes from Payments.GetCustBal for the period's start date.
                double openamt = Payments.GetCustBal(custid, dt1);
                Customer cm = new Customer();
                // The customer's name and billing address are loaded once and copied onto every
                // row.
                cm.Open(custid);
                DataRow dr = dt.NewRow();
                dr["compname"] = ProgSettings.compname.ToString();
                dr["custid"] = custid;
                dr["custname"] = cm.custname;
                dr["billaddr"] = cm.billaddr;
                dr["billcity"] = cm.billcity;
                dr["invno"] = string.Empty;
                dr["invdate"] = dt1;
                dr["Narration"] = "b/f";
                dr["OrderBy"] = 0;
                // A positive balance goes in the invoice column; zero or negative goes in the paid
                // column with its sign kept. For example, -500 gives InvAmt 0 and PaidAmt -500.
                if (openamt > 0)
                {
                    dr["InvAmt"] = openamt;
                    dr["PaidAmt"] = 0;
                }
                else
                {
                    dr["InvAmt"] = 0;
                    dr["PaidAmt"] = openamt;
                }
                dt.Rows.Add(dr);
                // Invoice totals are gross plus vat, computed in SQL, for invoice dates within the
                // period including both ends.
                DataTable dtx = OleDb.MyTable.GetData("select invtranno,invdate as trandate,gross+vat as tranamt from customer_vinvoice where custid = " + custid + " and invdate >= " + Stmts.DateStr(dt1) + " and invdate <= " + Stmts.DateStr(dt2));
                if (dtx.Rows.Count > 0)
                {
                    foreach (DataRow dr1 in dtx.Rows)
                    {
                        dr = dt.NewRow();
                        dr["compname"] = ProgSettings.compname.ToString();
                        dr["custid"] = custid;
                        dr["custname"] = cm.custname;
                        dr["billaddr"] = cm.billaddr;
                        dr["billcity"] = cm.billcity;
                        dr["invno"] = dr1["invtranno"];
                        dr["invdate"] = dr1["trandate"];
                        dr["Narration"] = "INVOICE";
                        double a = Convert.ToDouble(dr1["tranamt"]);
                        dr["InvAmt"] = a;
                        dr["PaidAmt"] = 0;
                        dr["OrderBy"] = 1;
                        dt.Rows.Add(dr);
                    }
                }
                // Material invoices share OrderBy 1 with ordinary invoices, so the date sort
                // interleaves them. Only the MATERIALPRODUCED narration tells them apart.
                DataTable dtmt = OleDb.MyTable.GetData("select invtranno,invdate as trandate,gross+vat as tranamt from customermat_vinvoice where custid = " + custid + " and invdate >= " + Stmts.DateStr(dt1) + " and invdate <= " + Stmts.DateStr(dt2));
                if (dtmt.Rows.Count > 0)
                {
                    foreach (DataRow dr1 in dtmt.Rows)
                    {
                        dr = dt.NewRow();
                        dr["compname"] = ProgSettings.compname.ToString();
                        dr["custid"] = custid;
                        dr["custname"] = cm.custname;
                        dr["billaddr"] = cm.billaddr;
                        dr["billcity"] = cm.billcity;
                        dr["invno"] = dr1["invtranno"];
                        dr["invdate"] = dr1["trandate"];
                        dr["Narration"] = "MATERIALPRODUCED";
                        double a = Convert.ToDouble(dr1["tranamt"]);
                        dr["InvAmt"] = a;
                        dr["PaidAmt"] = 0;
                        dr["OrderBy"] = 1;
                        dt.Rows.Add(dr);
                    }
                }
                // This is the otherinv setting, which is separate from the otherinvrep setting the
                // tax and profit reports read.
                if (ProgSettings.otherinv == 1)
                {
                    // Service invoice columns are aliased to invtranno, trandate and tranamt, so
                    // the copy below matches the other invoice loops.
                    DataTable dtx1 = OleDb.MyTable.GetData("select srvtranno as invtranno,invdate as trandate,invtot as tranamt from customer_servinv where custid = " + custid + " and invdate >= " + Stmts.DateStr(dt1) + " and invdate <= " + Stmts.DateStr(dt2));
                    if (dtx1.Rows.Count > 0)
                    {
                        foreach (DataRow dr1 in dtx1.Rows)
                        {
                            dr = dt.NewRow();
                            dr["compname"] = ProgSettings.compname.ToString();
                            dr["custid"] = custid;
                            dr["custname"] = cm.custname;
                            dr["billaddr"] = cm.billaddr;
                            dr["billcity"] = cm.billcity;
                            dr["invno"] = dr1["invtranno"];
                            dr["invdate"] = dr1["trandate"];
                            dr["Narration"] = "INVOICE";
                            double a = Convert.ToDouble(dr1["tranamt"]);
                            dr["InvAmt"] = a;
                            dr["PaidAmt"] = 0;
                            dr["OrderBy"] = 1;
                            dt.Rows.Add(dr);
                        }
                    }
                }

                // Only purchase type 2 is included. The amount paid goes in PaidAmt on the
                // customer's credit side, and rirnum is shown as the document number.
                DataTable dtpur = OleDb.MyTable.GetData("select rirnum, purdate, totpaid from customer_vpurchase where purdate >= " + Stmts.DateStr(dt1) + " and purdate <= " + Stmts.DateStr(dt2) + " and purchasetypeid = 2 and custid = " + custid);
                if (dtpur.Rows.Count > 0)
                {
                    foreach (DataRow dr1 in dtpur.Rows)
                    {
                        dr = dt.NewRow();
                        dr["compname"] = ProgSettings.compname.ToString();
                        dr["custid"] = custid;
                        dr["custname"] = cm.custname;
                        dr["billaddr"] = cm.billaddr;
                        dr["billcity"] = cm.billcity;
                        dr["invno"] = dr1["rirnum"];
                        dr["invdate"] = dr1["purdate"];
                        dr["Narration"] = "PURCHASE";
                        double a = Convert.ToDouble(dr1["totpaid"]);
                        dr["InvAmt"] = 0;
                        dr["PaidAmt"] = a;
                        dr["OrderBy"] = 2;
                        dt.Rows.Add(dr);
                    }
                }
                // Credit notes reduce the balance: their amount goes in PaidAmt with OrderBy 3.
                DataTable dtcre = OleDb.MyTable.GetData("select creditrn as invtranno, creditdate, creditamt from customer_credhead where creditdate >= " + Stmts.DateStr(dt1) + " and creditdate <= " + Stmts.DateStr(dt2) + " and custid = " + custid);
                if ((dtcre.Rows.Count > 0))
                {
                    foreach (DataRow dr1 in dtcre.Rows)
                    {
                        dr = dt.NewRow();
                        dr["compname"] = ProgSettings.compname.ToString();
                        dr["custid"] = custid;
                        dr["custname"] = cm.custname;
                        dr["billaddr"] = cm.billaddr;
                        dr["billcity"] = cm.billcity;
                        dr["invno"] = dr1["invtranno"];
                        dr["invdate"] = dr1["creditdate"];
                        dr["Narration"] = "CREDIT";
                        dr["InvAmt"] = 0;
                        dr["PaidAmt"] = Convert.ToDouble(dr1["creditamt"]);
                        dr["OrderBy"] = 3; dt.Rows.Add(dr);
                    }
                }
                // The closing balance is requested for the day after the period's last date. dt2
                // is then moved back, so the c/f row is dated the period's last day.
                dt2 = dt2.AddDays(1);
                double endamt = Payments.GetCustBal(custid, dt2);
                dt2 = dt2.AddDays(-1);
                dr = dt.NewRow();
                dr["compname"] = ProgSettings.compname.ToString();
                dr["custid"] = custid;
                dr["custname"] = cm.custname;
                dr["billaddr"] = cm.billaddr;
                dr["billcity"] = cm.billcity;
                dr["invno"] = string.Empty;
                dr["invdate"] = dt2;
                dr["Narration"] = "c/f";
                dr["OrderBy"] = 4;
                // The closing balance is split between the columns the same way as the opening
                // balance.
                if (endamt > 0)
                {
                    dr["InvAmt"] = endamt;
                    dr["PaidAmt"] = 0;
                }
                else
                {
                    dr["InvAmt"] = 0;
                    dr["PaidAmt"] = endamt;
                }
                dt.Rows.Add(dr);
                if (dt.Rows.Count == 0) { Msg.Warning("No Data For The Selected Criteria !!!"); return; }
                // Rows are sorted by customer, then block, then date. With a single customer, the
                // block and date decide the order.
                dt.DefaultView.Sort = "CustName asc,OrderBy asc,InvDate Asc";
                DataTable dt3 = dt.DefaultView.Table;
                // dtcust names the report layout, which matches the DataTable name given when the
                // table was created.
                Reporter.Show(dt3, "dtcust", "Customer Statement", new string[] { "Period :" }, new string[] { f.periodtext });
            }
            f.Close();
        }
        /// <summary>
        /// Lists material vouchers of the current company with a tax deduction above zero, under an
        /// EXTERNAL WHT title with the OutputVat layout.
        /// </summary>
        public static void ReportTaxMTReport()
        {
            frmRepParam f = new frmRepParam();
            f.ShowDlg("TAX REPORT (VAT)");
            if (f.DialogResult == DialogResult.OK)
            {
                DataTable dtx = OleDb.MyTable.GetData("select custname, invtranno, invdate, invtotal, taxdeduc from customer_mtvoucher where invdate >= " + Stmts.DateStr(f.dfrom) + " and invdate <= " + Stmts.DateStr(f.dto) + " and  compid = " + ProgSettings.compid + " and taxdeduc > 0 ");
                if (dtx.Rows.Count == 0) { Msg.Warning("No Data For The Selected Criteria !!!"); return; }
                Reporter.Show(dtx, "OutputVat", "EXTERNAL WHT", new string[] { "Period :" }, new string[] { f.periodtext });
            }
            f.Close();
        }

        /// <summary>
        /// Profit per item over the chosen period: quantity out times the item's unit cost from the
        /// ledger gives cost of sales, and sales value minus that gives profit.
        /// </summary>
        public static void ReportProfit()
        {
            DataTable dt = new DataTable("profit");
            dt.Columns.Add("compname", System.Type.GetType("System.String"));
            dt.Columns.Add("itemid", System.Type.GetType("System.Int32"));
            dt.Columns.Add("itemname", System.Type.GetType("System.String"));
            dt.Columns.Add("itemcode", System.Type.GetType("System.String"));
            dt.Columns.Add("qtyout", System.Type.GetType("System.Double"));
            dt.Columns.Add("salesvalue", System.Type.GetType("System.Double"));
            dt.Columns.Add("costsales", System.Type.GetType("System.Double"));
            dt.Columns.Add("profitamt", System.Type.GetType("System.Double"));

            frmRepParam f = new frmRepParam();
            f.ShowDlg("TAX REPORT (VAT)");
            if (f.DialogResult == DialogResult.OK)
            {
                // One row per item, so each item's totals are summed once. An item whose unit
                // cost differs between ledger rows is costed at the average of those costs.
                DataTable dt0 = OleDb.MyTable.GetData("select itemid, itemname, itemcode, avg(unitcost) as unitcost, max(catname) as catname from stockledger where compid = " + ProgSettings.compid + " group by itemid, itemname, itemcode order by itemname");
                if (dt0.Rows.Count > 0)
                {
                    // Declared outside the loop but reset for every item, so one item's totals
                    // never carry into the next.
                    double totsales = 0;
                    double totcost = 0;
                    double sales = 0;
                    double cost = 0;
                    foreach (DataRow dr0 in dt0.Rows)
                    {
                        totsales = 0;
                        totcost = 0;
                        sales = 0;
                        cost = 0;
                        // SQL SUM over no matching rows returns NULL rather than zero, which is
                        // why each column is checked against DBNull before it is converted. qtyout
                        // sums the negative balance-forward quantities as a positive quantity out.
                        // Rows where salesout is NULL count as 0.
                        DataRow dr = OleDb.MyTable.GetDataRow("select sum(case when storebalfwdqty > 0 then storebalfwdqty end) as storebalfwdqty, sum(case when storebalfwdqty < 0 then -storebalfwdqty end) as qtyout, sum(case when salesout is null then 0 else salesout end) as salesout from stockledger where trandate >= " + Stmts.DateStr(f.dfrom) + " and trandate <= " + Stmts.DateStr(f.dto) + " and compid = " + ProgSettings.compid + " and currcode = " + ProgSettings.curcode + " and itemid = " + dr0["itemid"]);
                        // Despite its name, totcost holds the quantity out, not money; it becomes
                        // cost only when multiplied by the unit cost below. This query also
                        // filters on currency; the otherstockledger query does not.
                        if (dr["qtyout"] != System.DBNull.Value) { totcost = Convert.ToDouble(dr["qtyout"]); }
                        if (dr["salesout"] != System.DBNull.Value) { totsales = Convert.ToDouble(dr["salesout"]); }
                        // When enabled, quantities and sales from otherstockledger are added to
                        // the same item's totals.
                        if (ProgSettings.otherinvrep == 1)
                        {
                            DataRow dr1 = OleDb.MyTable.GetDataRow("select sum(case when storebalfwdqty > 0 then storebalfwdqty end) as storebalfwdqty, sum(case when storebalfwdqty < 0 then -storebalfwdqty end) as qtyout, sum(case when salesout is null then 0 else salesout end) as salesout from otherstockledger where trandate >= " + Stmts.DateStr(f.dfrom) + " and trandate <= " + Stmts.DateStr(f.dto) + " and compid = " + ProgSettings.compid + " and itemid = " + dr0["itemid"]);
                            if (dr1["qtyout"] != System.DBNull.Value) { totcost += Convert.ToDouble(dr1["qtyout"]); }
                            if (dr1["salesout"] != System.DBNull.Value) { totsales += Convert.ToDouble(dr1["salesout"]); }
                        }
                        // Items with no quantity out in the period, including those with no ledger
                        // rows at all, get no report row.
                        if (totcost > 0)
                        {
                            DataRow dr2 = dt.NewRow();
                            dr2["compname"] = ProgSettings.compname;
                            dr2["itemid"] = dr0["itemid"];
                            dr2["itemname"] = dr0["itemname"];
                            dr2["itemcode"] = dr0["itemcode"];
                            dr2["qtyout"] = totcost;
                            dr2["salesvalue"] = totsales;
                            // Cost stays 0 when the averaged unit cost is null. For example, 10
                            // out at unit cost 2.5 with sales of 40 gives costsales 25 and
                            // profitamt 15.
                            if (dr0["unitcost"] != System.DBNull.Value) { cost = Convert.ToDouble(dr0["unitcost"]); }
                            double c = cost * totcost;
                            dr2["costsales"] = c;
                            dr2["profitamt"] = totsales - c;
                            dt.Rows.Add(dr2);
                        }
                    }
                    // Every item may be skipped even when the item list is not empty, so the empty
                    // check runs again on the built table.
                    if (dt.Rows.Count <= 0) { Msg.Warning("No Data For The Selected Criteria !!!"); return; }
                    // Unlike the other reports, the dates are passed as two separate DateFrom and
                    // DateTo parameters, formatted with ProgSettings.datefmt.
                    Reporter.Show(dt, "profit", "Profitreport.xml", new string[] { "DateFrom", "DateTo" }, new string[] { f.dfrom.ToString(ProgSettings.datefmt), f.dto.ToString(ProgSettings.datefmt) });
                }
                else
                {
                    Msg.Warning("No Data For The Selected Criteria !!!"); return;
                }
            }

            f.Close();
        }
        public static void ReportVat100()
        {
            DataTable dt = new DataTable("dtvat100");
            dt.Columns.Add("OrderBy", System.Type.GetType("System.Int32"));
            dt.Columns.Add("Barcode", System.Type.GetType("System.String"));
            dt.Columns.Add("ItemName", System.Type.GetType("System.String"));
            dt.Columns.Add("invno", System.Type.GetType("System.String"));
            dt.Columns.Add("invdate", System.Type.GetType("System.DateTime"));
            dt.Columns.Add("class", System.Type.GetType("System.String"));
            dt.Columns.Add("qty", System.Type.GetType("System.Double"));
        }
        /// <summary>
        /// Lists stock return notes (doctype RMATIN) for one store in the period, optionally
        /// narrowed to one customer.
        /// </summary>
        public static void ReportStockRetNoteList()
        {
            frmRepParam f = new frmRepParam();

            // Both panels are made visible before ShowDlg so the dialog offers the customer and
            // store choices.
            f.pnlcustname.Visible = true;
            f.pnlstorename.Visible = true;

            f.ShowDlg("STOCK RETURN NOTES");
            if (f.DialogResult == DialogResult.OK)
            {
                // A store name is required; the customer is optional.
                if (f.cbstorename.Text == string.Empty) { Msg.Warning("Invalid Storename!!!"); return; }
                DataTable dt = new DataTable();
                // An empty customer box means all customers. Otherwise the filter uses f.custid,
                // the id the dialog holds, not the text.
                if (f.cbcustname.Text == string.Empty)
                {
                    // Single quotes in the store name are doubled so the name stays inside its
                    // quoted SQL literal.
                    dt = OleDb.MyTable.GetData("select storetranno,ivdate,custname,billaddr,billcity,gross,discount,vat,totamt,vatable,cancel from customer_storemaster where ivdate >= " + Stmts.DateStr(f.dfrom) + " and ivdate <= " + Stmts.DateStr(f.dto) + "  and doctype = 'RMATIN' and storename = '" + f.cbstorename.Text.Replace("'", "''") + "' and compid = " + ProgSettings.compid + " order by custname,ivdate");
                }
                else
                {
                    dt = OleDb.MyTable.GetData("select storetranno,ivdate,custname,billaddr,billcity,gross,discount,vat,totamt,vatable,cancel from customer_storemaster where ivdate >= " + Stmts.DateStr(f.dfrom) + " and ivdate <= " + Stmts.DateStr(f.dto) + " and doctype = 'RMATIN' and custid  =" + f.custid + " and storename = '" + f.cbstorename.Text.Replace("'", "''") + "' and compid = " + ProgSettings.compid + " order by custname,ivdate");
                }
                if (dt.Rows.Count == 0) { Msg.Warning("No Data For The Selected Criteria !!!"); return; }
                // The period caption is built here from the two dates in the datefmt format,
                // joined with To.
                Reporter.Show(dt, "storemaster", "storemaster.xml", new string[] { "Period :" }, new string[] { f.dfrom.ToString(ProgSettings.datefmt) + " To " + f.dto.ToString(ProgSettings.datefmt) });
            }
            f.Close();
        }
    }
}
