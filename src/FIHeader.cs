/*
 * Entity for the fiheader table, keyed by invid, holding a sales invoice header: customer, billing
 * and delivery address, discount, two taxes, excise and extra charges. Two picker overloads list
 * the current company's invoices joined to the customer name and to the pending amount from
 * vw_fipending. One of the overloads positions the list at a given point. GetAmtInWords extends a
 * table of invoice rows with word forms of three of its amounts.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace SelvaZa
{
    public class FIHeader : BraviTia.Entity
    {
        public FIHeader()
        {
            tableName = "fiheader";
            primaryKeyColumn = "invid";
            pic = "invid";
        }

        #region Public Properties

        public string invno { get; set; }

        public DateTime invdate { get; set; }

        public int custid { get; set; }

        public string refno { get; set; }

        public DateTime refdate { get; set; }

        public string custname { get; set; }

        public string remark { get; set; }

        public int yearid { get; set; }

        public int compid { get; set; }

        public DateTime duedate { get; set; }

        public string addr { get; set; }

        public string city { get; set; }

        public string state { get; set; }

        public string country { get; set; }

        public double netamount { get; set; }

        public double totalamount { get; set; }

        public double shipamount { get; set; }

        public string transname { get; set; }

        public double extraamount { get; set; }

        public string contactperson { get; set; }

        public string zip { get; set; }

        public string storename { get; set; }

        public double discper { get; set; }

        public double discamt { get; set; }

        public string payterm { get; set; }

        public double taxamount1 { get; set; }

        public double taxamount2 { get; set; }

        public double taxrate1 { get; set; }

        public double taxrate2 { get; set; }

        public string othertxt { get; set; }

        public string billaddr { get; set; }

        public string billcity { get; set; }

        public string billstate { get; set; }

        public string billcountry { get; set; }

        public string billzip { get; set; }

        public string vehicle { get; set; }

        public string deliverytxt { get; set; }

        public double pfamount { get; set; }

        public double exciseper { get; set; }

        public double exciseamount { get; set; }

        public double insamount { get; set; }

        #endregion Public Properties

        public static System.Data.DataRow[] ShowList(Control X)
        {
            frmShowList frm = new frmShowList();
            System.Data.DataRow[] mRow = null;

            frm.formText = "Select Sales Invoice";
            // The pending column comes from the joined vw_fipending, and this filter string names
            // that column, while multiSelect lets more than one invoice be returned.
            frm.ssFilter = " pending > 0";
            frm.sqlString = "SELECT a.invid, a.invno, b.custname, a.invdate,pending,totalamount FROM fiheader a left join customer b on a.custid = b.custid left join vw_fipending c on a.invid = c.invid";
            frm.multiSelect = true;

            if (frm.ShowList("UIDS_FIHeader", "a.compid = " + ProgSettings.compid.ToString(), "invid", X))
            {
                mRow = frm.SelectedRows;
            }
            frm.Close();
            return mRow;
        }

        public static System.Data.DataRow[] ShowList(Control X, System.Drawing.Point p)
        {
            frmShowList frm = new frmShowList();
            System.Data.DataRow[] mRow = null;

            frm.formText = "Select Sales Invoice";
            frm.ssFilter = " pending > 0";
            frm.sqlString = "SELECT a.invid, a.invno, b.custname, a.invdate,pending,totalamount FROM fiheader a left join customer b on a.custid = b.custid left join vw_fipending c on a.invid = c.invid";
            frm.multiSelect = true;

            // This overload matches the one above except that it passes p on to the list, so the
            // list can be positioned; the query, filter and multi-select settings are repeated
            // here.
            if (frm.ShowList("UIDS_FIHeader", "a.compid = " + ProgSettings.compid.ToString(), "invid", X, p))
            {
                mRow = frm.SelectedRows;
            }
            frm.Close();
            return mRow;
        }

        /// <summary>
        /// The table must already have netamount, discamt and totalamount columns and no columns
        /// named amtinwords, disinwords or chlninwords, because Columns.Add throws
        /// DuplicateNameException on a repeated name; a second call on the same table fails.
        /// </summary>
        public static void GetAmtInWords(ref System.Data.DataTable dtsrc)
        {
            NumConvert nc = new NumConvert();

            dtsrc.Columns.Add("amtinwords", System.Type.GetType("System.String"));
            dtsrc.Columns.Add("disinwords", System.Type.GetType("System.String"));
            dtsrc.Columns.Add("chlninwords", System.Type.GetType("System.String"));

            for (int i = 0; i < dtsrc.Rows.Count; i++)
            {
                double amount = Convert.ToDouble(dtsrc.Rows[i]["netamount"]);
                dtsrc.Rows[i]["amtinwords"] = nc.ConvertToWords(amount);

                // discamt goes into disinwords and, below, totalamount goes into chlninwords, each
                // through the same NumConvert instance.
                amount = Convert.ToDouble(dtsrc.Rows[i]["discamt"]);
                dtsrc.Rows[i]["disinwords"] = nc.ConvertToWords(amount);

                amount = Convert.ToDouble(dtsrc.Rows[i]["totalamount"]);
                dtsrc.Rows[i]["chlninwords"] = nc.ConvertToWords(amount);
            }
        }
    }
}
