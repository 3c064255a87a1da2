/*
 * Holds one account line as a MyTable record: account fields, separate debit and credit amounts,
 * notes and a reference with its number, date and type.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;

namespace SelvaZa
{
    public class OJDetail : SelvaZa.OleDb.MyTable
    {
        public OJDetail()
        {
            // The constructor sets KeyID, so each new instance carries it before any property is
            // assigned.
            KeyID = ab.anc(-2057103852);
        }
     
            public int entryid { get; set; }
            public int accid { get; set; }
            public string accname { get; set; }
            public double dbamt { get; set; }
            public double cramt { get; set; }
            public string notes { get; set; }
            public int refid { get; set; }
            public string refno { get; set; }
            public DateTime refdate { get; set; }
            public string reftype { get; set; }
            public string acccode { get; set; }
            public string acctype { get; set; }
    }
}
