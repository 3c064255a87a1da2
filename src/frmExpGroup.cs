namespace SelvaZa
{
    /// <summary>
    /// Enters one expense group of the current company.
    /// </summary>
    public class frmExpGroup : frmEntry
    {
        public frmExpGroup() : base("Expense Group", "Group Name")
        {
        }

        protected override void SaveRecord(string name)
        {
            ExpGroup group = new ExpGroup();
            group.egname = name;
            group.compid = ProgSettings.compid;
            group.Insert();
        }
    }
}
