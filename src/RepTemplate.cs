using System.Data;

namespace SelvaZa
{
    /// <summary>
    /// A report template row of repfiles.
    /// </summary>
    public class RepTemplate
    {
        /// <summary>
        /// Template file of the row last loaded; empty when the query found none.
        /// </summary>
        public string rtfilename = string.Empty;

        /// <summary>
        /// Loads the first repfiles row that sql selects.
        /// </summary>
        public void LoadTemplate(string sql)
        {
            DataRow row = DataLayer.GetRow(sql);
            rtfilename = row == null ? string.Empty : row["rtfilename"].ToString();
        }
    }
}
