/*
 * Builds balance reports: a creditor ledger, debtor and creditor balance lists, an aged analysis
 * of a supplier's outstanding purchases, and a trial balance. Each method opens a frmRepParam
 * dialog and acts only when it returns OK. It then reads the chosen dates, supplier and period
 * text from the dialog, runs SQL through MyTable.GetData and shapes the rows into a DataTable
 * named ReportData. That table goes to Reporter.Show with a report name, the period text and
 * ProgSettings.compname. Balances come from the GetBalance methods of Supplier, Customer and
 * Account, which return through ref arguments, so each caller zeroes its variable before the call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using SelvaZa.OleDb;
using BraviTia;


namespace SelvaZa
{
	public partial class Reportmethods
	{
		#region ReportCreditorLedger
        	/// <summary>
        	/// Lists a supplier's journal and stock-move rows for the chosen period, led by an
        	/// opening-balance row. The supplier panel is made visible so the dialog supplies
        	/// suppid, and every query bounds PostDate inclusively from dfrom to dto.
        	/// </summary>
        	public static void ReportCreditorLedger()
		{
		            try
            {
                frmRepParam frm = new frmRepParam();
                frm.pnlsuppname.Visible = true;
                frm.ShowDlg("Creditors Ledger");
                DataTable crled = new DataTable("ReportData");
                if (frm.DialogResult == DialogResult.OK)
                {
                    //Creditors rows
                    DataTable creds = MyTable.GetData("select ref,PostDate,Particulars,Creditorac, Amount from PurchJournal where PostDate>= '" + frm.dfrom.ToString("yyyy-MM-dd") + "' and PostDate<= '" + frm.dto.ToString("yyyy-MM-dd") + "' and Creditorac = " + frm.suppid.ToString());
                    // The second query takes rows where the supplier is the debited account. The
                    // third takes stock moves, whose value sits in CCost rather than Amount.
                    DataTable debs = MyTable.GetData("select ref,PostDate,Particulars,Debitac, Amount from PurchJournal where PostDate>= '" + frm.dfrom.ToString("yyyy-MM-dd") + "' and PostDate<= '" + frm.dto.ToString("yyyy-MM-dd") + "' and Debitac = " + frm.suppid.ToString());
                    DataTable surops = MyTable.GetData("select ref,PostDate,Particulars,Creditorac, CCost from StockMoves where PostDate>= '" + frm.dfrom.ToString("yyyy-MM-dd") + "' and PostDate<= '" + frm.dto.ToString("yyyy-MM-dd") + "' and Creditorac = " + frm.suppid.ToString());
                    // The credited rows and their columns are copied into arrays so
                    // MyTable.ToDataTable can build a new table named ReportData, which the other
                    // two sets are merged into.
                    DataRow[] cinfo = new DataRow[creds.Rows.Count];
                    creds.Rows.CopyTo(cinfo, 0);
                    DataColumn[] ccol = new DataColumn[creds.Columns.Count];
                    creds.Columns.CopyTo(ccol, 0);
                    crled = MyTable.ToDataTable(cinfo, ccol, "ReportData");
                    // Merge adds any column the target lacks, so after these two calls the table
                    // also has Debitac and CCost, and the debit rows share the Amount column. The
                    // opening row below writes to those columns, so it has to be created after the
                    // merges.
                    crled.Merge(debs);
                    crled.Merge(surops);
                    double bf1 = 0;
                    // The supplier's balance as at the first day of the period becomes the
                    // brought-forward figure.
                    Supplier.GetBalance(frm.suppid, frm.dfrom, ref bf1);
                    // DataTable column lookups fall back to ignoring case, so postdate and ccost
                    // find PostDate and CCost. The opening balance is stored in ccost with debitac
                    // set to 0, and it is dated on the period's start date.
                    DataRow opening = crled.NewRow();
                    opening["ref"] = "";
                    opening["postdate"] = frm.dfrom;
  
                    opening["particulars"] = "O/Bal";
                    opening["debitac"] = 0;
                    opening["ccost"] = bf1;
                    opening["creditorac"] = "";
                    crled.Rows.Add(opening);
                    if (crled.Rows.Count == 0)
                    {
                        Msg.Warning("No Data to Report");
                        return;
                    }
                    Reporter.Show(crled, "ReportData", "CreditorLedger",
                        new string[] { "periodtext", "compname" },
                        new string[] { frm.periodtext,ProgSettings.compname.ToString()  });

                }
            }
            catch(Exception ex)
            {
                // Any failure in the dialog, queries or report is shown as a warning and not
                // rethrown.
                Msg.Warning(ex.Message.ToString());
            }
		}
		#endregion
		#region ReportDebtorList
           	/// <summary>
           	/// Lists every customer of the current company with its balance as at the dialog's end
           	/// date, split into debit and credit columns.
           	/// </summary>
           	public static void ReportDebtorList()
		{
                    try
            {
                frmRepParam frm = new frmRepParam();
                frm.ShowDlg("Debtors List");

                if (frm.DialogResult == DialogResult.OK)
                {
                    DataTable debts = new DataTable("ReportData");
                    // Every customer of the current company is listed.
                    debts = MyTable.GetData("select CustomerID,Name,Physical_Address as Address,Telephone,FaxNum as Fax,Balance from Customer where CompanyID=" + ProgSettings.compid.ToString());
                    // These two columns start empty and are filled row by row below. The Balance
                    // column from the query is passed on as read.
                    debts.Columns.Add("debit", System.Type.GetType("System.Double"));
                    debts.Columns.Add("credit", System.Type.GetType("System.Double"));
                    if (debts.Rows.Count > 0)
                    {
                        double deb;
                        foreach (DataRow dr in debts.Rows)
                        {
                            deb = 0;
                            // The balance is taken as at frm.dto, the end of the chosen period.
                            Customer.GetBalance(Convert.ToInt32(dr["customerid"]), frm.dto, ref deb);
                            // A positive balance goes to debit. A zero or negative balance goes to
                            // credit with its sign kept, so a balance of -150 gives credit -150
                            // and debit 0.
                            if (deb > 0)
                            {
                                dr["debit"] = deb;
                                dr["credit"] = 0;
                            }
                            else
                            {
                                dr["credit"] = deb;
                                dr["debit"] = 0;
                            }
                        }
                    }
                    if (debts.Rows.Count == 0)
                    {
                        Msg.Warning("No Data to Report");
                        return;
                    }
                    Reporter.Show(debts, "ReportData", "DebtorsList",
                        new string[] { "periodtext", "compname" },
                        new string[] { frm.periodtext,ProgSettings.compname.ToString()  });

                }
                return;
            }
            catch (Exception ex)
            {
                Msg.Warning(ex.Message.ToString());
            }
		}
		#endregion
		#region ReportCreditorBalList
        	/// <summary>
        	/// Lists every supplier of the current company with its balance split the opposite way
        	/// to the debtor list: a positive figure is shown as credit.
        	/// </summary>
        	public static void ReportCreditorBalList()
		{
		    try
            {
                frmRepParam frm = new frmRepParam();
                frm.ShowDlg("Creditors List");

                if (frm.DialogResult == DialogResult.OK)
                {
                    DataTable debts;
                    // deb is reset for each supplier, as in the debtor list, so no GetBalance call
                    // starts from the previous supplier's result.
                    double deb = 0;
                    debts = new DataTable("ReportData");
                    // Every supplier of the current company is listed; SupplierID is renamed
                    // CreditorID, which the loop reads.
                    debts = MyTable.GetData("select SupplierID as CreditorID,Name,Physical_Address as Address,Telephone,FaxNum as Fax,balance from Supplier where CompanyID=" + ProgSettings.compid.ToString());
                    debts.Columns.Add("debit", System.Type.GetType("System.Double"));
                    debts.Columns.Add("credit", System.Type.GetType("System.Double"));
                    if (debts.Rows.Count > 0)
                    {
                        foreach (DataRow dr in debts.Rows)
                        {
                            deb = 0;
                            // Unlike the debtor list, the balance is read as at frm.dfrom, the
                            // start of the chosen period.
                            Supplier.GetBalance(Convert.ToInt32(dr["creditorid"]), frm.dfrom, ref deb);
                            // A supplier balance of 200 gives credit 200 and debit 0. A zero or
                            // negative balance goes to debit with its sign kept.
                            if (deb > 0)
                            {
                                dr["credit"] = deb;
                                dr["debit"] = 0;
                            }
                            else
                            {
                                dr["debit"] = deb;
                                dr["credit"] = 0;
                            }
                        }
                    }
                    if (debts.Rows.Count == 0)
                    {
                        Msg.Warning("No Data to Report");
                        return;
                    }
                    Reporter.Show(debts, "ReportData", "CreditorsBalance",
                        new string[] { "periodtext", "compname" },
                        new string[] { frm.periodtext,ProgSettings.compname.ToString()  });

                }
            }
            catch(Exception ex)
            {
                Msg.Warning(ex.Message.ToString());
            }
		}
		#endregion
        #region Creditor Analysis
        /// <summary>
        /// Ages each purchase posted to the chosen supplier in the period and places its due amount
        /// in exactly one of five bucket columns.
        /// </summary>
        public static void ReportOutstanAnalysis()
        {
            frmRepParam frm = new frmRepParam();
            frm.pnlsuppname.Visible = true;
        
            frm.ShowDlg("Outstanding Analysis");
            DataTable outanalysis = new DataTable("ReportData");
            if (frm.DialogResult == DialogResult.OK)
            {
                AccountSettings accs = new AccountSettings();
                // Only rows of the current company where the supplier is the credited account are
                // selected.
                DataTable outstan = MyTable.GetData("select PurchaseID,ref,PostDate,Particulars,Debitac from PurchJournal where Creditorac = " + frm.suppid.ToString() + " and PostDate>= '" + frm.dfrom.ToString("yyyy-MM-dd") + "' and PostDate<= '" + frm.dto.ToString("yyyy-MM-dd") + "' and CompanyID=" + ProgSettings.compid.ToString());
                // Amount is added here and filled below with each purchase's due amount.
                outstan.Columns.Add("Amount", System.Type.GetType("System.Double"));
                // The buckets are b0 for up to 15 days, b1 for over 15 to 30, b2 for over 30 to
                // 45, b3 for over 45 to 60, and b4 for over 60.
                outstan.Columns.Add("b0", System.Type.GetType("System.Double"));
                outstan.Columns.Add("b1", System.Type.GetType("System.Double"));
                outstan.Columns.Add("b2", System.Type.GetType("System.Double"));
                outstan.Columns.Add("b3", System.Type.GetType("System.Double"));
                outstan.Columns.Add("b4", System.Type.GetType("System.Double"));
                // Settings are loaded before the loop because GetDue reads accs.creditorac for
                // every row.
                accs.Open("select * from AccountSettings where CompanyID=" + ProgSettings.compid.ToString());
                foreach (DataRow dr in outstan.Rows)
                {
                    double amount = 0;
                    // The due amount is worked out from the PurchaseID the query selects,
                    // against the company's creditor account from AccountSettings.
                    amount = PurchJournal.GetDue(Convert.ToInt32(dr["PurchaseID"]), accs.creditorac);
                    dr["Amount"] = amount;
                    // Every bucket starts at zero, so the four buckets that don't receive the
                    // amount hold numbers rather than nulls.
                    dr["b0"] = 0;
                    dr["b1"] = 0;
                    dr["b2"] = 0;
                    dr["b3"] = 0;
                    dr["b4"] = 0;
                    DateTime dr1 = Convert.ToDateTime(dr["PostDate"]);
                    // Age is measured to today, not to the dialog's end date, so the same purchase
                    // can move to a later bucket from one day to the next. A row posted 40 days
                    // ago lands in b2, and any age even slightly over 15 days counts as b1.
                    DateTime dr2 = DateTime.Today;
                    TimeSpan nof = dr2.Subtract(dr1);
                    double nofdays = nof.TotalDays;
                    if (nofdays <= 15)
                        dr["b0"] = amount;
                    else if (nofdays > 15 && nofdays <= 30)
                        dr["b1"] = amount;
                    else if (nofdays > 30 && nofdays <= 45)
                        dr["b2"] = amount;
                    else if (nofdays > 45 && nofdays <= 60)
                        dr["b3"] = amount;
                    else if (nofdays > 60)
                        dr["b4"] = amount;
                }
                // Merging copies outstan's columns and rows into the empty ReportData table so its
                // row count can be tested.
                outanalysis.Merge(outstan);
                if (outanalysis.Rows.Count == 0)
                {
                    Msg.Warning("No Data to Report");
                    return;
                }
                Reporter.Show(outstan, "ReportData", "OutstandingAnalysis",
                    new string[] { "periodtext", "compname" },
                    new string[] { frm.periodtext,ProgSettings.compname.ToString()  });
            }

        }
        #endregion
        #region Trial Balance
        /// <summary>
        /// Builds a trial balance of the current company's accounts in code order, with each
        /// account's debit and credit totals for the chosen period.
        /// </summary>
        public static void ReportTrialBal()
        {
            frmRepParam frm = new frmRepParam();
            frm.ShowDlg("Trial Balance");
            if (frm.DialogResult == DialogResult.OK)
            {
               DataTable accounts = SelvaZa.OleDb.MyTable.GetData("select accountid, name,code from accounts  where CompanyID=" + ProgSettings.compid.ToString() + " order by code");
              
                // Columns are declared up front because rows are added one at a time, and only for
                // accounts that pass the test below.
                DataTable trialbal = new DataTable("ReportData");
                trialbal.Columns.Add("accountid", System.Type.GetType("System.Decimal"));
                trialbal.Columns.Add("name", System.Type.GetType("System.String"));
                trialbal.Columns.Add("code", System.Type.GetType("System.String"));
                trialbal.Columns.Add("dr", System.Type.GetType("System.Double"));
                trialbal.Columns.Add("cr", System.Type.GetType("System.Double"));
                if (accounts.Rows.Count > 0)
                {
                    double debs, creds;
                    DateTime bfre, trnd;
                    DataRow tbrow;
                    foreach (DataRow dr in accounts.Rows)
                    {
                        debs = 0; creds = 0;
                        bfre = frm.dfrom;
                        trnd = frm.dto;
                        // GetBalance takes the end date before the start date and returns the
                        // debit and credit totals through the two ref arguments.
                        Account.GetBalance(Convert.ToInt32(dr["accountid"]),trnd, bfre, ref debs, ref creds);
                        // Accounts whose two totals sum to zero or less are left out, so an
                        // account with debs 0 and creds 0 does not appear.
                        if (debs + creds > 0)
						{

						tbrow = trialbal.NewRow();
						 tbrow["accountid"] = dr["accountid"];
						 tbrow["code"] = dr["code"];
						 tbrow["name"] = dr["name"];
						 tbrow["dr"] = debs;
						 
						 tbrow["cr"] = creds ;

					 trialbal.Rows.Add(tbrow);
						
						
						}
                    }
                }
                // If no account qualified, a warning is shown in place of the report.
                if (trialbal.Rows.Count == 0)
                {
                    BraviTia.Msg.Warning("No Data to Report ");
                    return;
                }
                Reporter.Show(trialbal, "ReportData", "TrialBalance",
                                        new string[] { "periodtext", "compname" },
                                        new string[] { frm.periodtext ,ProgSettings.compname });
            }
        }
        #endregion        

	}
}
