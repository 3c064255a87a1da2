/*
 * Uses the frmEntry layout; on Save the typed name becomes the payterm of a newly inserted
 * PayTerm.
 */
namespace SelvaZa
{
    /// <summary>
    /// Enters one payment term.
    /// </summary>
    public class frmPayTerm : frmEntry
    {
        public frmPayTerm() : base("Payment Term", "Payment Term")
        {
        }

        protected override void SaveRecord(string name)
        {
            PayTerm term = new PayTerm();
            term.payterm = name;
            term.Insert();
        }
    }
}
