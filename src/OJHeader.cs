/*
 * Holds one entry header as a MyTable record: number, date, notes, company and year ids, and a
 * total amount.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;


namespace SelvaZa
{
    public class OJHeader : SelvaZa.OleDb.MyTable
    {
        public OJHeader()
        {
            // The constructor sets both KeyID and UniqueID; the detail record sets only KeyID.
            KeyID = ab.anc(-2057104626);
            UniqueID = ab.anc(-2057220066);
        }
        public string jrno { get; set; }
        public DateTime jrdate { get; set; }
        public string notes { get; set; }
        public int compid { get; set; }
        public int yearid { get; set; }
        public double jramount { get; set; }
    }
}
