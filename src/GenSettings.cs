/*
 * Entity for the gensettings table holding the outgoing email settings: host, user name, password,
 * default address and sender name.
 */
namespace SelvaZa
{
    public class GenSettings : BraviTia.Entity
    {
        public GenSettings()
        {
            tableName = "gensettings";
        }

        #region Public Properties

        public string emailhost { get; set; }

        public string emailuser { get; set; }

        public string emailpass { get; set; }

        public string emaildefault { get; set; }

        public string emailname { get; set; }

        #endregion Public Properties
    }
}
