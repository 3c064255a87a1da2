/*
 * Maps a row of the table named in the constructor onto BraviTia.Entity, with item, rate,
 * quantity, discount, tax and total properties, and adds static helpers for pick lists.
 * GetPendingPO runs one query for a poid, then one more per row, and fills an added column with a
 * row value minus the second query's result. ShowPendList keeps rows matching a filter, copies
 * them into a six-column table, and shows that in a multi-select frmShowList. ShowList shows a
 * query-driven list instead. Both return the selected rows or null.
 */
namespace SelvaZa {
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public class PODetail : BraviTia.Entity {
        public PODetail() {
            tableName = cc.cya(-1197399842);
        }

        public string itemcode { get; set; }

        public string itemname { get; set; }

        public int itemid { get; set; }
        
        public int poid { get; set; }

        public double rate { get; set; }

        public double quantity { get; set; }

        public string unit { get; set; }

        public double discper { get; set; }

        public double discamt { get; set; }

        public double taxrate1 { get; set; }

        public double taxamount1 { get; set; }

        public double totalamt { get; set; }

        public int srno { get; set; }

        /// <summary>
        /// Returns null when the first query has no rows, so callers must check for it. The second
        /// query must return at least one row because Rows[0`]` is read directly; an unparsable or
        /// DBNull first cell leaves d at 0. For a source value of 10 and a second-query result of
        /// 4, the added column gets 6.
        /// </summary>
        public static DataTable GetPendingPO(int poid) {
            DataTable dt = DataLayer.GetTable(cc.cya(-1197341620) + poid.ToString() + cc.cya(-1197341794));
            if (dt.Rows.Count > 0) {
                dt.Columns.Add(cc.cya(-1197313559), Type.GetType(cc.cya(-1197466895)));
                for (int x = 0; x < dt.Rows.Count; x++) {
                    DataTable dt2 = DataLayer.GetTable(cc.cya(-1197341783) + poid.ToString() + cc.cya(-1197459516) + dt.Rows[x][cc.cya(-1197466140)].ToString());
                    double d = 0.0;
                    double.TryParse(dt2.Rows[0][0].ToString(), out d);
                    dt.Rows[x][cc.cya(-1197313559)] = Convert.ToDouble(dt.Rows[x][cc.cya(-1197471388)]) - d;
                }
                return dt;
            }
            return null;
        }

        /// <summary>
        /// Passes the caller's condition, c and Loc to a multi-select list. It returns the chosen
        /// rows, or null when ShowList reports no selection, and closes the form on both paths.
        /// </summary>
        public static DataRow[] ShowList(Control c, Point Loc, string condition) {
            frmShowList list = new frmShowList();
            DataRow[] drc = null;
            list.formText = cc.cya(-1197341336);
            list.sqlString = cc.cya(-1197341566);
            list.multiSelect = true;
            if (list.ShowList(cc.cya(-1197341527), condition, cc.cya(-1197466155), c, Loc)) {
                drc = list.SelectedRows;
            }
            list.Close();
            return drc;
        }

        public static DataRow[] ShowPendList(Control c, Point Loc, int poid) {
            frmShowList list = new frmShowList();
            DataRow[] drc = null;
            DataTable dt = GetPendingPO(poid);
            if (dt == null) {
                return null;
            }
            // Keeps only rows matching a fixed filter expression. With none left, the method
            // returns null without showing the list.
            DataRow[] dr = dt.Select(cc.cya(-1197471474));
            if (dr.Length == 0) {
                return null;
            }
            // ImportRow copies values only into columns whose names exist here, so these six
            // columns decide what the list shows. They include the column added by GetPendingPO.
            DataTable temp = new DataTable();
            temp.Columns.Add(cc.cya(-1197467032), Type.GetType(cc.cya(-1197467092)));
            temp.Columns.Add(cc.cya(-1197466155), Type.GetType(cc.cya(-1197467092)));
            temp.Columns.Add(cc.cya(-1197466140), Type.GetType(cc.cya(-1197458536)));
            temp.Columns.Add(cc.cya(-1197467256), Type.GetType(cc.cya(-1197467092)));
            temp.Columns.Add(cc.cya(-1197471388), Type.GetType(cc.cya(-1197466895)));
            temp.Columns.Add(cc.cya(-1197313559), Type.GetType(cc.cya(-1197466895)));
            foreach (DataRow r in dr) {
                temp.ImportRow(r);
            }
            list.formText = cc.cya(-1197341512);
            list.sqlString = cc.cya(-1197341693);
            list.multiSelect = true;
            if (list.ShowList(temp, c, Loc)) {
                drc = list.SelectedRows;
            }
            list.Close();
            return drc;
        }
        
    }
}
