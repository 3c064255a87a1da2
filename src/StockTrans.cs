/*
 * Header data holder that derives from MyTable: the constructor sets the inherited KeyID, and
 * auto-properties carry a number, a date and two integer ids, with no logic or validation.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using SelvaZa.OleDb;
using System.Data.SqlClient;

namespace SelvaZa
{
    public class StockTrans : MyTable
    {
        public StockTrans()
        {
            this.KeyID = global::be.cbh(1171182532);
        }

        public string transno
        {
            get;
            set;
        }

        public DateTime transdate
        {
            get;
            set;
        }

        public int compid
        {
            get;
            set;
        }

        public int yearid
        {
            get;
            set;
        }
    }
}
