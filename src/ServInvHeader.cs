namespace SelvaZa
{
    /// <summary>
    /// Service invoice header in servinvheader, keyed by invid.
    /// </summary>
    public class ServInvHeader : BraviTia.Entity
    {
        public ServInvHeader()
        {
            tableName = "servinvheader";
            primaryKeyColumn = "invid";
            pic = "invid";
        }

        public double netamount { get; set; }
    }
}
