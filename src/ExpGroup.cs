/*
 * Maps the expgroup table, keyed by egid, to an entity and provides a company-scoped picker of
 * group names that returns the selected rows, or null when nothing is chosen.
 */
using System.Windows.Forms;
using System.Data;

namespace SelvaZa
{
    public class ExpGroup : BraviTia.Entity
    {
        public ExpGroup()
        {
            tableName = "expgroup";
            primaryKeyColumn = "egid";
        }

        #region Public Properties

        public string egname { get; set; }

        public int compid { get; set; }

        #endregion Public Properties

        public static System.Data.DataRow[] ShowList(Control X)
        {
            frmShowList frm = new frmShowList();
            System.Data.DataRow[] mRow = null;

            frm.formText = "Select Expense Group";
            frm.sqlString = "SELECT egname FROM expgroup";
            frm.ssFilter = "";

            frmExpGroup frmOpener = new frmExpGroup();
            frmOpener.MdiParent = Program.MainForm;
            frm._functionOpener = frmOpener;
            // The query returns only egname and "egname" is passed in the position where the
            // account pickers pass expid, so callers get rows that carry the group name alone.
            if (frm.ShowList("UIDS_ExpGroup", "compid = " + ProgSettings.compid.ToString(), "egname", X))
            {
                mRow = frm.SelectedRows;
            }
            frm.Close();
            return mRow;
        }
    }
}
