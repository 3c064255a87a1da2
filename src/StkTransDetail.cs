/*
 * Data holder for one detail row that derives from MyTable: its constructor sets the inherited
 * KeyID, and its auto-properties carry an item, two store and location references, a quantity, a
 * serial number, a conversion factor and a transaction id, with no validation or logic of their
 * own.
 */
using System.Data.OleDb;
using System.Windows.Forms;
using SelvaZa.OleDb;
using System.Data.SqlClient;

namespace SelvaZa
{
    public class StkTransDetail : MyTable
    {
        public StkTransDetail()
        {
            // KeyID is set only here, so every new instance starts with the same value.
            this.KeyID = global::be.cbh(1171182334);
        }

        public int itemid
        {
            get;
            set;
        }

        public string itemcode
        {
            get;
            set;
        }

        public string itemname
        {
            get;
            set;
        }

        public int flocid
        {
            get;
            set;
        }

        public string fstorename
        {
            get;
            set;
        }

        public string tstorename
        {
            get;
            set;
        }

        public string tlocid
        {
            get;
            set;
        }

        public double quantity
        {
            get;
            set;
        }

        public int srno
        {
            get;
            set;
        }

        public double convfact
        {
            get;
            set;
        }

        public int transid
        {
            get;
            set;
        }

    }
}
