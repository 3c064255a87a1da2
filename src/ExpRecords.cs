/*
 * Entity for the exprecords table holding one expense entry: its number and date, reference, group
 * and account, amount, who spent it, remark, company and year.
 */
using System;
using System.Windows.Forms;

namespace SelvaZa
{
    public class ExpRecords : BraviTia.Entity
    {
        public ExpRecords()
        {
            // Only the table name is set here; no primary key column is assigned, unlike the
            // expense account and group entities.
            tableName = "exprecords";
        }

        #region Public Properties

        public string expno { get; set; }

        public DateTime expdate { get; set; }

        public string refno { get; set; }

        public DateTime refdate { get; set; }

        public string egname { get; set; }

        public int eid { get; set; }

        public int egid { get; set; }

        public string expname { get; set; }

        public double expamount { get; set; }

        public string expby { get; set; }

        public int compid { get; set; }

        public string remark { get; set; }

        public int yearid { get; set; }

        #endregion Public Properties
    }
}
