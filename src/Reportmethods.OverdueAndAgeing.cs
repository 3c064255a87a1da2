/*
 * Builds report tables for sales by salesperson, overdue and due invoices, invoice ageing,
 * customer labels and sales by region, and hands each table to Reporter.Show. Most methods first
 * open a frmRepParam dialog and go on only when it returns OK. Each then builds a query from
 * ProgSettings.compid and the dialog's values and fills a DataTable through MyTable.GetData. The
 * invoice methods add computed columns row by row, then filter and sort the rows with
 * DataTable.Select. Their invtype argument (0, 1 or 2) picks both the query and the Payments
 * method that supplies the amount received. When no rows remain, Msg.Warning is shown and no
 * report opens.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CraveLibrary;
using SelvaZa.OleDb;
using FlexCell;

namespace SelvaZa
{
    public partial class Reportmethods
    {

        /// <summary>
        /// Lists sales for one salesperson over a chosen period, adding one extra amount per row
        /// that comes from a second query for each row.
        /// </summary>
        public static void ReportSalesSalesPerson()
        {
            frmRepParam p = new frmRepParam();
            // DialogResult is read as soon as ShowDlg returns, so the report is built only when
            // the user confirms the dialog.
            p.ShowDlg(ab.anc(-2057063983));

            if (p.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                System.Data.DataTable rpttable = null;

                // With multicur set to 1, a different query prefix is used. The rest of the text
                // is the same in both branches: the company id, the from and to dates in one
                // shared format, and p.sperid.
                if (ProgSettings.multicur == 1)
                {
                    rpttable = MyTable.GetData(ab.anc(-2057063835) + ProgSettings.compid + ab.anc(-2057051042) + p.dfrom.ToString(ab.anc(-2057088320))
                        + ab.anc(-2057051722) + p.dto.ToString(ab.anc(-2057088320)) + ab.anc(-2057063957) + p.sperid + ab.anc(-2057063946));
                }
                else
                {
                    rpttable = MyTable.GetData(ab.anc(-2057063627) + ProgSettings.compid + ab.anc(-2057051042) + p.dfrom.ToString(ab.anc(-2057088320))
                        + ab.anc(-2057051722) + p.dto.ToString(ab.anc(-2057088320)) + ab.anc(-2057063957) + p.sperid + ab.anc(-2057063946));
                }

                // Adds a column named by the same key that the loop below fills. Its type is
                // resolved from the same type name string used for the other amount columns in
                // these reports.
                rpttable.Columns.Add(new System.Data.DataColumn(ab.anc(-2057088020), Type.GetType(ab.anc(-2057087552))));

                foreach (System.Data.DataRow rw in rpttable.Rows)
                {
                    // Runs one query for each row, keyed on two values read from that row and
                    // bounded by the same period and salesperson as the main query. A table with N
                    // rows therefore costs N more round trips.
                    System.Data.DataRow frw = MyTable.GetDataRow(ab.anc(-2057064128) + rw[ab.anc(-2057088649)].ToString() 
                        + ab.anc(-2057051042) + p.dfrom.ToString(ab.anc(-2057088320)) + ab.anc(-2057051722) + p.dto.ToString(ab.anc(-2057088320))
                        + ab.anc(-2057063957) + p.sperid + ab.anc(-2057049763) + rw[ab.anc(-2057084589)].ToString() + ab.anc(-2057064402));

                    // Only the first column of the returned row is kept.
                    rw[ab.anc(-2057088020)] = frw[0];
                }

                // The empty check comes after the loop. Over zero rows the loop does nothing, so
                // this ordering is harmless.
                if (rpttable.Rows.Count == 0)
                {
                    Msg.Warning(ab.anc(-2057050600));
                    // The dialog is closed here because this return skips the Close call at the
                    // end of the method.
                    p.Close();
                    return;
                }

                // cur stays empty unless multicur is 1. It is passed as the final argument to
                // Reporter.Show.
                string cur = string.Empty;
                if (ProgSettings.multicur == 1)
                    cur = ab.anc(-2057084182);
                
                // The two caption values are the text shown in the dialog's period and salesperson
                // boxes at the moment it closed.
                SelvaZa.Reporter.Show(rpttable, ab.anc(-2057050575), ab.anc(-2057062782), new string[] { ab.anc(-2057050541), ab.anc(-2057062737) }, new string[] { p.cbPeriod3.Text, p.cbsalesper.Text }, cur);
            }
            p.Close();
        }

        /// <summary>
        /// Lists overdue invoices for the whole company, with no dialog. Today's date goes into the
        /// query. Only invtype 0, 1 and 2 select a query, so callers pass one of these.
        /// </summary>
        public static void ReportOverdueInvList(int invtype)
        {
            System.Data.DataTable maintable = null;

            if (invtype == 0)
            {
                maintable = MyTable.GetData(ab.anc(-2057062726) + ProgSettings.compid + ab.anc(-2057062875) + System.DateTime.Today.ToString(ab.anc(-2057088320)) + ab.anc(-2057062835));
            }
            else if (invtype == 1)
                maintable = MyTable.GetData(ab.anc(-2057062520) + ProgSettings.compid + ab.anc(-2057062875) + System.DateTime.Today.ToString(ab.anc(-2057088320)) + ab.anc(-2057062409));
            else if (invtype == 2)
                maintable = MyTable.GetData(ab.anc(-2057062609) + ProgSettings.compid + ab.anc(-2057062875) + System.DateTime.Today.ToString(ab.anc(-2057088320)) + ab.anc(-2057062409));

            // dt starts as an empty named table so that the Rows.Count check below still works
            // when the query returned no rows.
            System.Data.DataTable dt = new System.Data.DataTable(ab.anc(-2057076418));

            // The three columns are added after the query so that every returned row gets them
            // before the loop fills them.
            maintable.Columns.Add(ab.anc(-2057049544), Type.GetType(ab.anc(-2057087552))); //rec amt
            maintable.Columns.Add(ab.anc(-2057076416), Type.GetType(ab.anc(-2057087552))); //bal
            maintable.Columns.Add(ab.anc(-2057106046), Type.GetType(ab.anc(-2057087594))); //comp

            if (maintable.Rows.Count > 0)
            {
                foreach (System.Data.DataRow rw in maintable.Rows)
                {
                    double rec = 0;

                    // invtype 0 and 1 have their own lookups. Any other value falls through to
                    // GetOtherRecInv, which matches the third query.
                    if (invtype == 0)
                    {
                        rec = Payments.GetRecInv(Convert.ToInt32(rw[ab.anc(-2057088866)]));
                    }
                    else if (invtype == 1)
                    {
                        rec = Payments.GetServRecInv(Convert.ToInt32(rw[ab.anc(-2057088866)]));
                    }
                    else
                    {
                        rec = Payments.GetOtherRecInv(Convert.ToInt32(rw[ab.anc(-2057088866)]));
                    }

                    // The direct cast needs this column to come back as a boxed double. A DBNull
                    // or another numeric type throws InvalidCastException.
                    double due = (double)rw[ab.anc(-2057088020)];
                    rw[ab.anc(-2057049544)] = rec;
                    // The balance is the amount due less the amount received. For example, due
                    // 1200 and received 450 give a balance of 750.
                    rw[ab.anc(-2057076416)] = due - rec;
                    rw[ab.anc(-2057106046)] = ProgSettings.compname;
                }

                // Keeps only the rows that match the filter string, ordered by the sort string.
                // The same two strings are used in all four invoice reports.
                System.Data.DataRow[] rws = maintable.Select(ab.anc(-2057076400), ab.anc(-2057076382));
                // The column array is copied so that ToDataTable builds its result with the full
                // schema, including the three computed columns.
                System.Data.DataColumn[] clm = new System.Data.DataColumn[maintable.Columns.Count];
                maintable.Columns.CopyTo(clm, 0);
                dt = MyTable.ToDataTable(rws, clm, ab.anc(-2057076418));
            }

            // An empty query result and a result the filter removes entirely both end here.
            if (dt.Rows.Count == 0)
            {
                Msg.Warning(ab.anc(-2057050600));
                return;
            }

            // invtype changes only the caption value. The table name and report layout passed to
            // Reporter.Show are the same in each branch.
            if (invtype == 0)
            {
                SelvaZa.Reporter.Show(dt, ab.anc(-2057076418), ab.anc(-2057063273), new string[] { ab.anc(-2057075048) }, new string[] { ab.anc(-2057044864) });
            }
            else if (invtype == 1)
            {
                SelvaZa.Reporter.Show(dt, ab.anc(-2057076418), ab.anc(-2057063273), new string[] { ab.anc(-2057075048) }, new string[] { ab.anc(-2057044534) });
            }
            else
                SelvaZa.Reporter.Show(dt, ab.anc(-2057076418), ab.anc(-2057063273), new string[] { ab.anc(-2057075048) }, new string[] { ab.anc(-2057051466) });
        }

        /// <summary>
        /// Lists overdue invoices for one customer picked in the dialog. Today's date and p.custid
        /// both bound the query.
        /// </summary>
        public static void ReportOverdueInvCust(int invtype)
        {

            frmRepParam p = new frmRepParam();
            // The second date control is hidden. The query uses today's date rather than any date
            // taken from the dialog.
            p.HideDate2();
            p.ShowDlg(ab.anc(-2057050916));

            if (p.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                System.Data.DataTable maintable = null;

                // The invtype 0 query ends with a different suffix from types 1 and 2.
                // ReportDueInvCust and ReportAgeingInvCust build the same queries without the
                // segment that carries today's date.
                if (invtype == 0)
                {
                    maintable = MyTable.GetData(ab.anc(-2057063238) + ProgSettings.compid + ab.anc(-2057062875) + System.DateTime.Today.ToString(ab.anc(-2057088320))
                    + ab.anc(-2057049387) + p.custid + ab.anc(-2057076728));
                }
                else if (invtype == 1)
                    maintable = MyTable.GetData(ab.anc(-2057063366) + ProgSettings.compid + ab.anc(-2057062875) + System.DateTime.Today.ToString(ab.anc(-2057088320))
                        + ab.anc(-2057049387) + p.custid + ab.anc(-2057076320));
                else if (invtype == 2)
                    maintable = MyTable.GetData(ab.anc(-2057062978) + ProgSettings.compid + ab.anc(-2057062875) + System.DateTime.Today.ToString(ab.anc(-2057088320))
                        + ab.anc(-2057049387) + p.custid + ab.anc(-2057076320));


                System.Data.DataTable dt = new System.Data.DataTable(ab.anc(-2057076418));

                maintable.Columns.Add(ab.anc(-2057049544), Type.GetType(ab.anc(-2057087552))); //rec amt
                maintable.Columns.Add(ab.anc(-2057076416), Type.GetType(ab.anc(-2057087552))); //bal
                maintable.Columns.Add(ab.anc(-2057106046), Type.GetType(ab.anc(-2057087594))); //comp

                if (maintable.Rows.Count > 0)
                {
                    foreach (System.Data.DataRow rw in maintable.Rows)
                    {
                        double rec = 0;

                        // Each invtype here is matched explicitly. With any other value, rec stays
                        // 0 and the balance equals the full amount due.
                        if (invtype == 0)
                        {
                            rec = Payments.GetRecInv(Convert.ToInt32(rw[ab.anc(-2057088866)]));
                        }
                        else if (invtype == 1)
                        {
                            rec = Payments.GetServRecInv(Convert.ToInt32(rw[ab.anc(-2057088866)]));
                        }
                        else if (invtype == 2)
                        {
                            rec = Payments.GetOtherRecInv(Convert.ToInt32(rw[ab.anc(-2057088866)]));
                        }

                        double due = (double)rw[ab.anc(-2057088020)];
                        rw[ab.anc(-2057049544)] = rec;
                        rw[ab.anc(-2057076416)] = due - rec;
                        rw[ab.anc(-2057106046)] = ProgSettings.compname;
                    }

                    // The same filter and sort as the company-wide list, so both reports select
                    // rows by the same rule.
                    System.Data.DataRow[] rws = maintable.Select(ab.anc(-2057076400), ab.anc(-2057076382));
                    System.Data.DataColumn[] clm = new System.Data.DataColumn[maintable.Columns.Count];
                    maintable.Columns.CopyTo(clm, 0);
                    dt = MyTable.ToDataTable(rws, clm, ab.anc(-2057076418));
                }

                if (dt.Rows.Count == 0)
                {
                    Msg.Warning(ab.anc(-2057050600));
                    return;
                }

                if (invtype == 0)
                {
                    // The same report layout key is shared with ReportDueInvCust. Only the caption
                    // value tells the overdue and due variants apart.
                    SelvaZa.Reporter.Show(dt, ab.anc(-2057076418), ab.anc(-2057063105), new string[] { ab.anc(-2057075048) }, new string[] { ab.anc(-2057044828) });
                }
                else if (invtype == 1)
                    SelvaZa.Reporter.Show(dt, ab.anc(-2057076418), ab.anc(-2057063105), new string[] { ab.anc(-2057075048) }, new string[] { ab.anc(-2057044512) });
                else if (invtype == 2)
                    SelvaZa.Reporter.Show(dt, ab.anc(-2057076418), ab.anc(-2057063105), new string[] { ab.anc(-2057075048) }, new string[] { ab.anc(-2057051414) });
            }

            p.Close();
        }

        /// <summary>
        /// Lists invoices for one customer without the today's-date condition, so the selection
        /// rests on the customer id and the filter applied below.
        /// </summary>
        public static void ReportDueInvCust(int invtype)
        {
            frmRepParam p = new frmRepParam();
            p.HideDate2();
            p.ShowDlg(ab.anc(-2057050916));

            if (p.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                System.Data.DataTable maintable = null;

                if (invtype == 0)
                {
                    // The segment joining the company id to p.custid differs from the overdue
                    // version, and no date is added to the text.
                    maintable = MyTable.GetData(ab.anc(-2057063238) + ProgSettings.compid + ab.anc(-2057075159)
                    + p.custid + ab.anc(-2057076728));
                }
                else if (invtype == 1)
                    maintable = MyTable.GetData(ab.anc(-2057063366) + ProgSettings.compid + ab.anc(-2057075159)
                        + p.custid + ab.anc(-2057076320));
                else if (invtype == 2)
                    maintable = MyTable.GetData(ab.anc(-2057062978) + ProgSettings.compid + ab.anc(-2057075159)
                        + p.custid + ab.anc(-2057076320));


                System.Data.DataTable dt = new System.Data.DataTable(ab.anc(-2057076418));

                maintable.Columns.Add(ab.anc(-2057049544), Type.GetType(ab.anc(-2057087552))); //rec amt
                maintable.Columns.Add(ab.anc(-2057076416), Type.GetType(ab.anc(-2057087552))); //bal
                maintable.Columns.Add(ab.anc(-2057106046), Type.GetType(ab.anc(-2057087594))); //comp

                if (maintable.Rows.Count > 0)
                {
                    foreach (System.Data.DataRow rw in maintable.Rows)
                    {
                        double rec = 0;

                        if (invtype == 0)
                        {
                            rec = Payments.GetRecInv(Convert.ToInt32(rw[ab.anc(-2057088866)]));
                        }
                        else if (invtype == 1)
                        {
                            rec = Payments.GetServRecInv(Convert.ToInt32(rw[ab.anc(-2057088866)]));
                        }
                        else if (invtype == 2)
                        {
                            rec = Payments.GetOtherRecInv(Convert.ToInt32(rw[ab.anc(-2057088866)]));
                        }

                        // As in the other reports, the amount column has to come back as a double
                        // for this cast to work.
                        double due = (double)rw[ab.anc(-2057088020)];
                        rw[ab.anc(-2057049544)] = rec;
                        rw[ab.anc(-2057076416)] = due - rec;
                        rw[ab.anc(-2057106046)] = ProgSettings.compname;
                    }

                    System.Data.DataRow[] rws = maintable.Select(ab.anc(-2057076400), ab.anc(-2057076382));
                    System.Data.DataColumn[] clm = new System.Data.DataColumn[maintable.Columns.Count];
                    maintable.Columns.CopyTo(clm, 0);
                    // The result table keeps the schema of maintable, so the report receives the
                    // received amount, the balance and the company name.
                    dt = MyTable.ToDataTable(rws, clm, ab.anc(-2057076418));
                }

                if (dt.Rows.Count == 0)
                {
                    Msg.Warning(ab.anc(-2057050600));
                    return;
                }

                if (invtype == 0)
                {
                    SelvaZa.Reporter.Show(dt, ab.anc(-2057076418), ab.anc(-2057063105), new string[] { ab.anc(-2057075048) }, new string[] { ab.anc(-2057063098) });
                }
                else if (invtype == 1)
                    SelvaZa.Reporter.Show(dt, ab.anc(-2057076418), ab.anc(-2057063105), new string[] { ab.anc(-2057075048) }, new string[] { ab.anc(-2057063043) });
                else if (invtype == 2)
                    SelvaZa.Reporter.Show(dt, ab.anc(-2057076418), ab.anc(-2057063105), new string[] { ab.anc(-2057075048) }, new string[] { ab.anc(-2057061742) });
            }

            // Close runs after the OK branch, and also when the user cancels the dialog.
            p.Close();
        }

        /// <summary>
        /// Uses the same queries as ReportDueInvCust. It also splits each balance into age buckets
        /// measured from a date in the row up to today.
        /// </summary>
        public static void ReportAgeingInvCust(int invtype)
        {
            frmRepParam p = new frmRepParam();
            p.HideDate2();
            p.ShowDlg(ab.anc(-2057050916));

            if (p.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                System.Data.DataTable maintable = null;

                if (invtype == 0)
                {
                    maintable = MyTable.GetData(ab.anc(-2057063238) + ProgSettings.compid + ab.anc(-2057075159)
                    + p.custid + ab.anc(-2057076728));
                }
                else if (invtype == 1)
                    maintable = MyTable.GetData(ab.anc(-2057063366) + ProgSettings.compid + ab.anc(-2057075159)
                        + p.custid + ab.anc(-2057076320));
                else if (invtype == 2)
                    maintable = MyTable.GetData(ab.anc(-2057062978) + ProgSettings.compid + ab.anc(-2057075159)
                        + p.custid + ab.anc(-2057076320));


                System.Data.DataTable dt = new System.Data.DataTable(ab.anc(-2057076418));

                maintable.Columns.Add(ab.anc(-2057049544), Type.GetType(ab.anc(-2057087552))); //rec amt
                maintable.Columns.Add(ab.anc(-2057076416), Type.GetType(ab.anc(-2057087552))); //bal
                maintable.Columns.Add(ab.anc(-2057106046), Type.GetType(ab.anc(-2057087594))); //comp

                // These five bucket columns are filled per row below. At most one of them receives
                // the balance.
                maintable.Columns.Add(ab.anc(-2057061687), Type.GetType(ab.anc(-2057087552))); //amt 15
                maintable.Columns.Add(ab.anc(-2057061691), Type.GetType(ab.anc(-2057087552))); //amt 30
                maintable.Columns.Add(ab.anc(-2057061679), Type.GetType(ab.anc(-2057087552))); //amt 45
                maintable.Columns.Add(ab.anc(-2057061651), Type.GetType(ab.anc(-2057087552))); //amt 60
                maintable.Columns.Add(ab.anc(-2057061639), Type.GetType(ab.anc(-2057087552))); //amt 60+

                if (maintable.Rows.Count > 0)
                {
                    foreach (System.Data.DataRow rw in maintable.Rows)
                    {
                        double rec = 0;

                        if (invtype == 0)
                        {
                            rec = Payments.GetRecInv(Convert.ToInt32(rw[ab.anc(-2057088866)]));
                        }
                        else if (invtype == 1)
                        {
                            rec = Payments.GetServRecInv(Convert.ToInt32(rw[ab.anc(-2057088866)]));
                        }
                        else if (invtype == 2)
                        {
                            rec = Payments.GetOtherRecInv(Convert.ToInt32(rw[ab.anc(-2057088866)]));
                        }

                        double due = (double)rw[ab.anc(-2057088020)];
                        rw[ab.anc(-2057049544)] = rec;
                        rw[ab.anc(-2057076416)] = due - rec;

                        // The buckets are set to zero first, so the buckets a row doesn't fall
                        // into hold 0 rather than DBNull when the report sums them.
                        rw[ab.anc(-2057061687)] = 0;
                        rw[ab.anc(-2057061691)] = 0;
                        rw[ab.anc(-2057061679)] = 0;
                        rw[ab.anc(-2057061651)] = 0;
                        rw[ab.anc(-2057061639)] = 0;

                        // Convert.ToDateTime needs a date value in this column. A DBNull throws
                        // InvalidCastException.
                        DateTime startdate = Convert.ToDateTime(rw[ab.anc(-2057088082)]);
                        DateTime enddate = DateTime.Today;
                        // Today has no time of day, so an invoice dated 40 days ago at midnight
                        // gives exactly 40.0.
                        double res = enddate.Subtract(startdate).TotalDays;

                        // An age of 40 fails the first two tests and passes the third, so its
                        // balance goes into the 45-day column. A future-dated invoice gives a
                        // negative age and lands in the first bucket.
                        if (res <= 15d)
                        {
                            rw[ab.anc(-2057061687)] = due - rec;
                        }
                        else if (res >= 16d && res <= 30d)
                        {
                            rw[ab.anc(-2057061691)] = due - rec;
                        }
                        else if (res >= 31d && res <= 45d)
                        {
                            rw[ab.anc(-2057061679)] = due - rec;
                        }
                        else if (res >= 46d && res <= 60d)
                        {
                            rw[ab.anc(-2057061651)] = due - rec;
                        }
                        else if (res > 60d)
                        {
                            rw[ab.anc(-2057061639)] = due - rec;
                        }

                        // The company name is set after bucketing. This matches the other reports,
                        // where it is set last in each row.
                        rw[ab.anc(-2057106046)] = ProgSettings.compname;
                    }

                    System.Data.DataRow[] rws = maintable.Select(ab.anc(-2057076400), ab.anc(-2057076382));
                    System.Data.DataColumn[] clm = new System.Data.DataColumn[maintable.Columns.Count];
                    maintable.Columns.CopyTo(clm, 0);
                    // The same filter and sort as the other invoice reports are applied after the
                    // buckets are filled, so the bucket values travel with the rows they belong
                    // to.
                    dt = MyTable.ToDataTable(rws, clm, ab.anc(-2057076418));
                }

                if (dt.Rows.Count == 0)
                {
                    Msg.Warning(ab.anc(-2057050600));
                    return;
                }

                if (invtype == 0)
                {
                    // The ageing report uses its own layout key. The caption again depends only on
                    // invtype.
                    SelvaZa.Reporter.Show(dt, ab.anc(-2057076418), ab.anc(-2057061879), new string[] { ab.anc(-2057075048) }, new string[] { ab.anc(-2057061860) });
                }
                else if (invtype == 1)
                    SelvaZa.Reporter.Show(dt, ab.anc(-2057076418), ab.anc(-2057061879), new string[] { ab.anc(-2057075048) }, new string[] { ab.anc(-2057044674) });
                else if (invtype == 2)
                    SelvaZa.Reporter.Show(dt, ab.anc(-2057076418), ab.anc(-2057061879), new string[] { ab.anc(-2057075048) }, new string[] { ab.anc(-2057061835) });
            }

            p.Close();
        }

        /// <summary>
        /// Loads customer label data for the current company and shows it, without any dialog step.
        /// </summary>
        public static void ReportCustLabel()
        {
            frmRepParam p = new frmRepParam();

            System.Data.DataTable rpttable = new System.Data.DataTable(ab.anc(-2057046341));
            // The query is bound only by ProgSettings.compid. The table it returns replaces the
            // one created on the line above.
            rpttable = MyTable.GetData(ab.anc(-2057068613) + ProgSettings.compid + ab.anc(-2057068588));

            if (rpttable.Rows.Count == 0)
            {
                Msg.Warning(ab.anc(-2057050600));
                return;
            }

            // This overload is called with no caption arrays, so the label report gets only the
            // table, its name and the layout key.
            Reporter.Show(rpttable, ab.anc(-2057046341), ab.anc(-2057076870));
        }

        /// <summary>
        /// Shows sales by region for a chosen period. When otherinvrep is 1, rows from a second
        /// source covering the same period are merged in.
        /// </summary>
        public static void ReportSalesRegion()
        {
            frmRepParam p = new frmRepParam();
            p.ShowDlg(ab.anc(-2057052120));

            if (p.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                System.Data.DataTable rpttable, rptothtable;

                // The period bounds are formatted with the same date format string used throughout
                // these reports, followed by the company id.
                rpttable = MyTable.GetData(ab.anc(-2057061784) + p.dfrom.ToString(ab.anc(-2057088320)) + ab.anc(-2057051722) + p.dto.ToString(ab.anc(-2057088320))
                    + ab.anc(-2057051708) + ProgSettings.compid + ab.anc(-2057061386));


                if (ProgSettings.otherinvrep == 1)
                {
                    // This query uses the same period and company bounds as the main one but its
                    // own prefix and suffix, so its rows cover the same window.
                    rptothtable = MyTable.GetData(ab.anc(-2057061587) + p.dfrom.ToString(ab.anc(-2057088320)) + ab.anc(-2057051722) + p.dto.ToString(ab.anc(-2057088320))
                    + ab.anc(-2057051708) + ProgSettings.compid + ab.anc(-2057062222));
                    if (rptothtable.Rows.Count > 0)
                    {
                        foreach (DataRow rw in rptothtable.Rows)
                        {
                            // NewRow takes the schema of rpttable, so the main query must return
                            // every column named in the copies below, or the indexer throws
                            // ArgumentException.
                            System.Data.DataRow dr = rpttable.NewRow();
                            // Ten columns are copied by name. Any other column in rpttable stays
                            // DBNull for the merged rows.
                            dr[ab.anc(-2057062189)] = rw[ab.anc(-2057062189)];
                            dr[ab.anc(-2057106046)] = rw[ab.anc(-2057106046)];
                            dr[ab.anc(-2057086995)] = rw[ab.anc(-2057086995)];
                            dr[ab.anc(-2057087419)] = rw[ab.anc(-2057087419)];
                            dr[ab.anc(-2057088406)] = rw[ab.anc(-2057088406)];
                            dr[ab.anc(-2057088055)] = rw[ab.anc(-2057088055)];
                            dr[ab.anc(-2057088062)] = rw[ab.anc(-2057088062)];
                            dr[ab.anc(-2057088034)] = rw[ab.anc(-2057088034)];
                            dr[ab.anc(-2057064257)] = rw[ab.anc(-2057064257)];
                            dr[ab.anc(-2057088020)] = rw[ab.anc(-2057088020)];
                            rpttable.Rows.Add(dr);
                        }
                    }
                    // The values have already been copied into rpttable, so clearing the second
                    // table leaves the merged rows in place.
                    rptothtable.Clear();
                }
                
                // The empty check runs after the merge, so a period with rows only in the second
                // source still produces a report.
                if (rpttable.Rows.Count == 0)
                {
                    Msg.Warning(ab.anc(-2057050600));
                    return;
                }

                // The caption value is p.periodtext, taken from the dialog after it returned OK.
                SelvaZa.Reporter.Show(rpttable, ab.anc(-2057050575), ab.anc(-2057062162), new string[] { ab.anc(-2057050541) }, new string[] { p.periodtext });
            }

            p.Close();
        }
    }
}
