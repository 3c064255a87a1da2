/*
 * Declares a MyTable subclass with four settable properties and assigns KeyID in its constructor.
 */
using SelvaZa.OleDb;

namespace SelvaZa
{
    public class EmailServ : MyTable
    {
        /// <summary>
        /// Each new instance gets its KeyID from cm.cng before any property is set.
        /// </summary>
        public EmailServ() { KeyID = global::cm.cng(-1955814908); }

        public string epname { get; set; }
        public string epserver { get; set; }
        public int sslreq { get; set; }
        public int emailport { get; set; }
    }
}
