/*
 * These methods fetch company-scoped lists, such as purchase orders, customers, products,
 * quotations, invoices, sales orders and proforma invoices, and pass each result to Reporter.Show.
 * Many start with a frmRepParam dialog and continue only on DialogResult.OK. Each builds its query
 * by joining ab.anc text pieces with values from the dialog (date range, customer id or group
 * name) and ProgSettings.compid, then calls MyTable.GetData. An empty result shows Msg.Warning
 * instead of a report. The invoice methods add columns to the fetched table, fill them row by row,
 * and in two cases filter and sort the rows into a second table. All shared state is read from the
 * static ProgSettings values multicur, compid, hidestax and compname.
 */
namespace SelvaZa
{
    using SelvaZa.OleDb;
    using BraviTia;
    using System;
    using System.Data;
    using System.Windows.Forms;

    public partial class Reportmethods
    {
        /// <summary>
        /// Shows the date-range dialog, then reads a purchase-order list between frm.dfrom and
        /// frm.dto for the current company. ProgSettings.multicur chooses the first query piece and
        /// whether a currency field name goes to the report. ProgSettings.hidestax chooses which of
        /// two report names is used.
        /// </summary>
        public static void ReportPOList()
        {
            frmRepParam frm = new frmRepParam();
            // frm.dfrom, frm.dto and frm.periodtext are read only after the OK check below, so
            // they are the values the user confirmed.
            frm.ShowDlg(ab.anc(-2057052120));
            if (frm.DialogResult == DialogResult.OK)
            {
                DataTable dat;
                // The two branches build nine pieces that differ only in cmd[0]. Inside this
                // branch cmd[1] always renders as "1". The else branch renders whatever multicur
                // holds, for example "0".
                if (ProgSettings.multicur == 1)
                {
                    string[] cmd = new string[9];
                    cmd[0] = ab.anc(-2057070288);
                    cmd[1] = ProgSettings.multicur.ToString();
                    cmd[2] = ab.anc(-2057068851);
                    // Both dates use the same format string, so start and end appear in the query
                    // text in the same layout.
                    cmd[3] = frm.dfrom.ToString(ab.anc(-2057088320));
                    cmd[4] = ab.anc(-2057051722);
                    cmd[5] = frm.dto.ToString(ab.anc(-2057088320));
                    cmd[6] = ab.anc(-2057051708);
                    cmd[7] = ProgSettings.compid.ToString();
                    cmd[8] = ab.anc(-2057068813);
                    // string.Concat joins the pieces with no separator, so any spacing, quoting or
                    // keywords between values must already be inside the ab.anc pieces.
                    dat = MyTable.GetData(string.Concat(cmd));
                }
                else
                {
                    string[] cmd = new string[9];
                    cmd[0] = ab.anc(-2057069032);
                    cmd[1] = ProgSettings.multicur.ToString();
                    cmd[2] = ab.anc(-2057068851);
                    cmd[3] = frm.dfrom.ToString(ab.anc(-2057088320));
                    cmd[4] = ab.anc(-2057051722);
                    cmd[5] = frm.dto.ToString(ab.anc(-2057088320));
                    cmd[6] = ab.anc(-2057051708);
                    cmd[7] = ProgSettings.compid.ToString();
                    cmd[8] = ab.anc(-2057068813);
                    dat = MyTable.GetData(string.Concat(cmd));
                }
                if (dat.Rows.Count == 0)
                {
                    Msg.Warning(ab.anc(-2057050600));
                    return;
                }
                else
                {
                    // curfield stays the empty string unless multicur is 1. It is passed as the
                    // last argument to Reporter.Show in both hidestax branches.
                    string curfield = string.Empty;
                    if (ProgSettings.multicur == 1)
                    {
                        curfield = ab.anc(-2057084182);
                    }
                    // textsran and repPar are parallel one-element arrays. The first holds a fixed
                    // label and the second holds the period text from the dialog at the same
                    // index.
                    string[] textsran = new string[] { ab.anc(-2057050541) };
                    string[] repPar = new string[] { frm.periodtext };
                    // The two calls differ only in the third argument, the report name. The data,
                    // label, period and currency field stay the same.
                    if (ProgSettings.hidestax == 1)
                    {
                        Reporter.Show(dat, ab.anc(-2057070148), ab.anc(-2057068668), textsran, repPar, curfield);
                    }
                    else
                    {
                        Reporter.Show(dat, ab.anc(-2057070148), ab.anc(-2057068632), textsran, repPar, curfield);
                    }
                }
            }
            // Runs on both the OK path that shows a report and the path where the dialog was not
            // confirmed.
            frm.Close();
        }

        /// <summary>
        /// Opens no dialog. The query is the company id placed between two fixed pieces, and the
        /// result goes to the three-argument Reporter.Show with a title and a second name.
        /// </summary>
        public static void ReportCustomerList()
        {
            string cmd = ab.anc(-2057068613) + ProgSettings.compid.ToString() + ab.anc(-2057068588);
            DataTable dat = MyTable.GetData(cmd);
            if (dat.Rows.Count == 0)
            {
                Msg.Warning(ab.anc(-2057050600));
            }
            else
            {
                string cur = ab.anc(-2057068545);
                string titsran = ab.anc(-2057046341);
                Reporter.Show(dat, titsran, cur);
            }
        }

        /// <summary>
        /// Works like ReportCustomerList with product pieces. The closing piece and the title
        /// string are the same ones ReportProductListGrp uses, so the two product reports share
        /// that query ending and title.
        /// </summary>
        public static void ReportProductList()
        {
            string cmd = ab.anc(-2057068800) + ProgSettings.compid.ToString() + ab.anc(-2057096439);
            DataTable dat = MyTable.GetData(cmd);
            if (dat.Rows.Count == 0)
            {
                Msg.Warning(ab.anc(-2057050600));
            }
            else
            {
                string cur = ab.anc(-2057068739);
                string titsran = ab.anc(-2057096685);
                Reporter.Show(dat, titsran, cur);
            }
        }

        /// <summary>
        /// Shows a group dialog and lists the products of the chosen group for the current company.
        /// </summary>
        public static void ReportProductListGrp()
        {
            frmRepParam frm = new frmRepParam();
            frm.ShowDlg(ab.anc(-2057048932));
            if (frm.DialogResult == DialogResult.OK)
            {
                // A null group name becomes empty. Each single quote is doubled, which is how SQL
                // writes a quote inside a quoted literal, so A'B becomes A''B and the name cannot
                // close the literal early.
                string groupname = (frm.groupname ?? string.Empty).Replace("'", "''");
                // The group name comes before the company id, and the closing piece matches
                // ReportProductList.
                string[] cmd = new string[] { ab.anc(-2057068722), groupname, ab.anc(-2057096943), ProgSettings.compid.ToString(), ab.anc(-2057096439) };
                DataTable dat = MyTable.GetData(string.Concat(cmd));
                if (dat.Rows.Count == 0)
                {
                    Msg.Warning(ab.anc(-2057050600));
                    return;
                }
                string textsran = ab.anc(-2057096685);
                string cur = ab.anc(-2057068673);
                Reporter.Show(dat, textsran, cur);
            }
        }

        /// <summary>
        /// Opens no dialog. MultiCurrency selects the first query piece and whether a currency
        /// field name is passed to the report.
        /// </summary>
        public static void ReportPendQuot(bool MultiCurrency)
        {
            DataTable dat;
            if (MultiCurrency)
            {
                // The company id is inserted three times, between four pieces, so each part of the
                // query that needs it gets the same value. Only the first piece differs from the
                // else branch.
                string[] cmd = new string[] { ab.anc(-2057069433), ProgSettings.compid.ToString(), ab.anc(-2057069537), ProgSettings.compid.ToString(), ab.anc(-2057069459), ProgSettings.compid.ToString(), ab.anc(-2057069125) };
                dat = MyTable.GetData(string.Concat(cmd));
            }
            else
            {
                string[] cmd = new string[] { ab.anc(-2057069115), ProgSettings.compid.ToString(), ab.anc(-2057069537), ProgSettings.compid.ToString(), ab.anc(-2057069459), ProgSettings.compid.ToString(), ab.anc(-2057069125) };
                dat = MyTable.GetData(string.Concat(cmd));
            }
            // The warning is shown for both currency modes. Otherwise both calls use the same
            // first report name and differ in the second name and the currency argument.
            if (dat.Rows.Count == 0)
            {
                Msg.Warning(ab.anc(-2057050600));
            }
            else if (MultiCurrency)
            {
                // The currency field string is the same one ReportPOList passes as curfield when
                // multicur is 1.
                Reporter.Show(dat, ab.anc(-2057069245), ab.anc(-2057069232), ab.anc(-2057084182));
            }
            else
            {
                Reporter.Show(dat, ab.anc(-2057069245), ab.anc(-2057069209));
            }
        }

        /// <summary>
        /// Shows the date-range dialog and reads quotations for the period and company. The pieces
        /// follow this order: prefix, from date, separator, to date, separator, company id, suffix.
        /// Only the prefix depends on MultiCurrency.
        /// </summary>
        public static void ReportQuotList(bool MultiCurrency)
        {
            frmRepParam frm = new frmRepParam();
            frm.ShowDlg(ab.anc(-2057052120));
            if (frm.DialogResult == DialogResult.OK)
            {
                DataTable dat = null;
                if (MultiCurrency)
                {
                    string[] cmd = new string[] { ab.anc(-2057076088), frm.dfrom.ToString(ab.anc(-2057088320)), ab.anc(-2057051722), frm.dto.ToString(ab.anc(-2057088320)), ab.anc(-2057051708), ProgSettings.compid.ToString(), ab.anc(-2057076206) };
                    dat = MyTable.GetData(string.Concat(cmd));
                }
                else
                {
                    string[] cmd = new string[] { ab.anc(-2057076163), frm.dfrom.ToString(ab.anc(-2057088320)), ab.anc(-2057051722), frm.dto.ToString(ab.anc(-2057088320)), ab.anc(-2057051708), ProgSettings.compid.ToString(), ab.anc(-2057076206) };
                    dat = MyTable.GetData(string.Concat(cmd));
                }
                // Declaring dat as null first does not matter here, because both branches assign
                // it before this check.
                if (dat.Rows.Count == 0)
                {
                    Msg.Warning(ab.anc(-2057050600));
                }
                else
                {
                    // Both branches set reportFile and textsran the same way. They differ in the
                    // second report name and in whether the currency field string is appended.
                    string[] textsran;
                    string reportFile;
                    if (MultiCurrency)
                    {
                        reportFile = ab.anc(-2057069245);
                        textsran = new string[] { ab.anc(-2057050541) };
                        string[] repPar = new string[] { frm.periodtext };
                        Reporter.Show(dat, reportFile, ab.anc(-2057075763), textsran, repPar, ab.anc(-2057084182));
                    }
                    else
                    {
                        reportFile = ab.anc(-2057069245);
                        textsran = new string[] { ab.anc(-2057050541) };
                        string[] repPar = new string[] { frm.periodtext };
                        Reporter.Show(dat, reportFile, ab.anc(-2057075760), textsran, repPar);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same seven-piece date-range layout and suffix as ReportQuotList with one fixed
        /// prefix, and always uses the non-currency call shape.
        /// </summary>
        public static void ReportServQuotList()
        {
            frmRepParam frm = new frmRepParam();
            frm.ShowDlg(ab.anc(-2057052120));
            if (frm.DialogResult == DialogResult.OK)
            {
                string[] cmd = new string[] { ab.anc(-2057075739), frm.dfrom.ToString(ab.anc(-2057088320)), ab.anc(-2057051722), frm.dto.ToString(ab.anc(-2057088320)), ab.anc(-2057051708), ProgSettings.compid.ToString(), ab.anc(-2057076206) };
                DataTable dat = MyTable.GetData(string.Concat(cmd));
                if (dat.Rows.Count == 0)
                {
                    Msg.Warning(ab.anc(-2057050600));
                }
                else
                {
                    string[] textsran = new string[] { ab.anc(-2057050541) };
                    string[] repPar = new string[] { frm.periodtext };
                    // The first report name is the one shared with the quotation reports.
                    Reporter.Show(dat, ab.anc(-2057069245), ab.anc(-2057075856), textsran, repPar);
                }
            }
        }

        /// <summary>
        /// Lists due invoices for the current company. invtype selects the query here and the
        /// payment lookup inside the loop: 0 uses GetRecInv, 1 uses GetServRecInv and 2 uses
        /// GetOtherRecInv. The two choices must stay matched so payments are read for the same kind
        /// of invoice that was fetched.
        /// </summary>
        public static void ReportInvDueList(int invtype)
        {
            DataTable dat = null;
            if (invtype == 0)
            {
                dat = MyTable.GetData(ab.anc(-2057076583) + ProgSettings.compid.ToString() + ab.anc(-2057076728));
            }
            else if (invtype == 1)
            {
                dat = MyTable.GetData(ab.anc(-2057076675) + ProgSettings.compid.ToString() + ab.anc(-2057076320));
            }
            else if (invtype == 2)
            {
                dat = MyTable.GetData(ab.anc(-2057076274) + ProgSettings.compid.ToString() + ab.anc(-2057076320));
            }
            DataTable otable = new DataTable(ab.anc(-2057076418));
            dat.Columns.Add(ab.anc(-2057049544), Type.GetType(ab.anc(-2057087552)));
            dat.Columns.Add(ab.anc(-2057076416), Type.GetType(ab.anc(-2057087552)));
            dat.Columns.Add(ab.anc(-2057106046), Type.GetType(ab.anc(-2057087594)));
            if (dat.Rows.Count > 0)
            {
                foreach (DataRow initableRow in dat.Rows)
                {
                    // The id cell is turned into text and parsed. A non-numeric or empty value
                    // makes Convert.ToInt32 throw FormatException.
                    int invid = Convert.ToInt32(initableRow[ab.anc(-2057088866)].ToString());
                    double paid = 0.0;
                    if (invtype == 0)
                    {
                        paid = Payments.GetRecInv(invid);
                    }
                    else if (invtype == 1)
                    {
                        paid = Payments.GetServRecInv(invid);
                    }
                    else if (invtype == 2)
                    {
                        paid = Payments.GetOtherRecInv(invid);
                    }
                    // This is an unboxing cast, so the amount column must hold double values. A
                    // decimal or int cell would throw InvalidCastException.
                    double invamount = (double) initableRow[ab.anc(-2057088020)];
                    initableRow[ab.anc(-2057049544)] = paid;
                    // The balance is the invoice amount minus what the lookup reports as received.
                    // For example, an amount of 250.0 with 100.0 received stores 150.0. Every row
                    // also gets the same company name.
                    initableRow[ab.anc(-2057076416)] = invamount - paid;
                    initableRow[ab.anc(-2057106046)] = ProgSettings.compname;
                }
                // Select runs after the loop, so its filter and sort expressions can use the paid
                // and balance values just filled in. The result is an array of rows that still
                // belong to dat.
                DataRow[] initables = dat.Select(ab.anc(-2057076400), ab.anc(-2057076382));
                // The full column list, including the three added columns, is copied so
                // MyTable.ToDataTable can build a table with the same shape under the fixed table
                // name.
                DataColumn[] columns = new DataColumn[dat.Columns.Count];
                dat.Columns.CopyTo(columns, 0);
                otable = MyTable.ToDataTable(initables, columns, ab.anc(-2057076418));
            }
            // The same warning covers an empty query and a filter that keeps no rows.
            if (otable.Rows.Count == 0)
            {
                Msg.Warning(ab.anc(-2057050600));
            }
            else if (invtype == 0)
            {
                // The three invtype branches differ only in the single parameter value. The table
                // name, report name and parameter label are the same in each.
                Reporter.Show(otable, ab.anc(-2057076418), ab.anc(-2057076362), new string[] { ab.anc(-2057075048) }, new string[] { ab.anc(-2057044172) });
            }
            else if (invtype == 1)
            {
                Reporter.Show(otable, ab.anc(-2057076418), ab.anc(-2057076362), new string[] { ab.anc(-2057075048) }, new string[] { ab.anc(-2057044870) });
            }
            else if (invtype == 2)
            {
                Reporter.Show(otable, ab.anc(-2057076418), ab.anc(-2057076362), new string[] { ab.anc(-2057075048) }, new string[] { ab.anc(-2057044614) });
            }
        }

        /// <summary>
        /// Shows the customer dialog and lists one customer's invoices of the chosen kind. The
        /// steps match ReportInvDueList: add three columns, set paid and balance per row, then
        /// filter and sort into otable. The filter expression and the report name differ.
        /// </summary>
        public static void ReportInvPaidList(int invtype)
        {
            DataTable dat = null;
            frmRepParam frm = new frmRepParam();
            frm.ShowDlg(ab.anc(-2057050916));
            if (frm.DialogResult == DialogResult.OK)
            {
                string[] cmd;
                if (invtype == 0)
                {
                    // The customer id is placed between a fixed piece and the closing piece.
                    // Invoice types 1 and 2 end with the same piece as their counterparts in
                    // ReportInvDueList.
                    cmd = new string[] { ab.anc(-2057075031), ProgSettings.compid.ToString(), ab.anc(-2057075159), Convert.ToString(frm.custid), ab.anc(-2057076728) };
                    dat = MyTable.GetData(string.Concat(cmd));
                }
                else if (invtype == 1)
                {
                    cmd = new string[] { ab.anc(-2057075142), ProgSettings.compid.ToString(), ab.anc(-2057075159), Convert.ToString(frm.custid), ab.anc(-2057076320) };
                    dat = MyTable.GetData(string.Concat(cmd));
                }
                else if (invtype == 2)
                {
                    cmd = new string[] { ab.anc(-2057074796), ProgSettings.compid.ToString(), ab.anc(-2057075159), Convert.ToString(frm.custid), ab.anc(-2057076320) };
                    dat = MyTable.GetData(string.Concat(cmd));
                }
                DataTable otable = new DataTable(ab.anc(-2057076418));
                dat.Columns.Add(ab.anc(-2057049544), Type.GetType(ab.anc(-2057087552)));
                dat.Columns.Add(ab.anc(-2057076416), Type.GetType(ab.anc(-2057087552)));
                dat.Columns.Add(ab.anc(-2057106046), Type.GetType(ab.anc(-2057087594)));
                if (dat.Rows.Count > 0)
                {
                    foreach (DataRow dr in dat.Rows)
                    {
                        // Same parsing rule as ReportInvDueList: a non-numeric id throws
                        // FormatException.
                        int invid = Convert.ToInt32(dr[ab.anc(-2057088866)].ToString());
                        double paid = 0.0;
                        if (invtype == 0)
                        {
                            paid = Payments.GetRecInv(invid);
                        }
                        else if (invtype == 1)
                        {
                            paid = Payments.GetServRecInv(invid);
                        }
                        else if (invtype == 2)
                        {
                            paid = Payments.GetOtherRecInv(invid);
                        }
                        // The amount cell must be a boxed double, or the cast throws
                        // InvalidCastException.
                        double invamount = (double) dr[ab.anc(-2057088020)];
                        dr[ab.anc(-2057049544)] = paid;
                        // For example, an amount of 80.0 with 80.0 received leaves a balance of
                        // 0.0.
                        dr[ab.anc(-2057076416)] = invamount - paid;
                        dr[ab.anc(-2057106046)] = ProgSettings.compname;
                    }
                    // The filter differs from ReportInvDueList, while the sort expression is the
                    // same one.
                    DataRow[] initables = dat.Select(ab.anc(-2057074933), ab.anc(-2057076382));
                    DataColumn[] columns = new DataColumn[dat.Columns.Count];
                    dat.Columns.CopyTo(columns, 0);
                    otable = MyTable.ToDataTable(initables, columns, ab.anc(-2057076418));
                }
                // An empty query and an empty filter result both reach this warning.
                if (otable.Rows.Count == 0)
                {
                    Msg.Warning(ab.anc(-2057050600));
                    return;
                }
                else if (invtype == 0)
                {
                    // The report name here is shared with both cash-paid methods below. Only the
                    // parameter value changes with invtype.
                    Reporter.Show(otable, ab.anc(-2057076418), ab.anc(-2057074916), new string[] { ab.anc(-2057075048) }, new string[] { ab.anc(-2057044769) });
                }
                else if (invtype == 1)
                {
                    Reporter.Show(otable, ab.anc(-2057076418), ab.anc(-2057074916), new string[] { ab.anc(-2057075048) }, new string[] { ab.anc(-2057044707) });
                }
                else if (invtype == 2)
                {
                    Reporter.Show(otable, ab.anc(-2057076418), ab.anc(-2057074916), new string[] { ab.anc(-2057075048) }, new string[] { ab.anc(-2057051643) });
                }
            }
            frm.Close();
        }

        /// <summary>
        /// Shows the customer dialog and lists that customer's invoices with no paid or balance
        /// columns and no filtering. The fetched table goes straight to the report.
        /// </summary>
        public static void ReportInvCashPaidList(int invtype)
        {
            DataTable dat = null;
            frmRepParam frm = new frmRepParam();
            frm.ShowDlg(ab.anc(-2057050916));
            if (frm.DialogResult == DialogResult.OK)
            {
                string[] cmd;
                if (invtype == 0)
                {
                    // For invtype 0 the closing piece differs from ReportInvPaidList. Types 1 and
                    // 2 build exactly the same queries as that method.
                    cmd = new string[] { ab.anc(-2057075031), ProgSettings.compid.ToString(), ab.anc(-2057075159), Convert.ToString(frm.custid), ab.anc(-2057074898) };
                    dat = MyTable.GetData(string.Concat(cmd));
                }
                else if (invtype == 1)
                {
                    cmd = new string[] { ab.anc(-2057075142), ProgSettings.compid.ToString(), ab.anc(-2057075159), Convert.ToString(frm.custid), ab.anc(-2057076320) };
                    dat = MyTable.GetData(string.Concat(cmd));
                }
                else if (invtype == 2)
                {
                    cmd = new string[] { ab.anc(-2057074796), ProgSettings.compid.ToString(), ab.anc(-2057075159), Convert.ToString(frm.custid), ab.anc(-2057076320) };
                    dat = MyTable.GetData(string.Concat(cmd));
                }
                // Only the company name column is added. No per-row payment lookup happens here.
                dat.Columns.Add(ab.anc(-2057106046), Type.GetType(ab.anc(-2057087594)));
                if (dat.Rows.Count > 0)
                {
                    foreach (DataRow dr in dat.Rows)
                    {
                        dr[ab.anc(-2057106046)] = ProgSettings.compname;
                    }
                }
                // There is no filtered copy, so the row count of the fetched table decides between
                // the warning and the report.
                if (dat.Rows.Count == 0)
                {
                    Msg.Warning(ab.anc(-2057050600));
                    return;
                }
                else if (invtype == 0)
                {
                    Reporter.Show(dat, ab.anc(-2057076418), ab.anc(-2057074916), new string[] { ab.anc(-2057075048) }, new string[] { ab.anc(-2057044941) });
                }
                else if (invtype == 1)
                {
                    Reporter.Show(dat, ab.anc(-2057076418), ab.anc(-2057074916), new string[] { ab.anc(-2057075048) }, new string[] { ab.anc(-2057074863) });
                }
                else if (invtype == 2)
                {
                    Reporter.Show(dat, ab.anc(-2057076418), ab.anc(-2057074916), new string[] { ab.anc(-2057075048) }, new string[] { ab.anc(-2057075584) });
                }
            }
            frm.Close();
        }

        /// <summary>
        /// Lists all invoices of the chosen kind for the company with no customer filter. The query
        /// is the same prefix and closing piece as ReportInvCashPaidList, with only the company id
        /// between them. An OK in the dialog is the only condition for running it.
        /// </summary>
        public static void ReportInvCashPaidListAll(int invtype)
        {
            DataTable dat = null;
            frmRepParam frm = new frmRepParam();
            frm.ShowDlg(ab.anc(-2057052120));
            if (frm.DialogResult == DialogResult.OK)
            {
                if (invtype == 0)
                {
                    dat = MyTable.GetData(ab.anc(-2057075031) + ProgSettings.compid.ToString() + ab.anc(-2057074898));
                }
                else if (invtype == 1)
                {
                    dat = MyTable.GetData(ab.anc(-2057075142) + ProgSettings.compid.ToString() + ab.anc(-2057076320));
                }
                else if (invtype == 2)
                {
                    dat = MyTable.GetData(ab.anc(-2057074796) + ProgSettings.compid.ToString() + ab.anc(-2057076320));
                }
                // Like ReportInvCashPaidList, only the company name column is added and filled.
                dat.Columns.Add(ab.anc(-2057106046), Type.GetType(ab.anc(-2057087594)));
                if (dat.Rows.Count > 0)
                {
                    foreach (DataRow dr in dat.Rows)
                    {
                        dr[ab.anc(-2057106046)] = ProgSettings.compname;
                    }
                }
                if (dat.Rows.Count == 0)
                {
                    Msg.Warning(ab.anc(-2057050600));
                    return;
                }
                else if (invtype == 0)
                {
                    Reporter.Show(dat, ab.anc(-2057076418), ab.anc(-2057075535), new string[] { ab.anc(-2057075048) }, new string[] { ab.anc(-2057044970) });
                }
                else if (invtype == 1)
                {
                    Reporter.Show(dat, ab.anc(-2057076418), ab.anc(-2057075535), new string[] { ab.anc(-2057075048) }, new string[] { ab.anc(-2057075516) });
                }
                else if (invtype == 2)
                {
                    Reporter.Show(dat, ab.anc(-2057076418), ab.anc(-2057075535), new string[] { ab.anc(-2057075048) }, new string[] { ab.anc(-2057075463) });
                }
            }
            frm.Close();
        }

        /// <summary>
        /// Shows the date-range dialog and reads sales orders for the period. Each order then gets
        /// a status column. The status comes from comparing the order's invoiced total with its
        /// paid total, both fetched per row with separate single-row queries.
        /// </summary>
        public static void ReportSalesOrderList(bool MultiCurrency)
        {
            frmRepParam frm = new frmRepParam();
            frm.ShowDlg(ab.anc(-2057052120));
            if (frm.DialogResult == DialogResult.OK)
            {
                DataTable dat = null;
                if (MultiCurrency)
                {
                    string[] cmd = new string[] { ab.anc(-2057075688), frm.dfrom.ToString(ab.anc(-2057088320)), ab.anc(-2057051722), frm.dto.ToString(ab.anc(-2057088320)), ab.anc(-2057051708), ProgSettings.compid.ToString(), ab.anc(-2057075313) };
                    dat = MyTable.GetData(string.Concat(cmd));
                }
                else
                {
                    string[] cmd = new string[] { ab.anc(-2057075308), frm.dfrom.ToString(ab.anc(-2057088320)), ab.anc(-2057051722), frm.dto.ToString(ab.anc(-2057088320)), ab.anc(-2057051708), ProgSettings.compid.ToString(), ab.anc(-2057075313) };
                    dat = MyTable.GetData(string.Concat(cmd));
                }
                if (dat.Rows.Count == 0)
                {
                    Msg.Warning(ab.anc(-2057050600));
                    return;
                }
                else
                {
                    // The status column is added only after the empty check, using the same type
                    // name as the company name column in the invoice reports.
                    dat.Columns.Add(ab.anc(-2057075455), Type.GetType(ab.anc(-2057087594)));
                    foreach (DataRow row in dat.Rows)
                    {
                        double invamt = 0.0;
                        double paid = 0.0;
                        // The lookup query is a fixed piece followed by the row's key value, so
                        // every order costs two extra database reads; 50 orders mean 100 lookups.
                        // A missing row or a DBNull first cell leaves the invoiced total at 0.0.
                        DataRow da1 = MyTable.GetDataRow(ab.anc(-2057075428) + row[ab.anc(-2057075389)].ToString());
                        if ((da1 != null) && (da1[0] != DBNull.Value))
                        {
                            invamt = Convert.ToDouble(da1[0]);
                        }
                        // Uses the same key column as the invoiced total above. A missing row or a
                        // DBNull first cell leaves paid at 0.0.
                        DataRow da2 = MyTable.GetDataRow(ab.anc(-2057075364) + row[ab.anc(-2057075389)].ToString());
                        if ((da2 != null) && (da2[0] != DBNull.Value))
                        {
                            paid = Convert.ToDouble(da2[0]);
                        }
                        string mystat = string.Empty;
                        // The totals count as equal when they differ by less than half a cent, so
                        // rounding, such as 99.99999 against 100.0, still gets the first status. An
                        // order with no invoices and no payments gives 0.0 == 0.0 and gets the
                        // first status.
                        if (Math.Abs(invamt - paid) < 0.005)
                        {
                            mystat = ab.anc(-2057074000);
                        }
                        else
                        {
                            mystat = ab.anc(-2057073984);
                        }
                        // The status is written into the fetched table itself, so the report
                        // receives it with the other order columns.
                        row[ab.anc(-2057075455)] = mystat;
                    }
                    // The multi-currency call appends the same currency field string as the other
                    // currency-aware reports. The first report name is the same in both calls.
                    if (MultiCurrency)
                    {
                        Reporter.Show(dat, ab.anc(-2057073964), ab.anc(-2057073949), new string[] { ab.anc(-2057050541) }, new string[] { frm.periodtext }, ab.anc(-2057084182));
                    }
                    else
                    {
                        Reporter.Show(dat, ab.anc(-2057073964), ab.anc(-2057073932), new string[] { ab.anc(-2057050541) }, new string[] { frm.periodtext });
                    }
                }
            }
            frm.Close();
        }

        /// <summary>
        /// Follows the same dialog, query layout and empty check as ReportSalesOrderList with
        /// proforma-invoice pieces. There is no per-row lookup, and the report call shape again
        /// depends on MultiCurrency.
        /// </summary>
        public static void ReportProformaInvoiceList(bool MultiCurrency)
        {
            frmRepParam frm = new frmRepParam();
            frm.ShowDlg(ab.anc(-2057052120));
            if (frm.DialogResult == DialogResult.OK)
            {
                DataTable dat = null;
                if (MultiCurrency)
                {
                    string[] cmd = new string[] { ab.anc(-2057171254), frm.dfrom.ToString(ab.anc(-2057088320)), ab.anc(-2057051722), frm.dto.ToString(ab.anc(-2057088320)), ab.anc(-2057051708), ProgSettings.compid.ToString(), ab.anc(-2057073788) };
                    dat = MyTable.GetData(string.Concat(cmd));
                }
                else
                {
                    string[] cmd = new string[] { ab.anc(-2057171407), frm.dfrom.ToString(ab.anc(-2057088320)), ab.anc(-2057051722), frm.dto.ToString(ab.anc(-2057088320)), ab.anc(-2057051708), ProgSettings.compid.ToString(), ab.anc(-2057073788) };
                    dat = MyTable.GetData(string.Concat(cmd));
                }
                if (dat.Rows.Count == 0)
                {
                    Msg.Warning(ab.anc(-2057050600));
                    return;
                }
                else
                {
                    dat.Columns.Add(ab.anc(-2057075455), Type.GetType(ab.anc(-2057087594)));
                    if (MultiCurrency)
                    {
                        // The label and period arrays follow the same one-label, one-value pattern
                        // as the other date-range reports.
                        Reporter.Show(dat, ab.anc(-2057073904), ab.anc(-2057073873), new string[] { ab.anc(-2057050541) }, new string[] { frm.periodtext }, ab.anc(-2057084182));
                    }
                    else
                    {
                        Reporter.Show(dat, ab.anc(-2057073904), ab.anc(-2057073872), new string[] { ab.anc(-2057050541) }, new string[] { frm.periodtext });
                    }
                }
            }
            frm.Close();
        }
    }
}
