namespace SelvaZa {
    using System.Data;
    using System.Windows.Forms;

    public class PayTerm : l {
        public PayTerm() {
            this.va = cc.cya(-1197301597);
            this.vd = cc.cya(-1197446730);
        }

        /// <summary>
        /// Sets the same va and vd as the default constructor, then loads the record for rowid
        /// through vi.
        /// </summary>
        public PayTerm(string rowid) {
            this.va = cc.cya(-1197301597);
            this.vd = cc.cya(-1197446730);
            this.vi(rowid);
        }

        public string payterm { get; set; }

        /// <summary>
        /// Returns the chosen rows, or null when xu reports no selection. The list is closed on
        /// both paths.
        /// </summary>
        public static DataRow[] ShowList(Control c) {
            q list = new q();
            DataRow[] drc = null;
            list.xv(cc.cya(-1197301581));
            list.xu(cc.cya(-1197280280));
            list.xw(cc.cya(-1197280295));
            dp frm = new dp();
            frm.MdiParent = bi.cel;
            list.wy = frm;
            if (list.xu(cc.cya(-1197446730), string.Empty, cc.cya(-1197301597), c)) {
                drc = list.xb;
            }
            list.Close();
            return drc;
        }
        
    }
}
