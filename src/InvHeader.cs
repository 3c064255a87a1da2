namespace SelvaZa
{
    /// <summary>
    /// Product invoice header in invheader, keyed by invid.
    /// </summary>
    public class InvHeader : BraviTia.Entity
    {
        public InvHeader()
        {
            tableName = "invheader";
            primaryKeyColumn = "invid";
            pic = "invid";
        }

        public double netamount { get; set; }
    }
}
