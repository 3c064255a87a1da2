/*
 * Computes received and outstanding amounts for three invoice kinds that follow one pattern,
 * differing only in their list query and the fragment ending each receipt query. Each pending-pay
 * method loads a customer's invoices and appends received and balance columns. It fills them per
 * row from the sum of two receipt queries, treating a missing row or DBNull as zero. Each balance
 * method loads an invoice header and subtracts the matching received total, which comes from the
 * same two queries as the per-row loop. GetCustBal nets up to three invoiced totals against two
 * received totals as of a date.
 */
namespace SelvaZa {
    using System;
    using System.Data;

    /// <summary>
    /// Received and outstanding amounts for product, service and other invoices, plus a customer
    /// balance as of a date. Every invoice lookup is scoped by ProgSettings.compid.
    /// </summary>
    public static class Payments {
        /// <summary>
        /// Runs one query for the list plus two per invoice row, so N invoices cost 2N + 1 queries.
        /// For a billed amount of 1000 with 300 from the first receipt query and 200 from the
        /// second, the row gets received 500 and balance 500.
        /// </summary>
        public static DataTable GetInvPendPay(int custid) {
            DataTable table = DataLayer.GetTable(cc.cya(-1197307427) + custid.ToString() + cc.cya(-1197350392) + ProgSettings.compid);
            table.Columns.Add(cc.cya(-1197407235), Type.GetType(cc.cya(-1197466895)));
            table.Columns.Add(cc.cya(-1197349045), Type.GetType(cc.cya(-1197466895)));
            foreach (DataRow row in table.Rows) {
                // The two receipt queries put compid in different positions but end with the same
                // fragment. That fragment is what separates these receipts from those of the Serv
                // and Other methods.
                DataRow receipts1 = DataLayer.GetRow(cc.cya(-1197307627) + ProgSettings.compid.ToString() + cc.cya(-1197307567) + row[cc.cya(-1197389815)].ToString() + cc.cya(-1197307521));
                double billed = Convert.ToDouble(row[cc.cya(-1197459173)]);
                double received1 = 0.0;
                if ((receipts1 != null) && (receipts1[cc.cya(-1197407235)] != DBNull.Value)) {
                    received1 = Convert.ToDouble(receipts1[cc.cya(-1197407235)]);
                }
                DataRow receipts2 = DataLayer.GetRow(cc.cya(-1197307750) + row[cc.cya(-1197389815)].ToString() + cc.cya(-1197350392) + ProgSettings.compid.ToString() + cc.cya(-1197307521));
                double received2 = 0.0;
                if ((receipts2 != null) && (receipts2[cc.cya(-1197407235)] != DBNull.Value)) {
                    received2 = Convert.ToDouble(receipts2[cc.cya(-1197407235)]);
                }
                row[cc.cya(-1197407235)] = received1 + received2;
                // The balance is not clamped: receipts of 1200 against a billed 1000 give -200.
                row[cc.cya(-1197349045)] = billed - (received1 + received2);
            }
            return table;
        }

        /// <summary>
        /// Net amount from the header loaded by Load, minus GetRecInv.
        /// </summary>
        public static double GetInvBal(int invid) {
            InvHeader header = new InvHeader();
            header.Load(invid);
            // With a netamount of 1500 and GetRecInv returning 600, the balance is 900.
            return header.netamount - GetRecInv(invid);
        }

        /// <summary>
        /// Repeats the two receipt queries from GetInvPendPay's loop for one id. Change them
        /// together, or GetInvBal and the pending list will disagree.
        /// </summary>
        public static double GetRecInv(int invid) {
            DataRow receipts1 = DataLayer.GetRow(cc.cya(-1197307627) + ProgSettings.compid.ToString() + cc.cya(-1197307567) + invid.ToString() + cc.cya(-1197307521));
            double received1 = 0.0;
            if ((receipts1 != null) && (receipts1[cc.cya(-1197407235)] != DBNull.Value)) {
                received1 = Convert.ToDouble(receipts1[cc.cya(-1197407235)]);
            }
            DataRow receipts2 = DataLayer.GetRow(cc.cya(-1197307750) + invid.ToString() + cc.cya(-1197350392) + ProgSettings.compid.ToString() + cc.cya(-1197307521));
            double received2 = 0.0;
            if ((receipts2 != null) && (receipts2[cc.cya(-1197407235)] != DBNull.Value)) {
                received2 = Convert.ToDouble(receipts2[cc.cya(-1197407235)]);
            }
            return (received1 + received2);
        }

        /// <summary>
        /// Same flow as GetInvPendPay, with its own list query and a different fragment ending each
        /// receipt query.
        /// </summary>
        public static DataTable GetServInvPendPay(int custid) {
            DataTable table = DataLayer.GetTable(cc.cya(-1197307687) + custid.ToString() + cc.cya(-1197350392) + ProgSettings.compid);
            table.Columns.Add(cc.cya(-1197407235), Type.GetType(cc.cya(-1197466895)));
            table.Columns.Add(cc.cya(-1197349045), Type.GetType(cc.cya(-1197466895)));
            foreach (DataRow row in table.Rows) {
                DataRow receipts1 = DataLayer.GetRow(cc.cya(-1197307627) + ProgSettings.compid.ToString() + cc.cya(-1197307567) + row[cc.cya(-1197389815)].ToString() + cc.cya(-1197307859));
                double billed = Convert.ToDouble(row[cc.cya(-1197459173)]);
                double received1 = 0.0;
                if ((receipts1 != null) && (receipts1[cc.cya(-1197407235)] != DBNull.Value)) {
                    received1 = Convert.ToDouble(receipts1[cc.cya(-1197407235)]);
                }
                DataRow receipts2 = DataLayer.GetRow(cc.cya(-1197307750) + row[cc.cya(-1197389815)].ToString() + cc.cya(-1197350392) + ProgSettings.compid.ToString() + cc.cya(-1197307859));
                double received2 = 0.0;
                if ((receipts2 != null) && (receipts2[cc.cya(-1197407235)] != DBNull.Value)) {
                    received2 = Convert.ToDouble(receipts2[cc.cya(-1197407235)]);
                }
                row[cc.cya(-1197407235)] = received1 + received2;
                row[cc.cya(-1197349045)] = billed - (received1 + received2);
            }
            return table;
        }

        /// <summary>
        /// Counterpart of GetInvBal using ServInvHeader.netamount and GetServRecInv.
        /// </summary>
        public static double GetServInvBal(int invid) {
            ServInvHeader header = new ServInvHeader();
            header.Load(invid);
            return header.netamount - GetServRecInv(invid);
        }

        /// <summary>
        /// Must match the receipt queries in GetServInvPendPay's loop.
        /// </summary>
        public static double GetServRecInv(int invid) {
            DataRow receipts1 = DataLayer.GetRow(cc.cya(-1197307627) + ProgSettings.compid.ToString() + cc.cya(-1197307567) + invid.ToString() + cc.cya(-1197307859));
            double received1 = 0.0;
            if ((receipts1 != null) && (receipts1[cc.cya(-1197407235)] != DBNull.Value)) {
                received1 = Convert.ToDouble(receipts1[cc.cya(-1197407235)]);
            }
            DataRow receipts2 = DataLayer.GetRow(cc.cya(-1197307750) + invid.ToString() + cc.cya(-1197350392) + ProgSettings.compid.ToString() + cc.cya(-1197307859));
            double received2 = 0.0;
            if ((receipts2 != null) && (receipts2[cc.cya(-1197407235)] != DBNull.Value)) {
                received2 = Convert.ToDouble(receipts2[cc.cya(-1197407235)]);
            }
            return (received1 + received2);
        }

        /// <summary>
        /// Third variant, differing from GetInvPendPay only in its list query and the fragment
        /// ending each receipt query.
        /// </summary>
        public static DataTable GetOtherInvPendPay(int custid) {
            DataTable table = DataLayer.GetTable(cc.cya(-1197307834) + (custid.ToString() + cc.cya(-1197350392) + ProgSettings.compid));
            table.Columns.Add(cc.cya(-1197407235), Type.GetType(cc.cya(-1197466895)));
            table.Columns.Add(cc.cya(-1197349045), Type.GetType(cc.cya(-1197466895)));
            foreach (DataRow row in table.Rows) {
                DataRow receipts1 = DataLayer.GetRow(cc.cya(-1197307627) + (ProgSettings.compid.ToString() + cc.cya(-1197307567) + row[cc.cya(-1197389815)].ToString() + cc.cya(-1197295743)));
                double billed = Convert.ToDouble(row[cc.cya(-1197459173)]);
                double received1 = 0.0;
                if ((receipts1 != null) && (receipts1[cc.cya(-1197407235)] != DBNull.Value)) {
                    received1 = Convert.ToDouble(receipts1[cc.cya(-1197407235)]);
                }
                DataRow receipts2 = DataLayer.GetRow(cc.cya(-1197307750) + row[cc.cya(-1197389815)].ToString() + cc.cya(-1197350392) + ProgSettings.compid.ToString() + cc.cya(-1197295743));
                double received2 = 0.0;
                if ((receipts2 != null) && (receipts2[cc.cya(-1197407235)] != DBNull.Value)) {
                    received2 = Convert.ToDouble(receipts2[cc.cya(-1197407235)]);
                }
                row[cc.cya(-1197407235)] = received1 + received2;
                row[cc.cya(-1197349045)] = billed - (received1 + received2);
            }
            return table;
        }

        /// <summary>
        /// Uses FIHeader for the net amount and GetOtherRecInv for the receipts.
        /// </summary>
        public static double GetOtherInvBal(int invid) {
            FIHeader header = new FIHeader();
            header.Load(invid);
            return header.netamount - GetOtherRecInv(invid);
        }

        /// <summary>
        /// Must match the receipt queries in GetOtherInvPendPay's loop.
        /// </summary>
        public static double GetOtherRecInv(int invid) {
            DataRow receipts1 = DataLayer.GetRow(cc.cya(-1197307627) + ProgSettings.compid.ToString() + cc.cya(-1197307567) + invid.ToString() + cc.cya(-1197295743));
            double received1 = 0.0;
            if ((receipts1 != null) && (receipts1[cc.cya(-1197407235)] != DBNull.Value)) {
                received1 = Convert.ToDouble(receipts1[cc.cya(-1197407235)]);
            }
            DataRow receipts2 = DataLayer.GetRow(cc.cya(-1197307750) + invid.ToString() + cc.cya(-1197350392) + ProgSettings.compid.ToString() + cc.cya(-1197295743));
            double received2 = 0.0;
            if ((receipts2 != null) && (receipts2[cc.cya(-1197407235)] != DBNull.Value)) {
                received2 = Convert.ToDouble(receipts2[cc.cya(-1197407235)]);
            }
            return (received1 + received2);
        }

        /// <summary>
        /// Each query is filtered by the date, formatted with one fixed format, and by custid; a
        /// missing row or DBNull counts as 0. For invoiced totals 5000, 2000 and 0 and received
        /// totals 3000 and 500, the result is 3500.
        /// </summary>
        public static double GetCustBal(int custid, DateTime asondate) {
            double invoiced = 0.0;
            double received = 0.0;
            DataRow row = DataLayer.GetRow(cc.cya(-1197295684) + asondate.ToString(cc.cya(-1197350048)) + cc.cya(-1197323505) + custid.ToString());
            DataRow row2 = DataLayer.GetRow(cc.cya(-1197295625) + asondate.ToString(cc.cya(-1197350048)) + cc.cya(-1197323505) + custid.ToString());
            DataRow row3 = null;
            // The third invoiced total is fetched only when ProgSettings.otherinvrep is 1. Any
            // other value leaves row3 null, so it adds nothing.
            if (ProgSettings.otherinvrep == 1) {
                row3 = DataLayer.GetRow(cc.cya(-1197295798) + asondate.ToString(cc.cya(-1197350048)) + cc.cya(-1197323505) + custid.ToString());
            }
            if ((row != null) && (row[cc.cya(-1197295996)] != DBNull.Value)) {
                invoiced = Convert.ToDouble(row[cc.cya(-1197295996)]);
            }
            if ((row2 != null) && (row2[cc.cya(-1197295996)] != DBNull.Value)) {
                invoiced += Convert.ToDouble(row2[cc.cya(-1197295996)]);
            }
            if ((row3 != null) && (row3[cc.cya(-1197295996)] != DBNull.Value)) {
                invoiced += Convert.ToDouble(row3[cc.cya(-1197295996)]);
            }
            // The first received query appends an extra fragment after custid, while the second
            // puts custid after a different fragment, so the two queries are not interchangeable.
            DataRow row4 = DataLayer.GetRow(cc.cya(-1197295975) + asondate.ToString(cc.cya(-1197350048)) + cc.cya(-1197323505) + custid.ToString() + cc.cya(-1197295917));
            DataRow row5 = DataLayer.GetRow(cc.cya(-1197296116) + asondate.ToString(cc.cya(-1197350048)) + cc.cya(-1197296009) + custid.ToString());
            if ((row4 != null) && (row4[cc.cya(-1197296234)] != DBNull.Value)) {
                received = Convert.ToDouble(row4[cc.cya(-1197296234)]);
            }
            if ((row5 != null) && (row5[cc.cya(-1197296234)] != DBNull.Value)) {
                received += Convert.ToDouble(row5[cc.cya(-1197296234)]);
            }
            return (invoiced - received);
        }
       
    }
}
