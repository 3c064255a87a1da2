/*
 * Entity for the fiitem table, where each record is one invoice line tied to an invid, plus
 * helpers that read a customer's unpaid bills through Payments.GetOtherInvPendPay. IsPendInv
 * reports whether any of those bills has a positive pending amount. ShowPendList lets the user
 * pick several of them from a list shown at a given point.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace SelvaZa
{
    public class FIDetail : BraviTia.Entity
    {
        public FIDetail()
        {
            //Initialize internal variables
            tableName = "fiitem";
        }

        #region Public Properties

        public int invid { get; set; }

        public int itemid { get; set; }

        public string itemcode { get; set; }

        public string itemname { get; set; }

        public double price { get; set; }

        public double quantity { get; set; }

        public double totalamt { get; set; }

        public string unit { get; set; }

        public int srno { get; set; }

        #endregion Public Properties

        public static bool IsPendInv(int custid)
        {
            System.Data.DataTable dt = Payments.GetOtherInvPendPay(custid);
            // The method returns true when at least one row has pending above zero, so a customer
            // whose bills are all settled gives false.
            System.Data.DataRow[] dr = dt.Select("pending > 0");
            if (dr.Length == 0)
                return false;
            return true;
        }

        public static System.Data.DataRow[] ShowPendList(System.Windows.Forms.Control X, System.Drawing.Point p, int custid)
        {
            frmShowList frm = new frmShowList();
            System.Data.DataRow[] mRow = null;

            System.Data.DataTable dt = Payments.GetOtherInvPendPay(custid);

            // Rows with pending of zero or less are dropped, and when none remain the method
            // returns null without showing the list.
            System.Data.DataRow[] dr = dt.Select("pending > 0");
            if (dr.Length == 0)
            {
                frm.Close();
                return mRow;
            }

            if (dr != null)
            {
                // ImportRow copies values by column name, so only these six columns reach the list
                // and any other columns of the source rows are left out.
                System.Data.DataTable dttmp = new System.Data.DataTable();
                dttmp.Columns.Add("invid", System.Type.GetType("System.Int32"));
                dttmp.Columns.Add("refno", System.Type.GetType("System.String"));
                dttmp.Columns.Add("invdate", System.Type.GetType("System.DateTime"));
                dttmp.Columns.Add("netamount", System.Type.GetType("System.Double"));
                dttmp.Columns.Add("amount", System.Type.GetType("System.Double"));
                dttmp.Columns.Add("pending", System.Type.GetType("System.Double"));
                foreach (DataRow row in dr)
                {
                    dttmp.ImportRow(row);
                }

                frm.formText = "Pending Bils";
                frm.ssFilter = "";
                // With multiSelect set, SelectedRows can hold several bills at once, and these
                // rows come from the narrowed table dttmp.
                frm.multiSelect = true;
                if (frm.ShowList(dttmp, X, p))
                {
                    mRow = frm.SelectedRows;
                }
                frm.Close();
            }
            return mRow;
        }
    }
}
