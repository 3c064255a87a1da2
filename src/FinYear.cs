/*
 * Entity for the finyear table describing a financial period by its start and end dates, a closed
 * flag and a period name.
 */
using System;

namespace SelvaZa
{
    public class FinYear : BraviTia.Entity
    {
        public FinYear()
        {
            tableName = "finyear";
        }

        #region Public Properties

        public DateTime fromdate { get; set; }

        public DateTime todate { get; set; }

        public int closed { get; set; }

        public string periodname { get; set; }

        #endregion Public Properties
    }
}
