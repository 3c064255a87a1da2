namespace SelvaZa {
    using System.Data;
    using System.Windows.Forms;

    public class PayTerm : BraviTia.Entity {
        public PayTerm() {
            tableName = cc.cya(-1197301597);
            primaryKeyColumn = cc.cya(-1197446730);
        }

        /// <summary>
        /// Sets the same tableName and primaryKeyColumn as the default constructor, then loads the
        /// record for rowid through Load.
        /// </summary>
        public PayTerm(string rowid) {
            tableName = cc.cya(-1197301597);
            primaryKeyColumn = cc.cya(-1197446730);
            this.Load(rowid);
        }

        public string payterm { get; set; }

        /// <summary>
        /// Returns the chosen rows, or null when ShowList reports no selection. The list is closed on
        /// both paths.
        /// </summary>
        public static DataRow[] ShowList(Control c) {
            frmShowList list = new frmShowList();
            DataRow[] drc = null;
            list.formText = cc.cya(-1197301581);
            list.sqlString = cc.cya(-1197280280);
            list.ssFilter = cc.cya(-1197280295);
            frmPayTerm frm = new frmPayTerm();
            frm.MdiParent = Program.MainForm;
            list._functionOpener = frm;
            if (list.ShowList(cc.cya(-1197446730), string.Empty, cc.cya(-1197301597), c)) {
                drc = list.SelectedRows;
            }
            list.Close();
            return drc;
        }
        
    }
}
