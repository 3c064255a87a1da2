/*
 * Two dialog-driven stock reports share one flow. Each gets filter names from frmRepParam and
 * loads rows for the current company with MyTable.GetData. It adds three computed columns, fills
 * them per item with today's stock from Invent.GetStock and stock times rate, and keeps the rows
 * that table.Select accepts. It then copies those rows into a fresh table with a fixed column list
 * and hands it to Reporter.Show, or shows an info message when nothing is left.
 */
namespace SelvaZa
{
    using SelvaZa.OleDb;
    using CraveLibrary;
    using System;
    using System.Data;
    using System.Windows.Forms;

    public partial class Reportmethods
    {
        /// <summary>
        /// Runs only if the dialog closes with OK; any other result ends the method with no query.
        /// </summary>
        public static void ReportStockGroup()
        {
            frmRepParam param = new frmRepParam();
            param.ShowDlg(ab.anc(-2057048932));
            if (param.DialogResult == DialogResult.OK)
            {
                DataRow[] rows = null;
                DataTable table;
                // An empty group name picks the query with no group filter. Otherwise the name
                // goes into the text with each single quote doubled, so a name like O'Neil stays
                // one quoted literal.
                if (param.groupname != "")
                {
                    table = MyTable.GetData(ab.anc(-2057172469) + ProgSettings.compid.ToString() + ab.anc(-2057048836) + param.groupname.ToString().Replace("'", "''") + ab.anc(-2057049083));
                }
                else
                {
                    table = MyTable.GetData(ab.anc(-2057172469) + ProgSettings.compid.ToString() + ab.anc(-2057049031));
                }
                // These columns are not in the loaded result, so they must be added before the
                // loop writes them; two are typed alike and the third shares the type of the
                // company name text column.
                table.Columns.Add(ab.anc(-2057106345), Type.GetType(ab.anc(-2057087552)));
                table.Columns.Add(ab.anc(-2057106332), Type.GetType(ab.anc(-2057087552)));
                table.Columns.Add(ab.anc(-2057106046), Type.GetType(ab.anc(-2057087594)));
                if (table.Rows.Count > 0)
                {
                    for (int i = 0; i < table.Rows.Count; i++)
                    {
                        // The item id cell is unboxed with a direct int cast, so it must hold a
                        // boxed Int32. Stock is read as of today, not as of a date from the
                        // dialog.
                        double stock = Invent.GetStock((int) table.Rows[i][ab.anc(-2057088649)], DateTime.Today);
                        double rate = 0.0;
                        // A rate cell that does not parse, such as DBNull or empty text, leaves
                        // rate at 0, so the value column becomes 0. A stock of 12 and a rate of
                        // 2.5 gives 30.
                        double.TryParse(table.Rows[i][ab.anc(-2057096543)].ToString(), out rate);
                        table.Rows[i][ab.anc(-2057106345)] = stock;
                        table.Rows[i][ab.anc(-2057106332)] = stock * rate;
                        table.Rows[i][ab.anc(-2057106046)] = ProgSettings.compname;
                    }
                    // Select runs after the loop, so its filter can use the computed columns.
                    rows = table.Select(ab.anc(-2057048998));
                }
                // rows stays null when the query returned no rows, so both branches give the same
                // message.
                if (rows == null)
                {
                    Msg.Info(ab.anc(-2057106078));
                }
                else if (rows.Length == 0)
                {
                    Msg.Info(ab.anc(-2057106078));
                }
                else
                {
                    // The report table gets a fixed column set, and ImportRow fills it from the
                    // selected rows, so the report layout sees only these columns.
                    DataTable reportTable = new DataTable();
                    reportTable.Columns.Add(ab.anc(-2057102289), Type.GetType(ab.anc(-2057087594)));
                    reportTable.Columns.Add(ab.anc(-2057088649), Type.GetType(ab.anc(-2057087611)));
                    reportTable.Columns.Add(ab.anc(-2057087358), Type.GetType(ab.anc(-2057087594)));
                    reportTable.Columns.Add(ab.anc(-2057087341), Type.GetType(ab.anc(-2057087594)));
                    reportTable.Columns.Add(ab.anc(-2057096543), Type.GetType(ab.anc(-2057087552)));
                    reportTable.Columns.Add(ab.anc(-2057106345), Type.GetType(ab.anc(-2057087552)));
                    reportTable.Columns.Add(ab.anc(-2057106332), Type.GetType(ab.anc(-2057087552)));
                    reportTable.Columns.Add(ab.anc(-2057106046), Type.GetType(ab.anc(-2057087594)));
                    for (int j = 0; j < rows.Length; j++)
                    {
                        reportTable.ImportRow(rows[j]);
                    }
                    // The second text differs between the two reports; the first is shared.
                    Reporter.Show(reportTable, ab.anc(-2057096685), ab.anc(-2057048979));
                }
            }
        }

        /// <summary>
        /// Same flow as ReportStockGroup, with a group and subgroup filter and one extra leading
        /// report column.
        /// </summary>
        public static void ReportStockSubGroup()
        {
            frmRepParam param = new frmRepParam();
            param.ShowDlg(ab.anc(-2057048932));
            if (param.DialogResult == DialogResult.OK)
            {
                string groupname = param.groupname;
                string sgroupname = param.sgroupname;
                DataRow[] rows = null;
                DataTable table;
                // Both names must be non-empty to filter. If only the group is set, the unfiltered
                // query runs, not a group-only one.
                if ((groupname != "") && (sgroupname != ""))
                {
                    // The null-coalescing keeps Replace from being called on null; quotes are
                    // doubled as in the group report.
                    table = MyTable.GetData(ab.anc(-2057048974) + ProgSettings.compid.ToString() + ab.anc(-2057048836) + (groupname ?? "").Replace("'", "''") + ab.anc(-2057048610) + (sgroupname ?? "").Replace("'", "''") + ab.anc(-2057048583));
                }
                else
                {
                    table = MyTable.GetData(ab.anc(-2057048974) + ProgSettings.compid.ToString() + ab.anc(-2057048810));
                }
                table.Columns.Add(ab.anc(-2057106345), Type.GetType(ab.anc(-2057087552)));
                table.Columns.Add(ab.anc(-2057106332), Type.GetType(ab.anc(-2057087552)));
                table.Columns.Add(ab.anc(-2057106046), Type.GetType(ab.anc(-2057087594)));
                if (table.Rows.Count > 0)
                {
                    for (int i = 0; i < table.Rows.Count; i++)
                    {
                        // The computed columns are filled in the same way as in ReportStockGroup,
                        // so a change to that calculation belongs in both methods.
                        double stock = Invent.GetStock((int) table.Rows[i][ab.anc(-2057088649)], DateTime.Today);
                        double rate = 0.0;
                        double.TryParse(table.Rows[i][ab.anc(-2057096543)].ToString(), out rate);
                        table.Rows[i][ab.anc(-2057106345)] = stock;
                        table.Rows[i][ab.anc(-2057106332)] = stock * rate;
                        table.Rows[i][ab.anc(-2057106046)] = ProgSettings.compname;
                    }
                    rows = table.Select(ab.anc(-2057048998));
                }
                if (rows == null)
                {
                    Msg.Info(ab.anc(-2057106078));
                }
                else if (rows.Length == 0)
                {
                    Msg.Info(ab.anc(-2057106078));
                }
                else
                {
                    // This column list matches the group report's, except for the first column
                    // added here.
                    DataTable reportTable = new DataTable();
                    reportTable.Columns.Add(ab.anc(-2057101905), Type.GetType(ab.anc(-2057087594)));
                    reportTable.Columns.Add(ab.anc(-2057102289), Type.GetType(ab.anc(-2057087594)));
                    reportTable.Columns.Add(ab.anc(-2057088649), Type.GetType(ab.anc(-2057087611)));
                    reportTable.Columns.Add(ab.anc(-2057087358), Type.GetType(ab.anc(-2057087594)));
                    reportTable.Columns.Add(ab.anc(-2057087341), Type.GetType(ab.anc(-2057087594)));
                    reportTable.Columns.Add(ab.anc(-2057096543), Type.GetType(ab.anc(-2057087552)));
                    reportTable.Columns.Add(ab.anc(-2057106345), Type.GetType(ab.anc(-2057087552)));
                    reportTable.Columns.Add(ab.anc(-2057106332), Type.GetType(ab.anc(-2057087552)));
                    reportTable.Columns.Add(ab.anc(-2057106046), Type.GetType(ab.anc(-2057087594)));
                    for (int j = 0; j < rows.Length; j++)
                    {
                        reportTable.ImportRow(rows[j]);
                    }
                    Reporter.Show(reportTable, ab.anc(-2057096685), ab.anc(-2057048764));
                }
            }
        }
    }
}
