/*
 * Maps the expaccount table, keyed by expid, to an entity and provides two pickers for expense
 * accounts, both limited to the current company through ProgSettings.compid. Each picker builds a
 * frmShowList and hands it a frmExpAccount opened under the main MDI form. It then shows the list
 * and returns the chosen rows, or null when the list reports no selection.
 */
using System.Windows.Forms;
using System.Data;

namespace SelvaZa
{
    public class ExpAccount : BraviTia.Entity
    {
        public ExpAccount()
        {
            tableName = "expaccount";
            primaryKeyColumn = "expid";
        }

        #region Public Properties

        public string expname { get; set; }

        public int egid { get; set; }

        public string egname { get; set; }

        public int compid { get; set; }

        #endregion Public Properties

        public static System.Data.DataRow[] ShowList(Control X, int egid)
        {
            frmShowList frm = new frmShowList();
            System.Data.DataRow[] mRow = null;

            frm.formText = "Select Expense Account";
            frm.sqlString = "SELECT expid, expname, egid FROM expaccount";
            frm.ssFilter = "";

            frmExpAccount frmOpener = new frmExpAccount();
            frmOpener.MdiParent = Program.MainForm;
            frm._functionOpener = frmOpener;
            // The filter is built by concatenation, so company 2 and group 5 give "compid = 2 and
            // egid = 5", which limits the list to accounts of one expense group.
            if (frm.ShowList("UIDS_ExpAccount", "compid = " + ProgSettings.compid.ToString() + " and egid = " + egid.ToString(), "expid", X))
            {
                mRow = frm.SelectedRows;
            }
            frm.Close();
            return mRow;
        }

        public static System.Data.DataRow[] ShowList(Control X)
        {
            frmShowList frm = new frmShowList();
            System.Data.DataRow[] mRow = null;

            frm.formText = "Expense Accounts";
            // The left join keeps accounts whose egid has no matching group, and their egname
            // comes back empty.
            frm.sqlString = "SELECT egname,expid, expname FROM expaccount a left join expgroup b on a.egid = b.egid";
            frm.ssFilter = "";

            frmExpAccount frmOpener = new frmExpAccount();
            frmOpener.MdiParent = Program.MainForm;
            frm._functionOpener = frmOpener;
            if (frm.ShowList("UIDS_ExpAccount", "a.compid = " + ProgSettings.compid.ToString(), "expid", X))
            {
                mRow = frm.SelectedRows;
            }
            frm.Close();
            return mRow;
        }
    }
}
