/*
 * Builds accounting reports for the company in ProgSettings.compid and passes them to
 * CraveCustom.Reporter.Show, each one starting from the frmRepParam dialog and stopping unless it
 * closes with OK. The ledger report starts a running balance from the account's balance before the
 * period. It then walks the period one day at a time, running nine queries per day and appending
 * every result row with a source label, its debit, its credit and the updated balance. The balance
 * sheet and income statement load an account list and fill a new amount column from
 * Account.GetBalance for the rows that match a filter. They then report the filtered copy
 * alongside the full table. The customer statement method only runs the dialog, clears a name box
 * and shows a warning.
 */
using SelvaZa;
using SelvaZa.OleDb;
using CraveLibrary;
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
namespace SelvaZa
{
	public partial class Reportmethods
	{
		/// <summary>
		/// Shows the parameter dialog with the ledger account panel visible, then builds an
		/// eleven-column table of one account's entries for the chosen period, each with a running
		/// balance, and shows it as a report. Every row, the opening row included, fills the same
		/// eleven columns, so a new column must be set in each of the ten row-building blocks.
		/// </summary>
		public static void ReportLedgerAcc()
		{
			frmRepParam frmRepParam = new frmRepParam();
			frmRepParam.pnlledaccount.Visible = true;
			frmRepParam.ShowDlg(ab.anc(-2057048466));
			if (frmRepParam.DialogResult == System.Windows.Forms.DialogResult.OK)
			{
				// Column types come from Type.GetType on four type-name strings. The last three
				// columns share one type and receive the debit, credit and running balance, which
				// are all doubles.
				DataTable dataTable = new DataTable(ab.anc(-2057061356));
				dataTable.Columns.Add(ab.anc(-2057104626), System.Type.GetType(ab.anc(-2057087611)));
				dataTable.Columns.Add(ab.anc(-2057061342), System.Type.GetType(ab.anc(-2057087594)));
				dataTable.Columns.Add(ab.anc(-2057061313), System.Type.GetType(ab.anc(-2057087558)));
				dataTable.Columns.Add(ab.anc(-2057064703), System.Type.GetType(ab.anc(-2057087594)));
				dataTable.Columns.Add(ab.anc(-2057104925), System.Type.GetType(ab.anc(-2057087594)));
				dataTable.Columns.Add(ab.anc(-2057061302), System.Type.GetType(ab.anc(-2057087594)));
				dataTable.Columns.Add(ab.anc(-2057061306), System.Type.GetType(ab.anc(-2057087594)));
				dataTable.Columns.Add(ab.anc(-2057061294), System.Type.GetType(ab.anc(-2057087558)));
				dataTable.Columns.Add(ab.anc(-2057061280), System.Type.GetType(ab.anc(-2057087552)));
				dataTable.Columns.Add(ab.anc(-2057061252), System.Type.GetType(ab.anc(-2057087552)));
				dataTable.Columns.Add(ab.anc(-2057060984), System.Type.GetType(ab.anc(-2057087552)));
				// Debit and credit are reset for each row, while runningBalance carries across
				// every row and every day. The order in which rows are added therefore decides
				// each row's balance.
				double debit = 0.0;
				double credit = 0.0;
				double runningBalance = 0.0;
				SelvaZa.AccountSettings accountSettings = new SelvaZa.AccountSettings();
				accountSettings.Open(ab.anc(-2057104401) + ProgSettings.compid.ToString());
				// The balance is taken as of the day before dfrom, while the loop below starts at
				// dfrom itself.
				double balance = Account.GetBalance(frmRepParam.accid, frmRepParam.dfrom.AddDays(-1.0));
				// A positive balance goes into the debit. A zero or negative balance goes into the
				// credit as a positive amount, so the running balance keeps its sign.
				if (balance > 0.0)
				{
					debit = balance;
				}
				else
				{
					credit = -balance;
				}
				// The running balance starts at debit minus credit. For example, an opening balance
				// of 200 gives 200, 0, and then 200.
				runningBalance += debit;
				runningBalance -= credit;
				// The opening row gets id 0, a fixed label in the fourth column, blank text in the
				// text columns and DBNull in the third and eighth columns, which share a type.
				DataRow dataRow = dataTable.NewRow();
				dataRow[ab.anc(-2057104626)] = 0;
				dataRow[ab.anc(-2057061342)] = string.Empty;
				dataRow[ab.anc(-2057061313)] = System.DBNull.Value;
				dataRow[ab.anc(-2057064703)] = ab.anc(-2057064676);
				dataRow[ab.anc(-2057104925)] = string.Empty;
				dataRow[ab.anc(-2057061306)] = string.Empty;
				dataRow[ab.anc(-2057061294)] = System.DBNull.Value;
				dataRow[ab.anc(-2057061302)] = string.Empty;
				dataRow[ab.anc(-2057061280)] = debit;
				dataRow[ab.anc(-2057061252)] = credit;
				dataRow[ab.anc(-2057060984)] = runningBalance;
				dataTable.Rows.Add(dataRow);
				// Steps one day at a time from dfrom through dto inclusive. If dto is earlier than
				// dfrom, the loop never runs and only the opening row is added. Every query below
				// puts the same day at both ends of its date range, so each query covers exactly
				// that day.
				for (System.DateTime dateTime = frmRepParam.dfrom; dateTime <= frmRepParam.dto; dateTime = dateTime.AddDays(1.0))
				{
					// First of nine queries run for each day, always in this order. All rows of
					// one query are added before any row of the next, so within a day rows are
					// grouped by query and the running balance follows that grouping. The SQL is
					// joined from the company id, the day formatted twice with the same format,
					// and the account id.
					OleDbDataReader dataReader = MyTable.GetDataReader(ab.anc(-2057060947) + ProgSettings.compid.ToString() + ab.anc(-2057060999) + dateTime.ToString(ab.anc(-2057088320)) + ab.anc(-2057051722) + dateTime.ToString(ab.anc(-2057088320)) + ab.anc(-2057064662) + frmRepParam.accid.ToString() + ab.anc(-2057067868));
					while (dataReader.Read())
					{
						dataRow = dataTable.NewRow();
						dataRow[ab.anc(-2057104626)] = dataReader[ab.anc(-2057104626)];
						dataRow[ab.anc(-2057061342)] = dataReader[ab.anc(-2057061342)];
						dataRow[ab.anc(-2057061313)] = dataReader[ab.anc(-2057061313)];
						// Each of the nine queries writes its own fixed label into the fourth
						// column, which is how the report tells the sources apart. A new source
						// needs a label distinct from the others.
						dataRow[ab.anc(-2057064703)] = ab.anc(-2057064632);
						dataRow[ab.anc(-2057104925)] = dataReader[ab.anc(-2057104925)];
						dataRow[ab.anc(-2057061306)] = dataReader[ab.anc(-2057061306)];
						dataRow[ab.anc(-2057061294)] = dataReader[ab.anc(-2057061294)];
						// The sixth report column is read from a reader column with a different
						// name from its own.
						dataRow[ab.anc(-2057061302)] = dataReader[ab.anc(-2057067826)];
						// A DBNull amount is not converted and counts as 0, so no row reuses the
						// amount of the row before it.
						debit = credit = 0.0;
						if (dataReader[ab.anc(-2057061280)] != System.DBNull.Value)
						{
							debit = System.Convert.ToDouble(dataReader[ab.anc(-2057061280)]);
						}
						if (dataReader[ab.anc(-2057061252)] != System.DBNull.Value)
						{
							credit = System.Convert.ToDouble(dataReader[ab.anc(-2057061252)]);
						}
						// The new balance is the previous balance plus the debit minus the credit.
						// For example, 200 + 50 - 0 gives 250.
						runningBalance += debit;
						runningBalance -= credit;
						dataRow[ab.anc(-2057061280)] = debit;
						dataRow[ab.anc(-2057061252)] = credit;
						dataRow[ab.anc(-2057060984)] = runningBalance;
						dataTable.Rows.Add(dataRow);
					}
					dataReader.Close();
					// Same day, company and account as the first query, with a different query
					// prefix. Its rows differ only in the label written to the fourth column.
					dataReader = MyTable.GetDataReader(ab.anc(-2057067777) + ProgSettings.compid.ToString() + ab.anc(-2057060999) + dateTime.ToString(ab.anc(-2057088320)) + ab.anc(-2057051722) + dateTime.ToString(ab.anc(-2057088320)) + ab.anc(-2057064662) + frmRepParam.accid.ToString() + ab.anc(-2057067868));
					while (dataReader.Read())
					{
						dataRow = dataTable.NewRow();
						dataRow[ab.anc(-2057104626)] = dataReader[ab.anc(-2057104626)];
						dataRow[ab.anc(-2057061342)] = dataReader[ab.anc(-2057061342)];
						dataRow[ab.anc(-2057061313)] = dataReader[ab.anc(-2057061313)];
						// Label for rows of the second query.
						dataRow[ab.anc(-2057064703)] = ab.anc(-2057105113);
						dataRow[ab.anc(-2057104925)] = dataReader[ab.anc(-2057104925)];
						dataRow[ab.anc(-2057061306)] = dataReader[ab.anc(-2057061306)];
						dataRow[ab.anc(-2057061294)] = dataReader[ab.anc(-2057061294)];
						dataRow[ab.anc(-2057061302)] = dataReader[ab.anc(-2057067826)];
						debit = credit = 0.0;
						if (dataReader[ab.anc(-2057061280)] != System.DBNull.Value)
						{
							debit = System.Convert.ToDouble(dataReader[ab.anc(-2057061280)]);
						}
						if (dataReader[ab.anc(-2057061252)] != System.DBNull.Value)
						{
							credit = System.Convert.ToDouble(dataReader[ab.anc(-2057061252)]);
						}
						runningBalance += debit;
						runningBalance -= credit;
						dataRow[ab.anc(-2057061280)] = debit;
						dataRow[ab.anc(-2057061252)] = credit;
						dataRow[ab.anc(-2057060984)] = runningBalance;
						dataTable.Rows.Add(dataRow);
					}
					dataReader.Close();
					// Third query, again shaped like the first, with its own prefix and label.
					dataReader = MyTable.GetDataReader(ab.anc(-2057064611) + ProgSettings.compid.ToString() + ab.anc(-2057060999) + dateTime.ToString(ab.anc(-2057088320)) + ab.anc(-2057051722) + dateTime.ToString(ab.anc(-2057088320)) + ab.anc(-2057064662) + frmRepParam.accid.ToString() + ab.anc(-2057067868));
					while (dataReader.Read())
					{
						dataRow = dataTable.NewRow();
						dataRow[ab.anc(-2057104626)] = dataReader[ab.anc(-2057104626)];
						dataRow[ab.anc(-2057061342)] = dataReader[ab.anc(-2057061342)];
						dataRow[ab.anc(-2057061313)] = dataReader[ab.anc(-2057061313)];
						dataRow[ab.anc(-2057064703)] = ab.anc(-2057065431);
						dataRow[ab.anc(-2057104925)] = dataReader[ab.anc(-2057104925)];
						dataRow[ab.anc(-2057061306)] = dataReader[ab.anc(-2057061306)];
						dataRow[ab.anc(-2057061294)] = dataReader[ab.anc(-2057061294)];
						dataRow[ab.anc(-2057061302)] = dataReader[ab.anc(-2057067826)];
						debit = credit = 0.0;
						if (dataReader[ab.anc(-2057061280)] != System.DBNull.Value)
						{
							debit = System.Convert.ToDouble(dataReader[ab.anc(-2057061280)]);
						}
						if (dataReader[ab.anc(-2057061252)] != System.DBNull.Value)
						{
							credit = System.Convert.ToDouble(dataReader[ab.anc(-2057061252)]);
						}
						runningBalance += debit;
						runningBalance -= credit;
						dataRow[ab.anc(-2057061280)] = debit;
						dataRow[ab.anc(-2057061252)] = credit;
						dataRow[ab.anc(-2057060984)] = runningBalance;
						dataTable.Rows.Add(dataRow);
					}
					dataReader.Close();
					// The fourth and fifth queries end with a different suffix. Their rows take no
					// values for the seventh and eighth columns, so these are set to blank text
					// and DBNull to match the opening row.
					dataReader = MyTable.GetDataReader(ab.anc(-2057065411) + ProgSettings.compid.ToString() + ab.anc(-2057060999) + dateTime.ToString(ab.anc(-2057088320)) + ab.anc(-2057051722) + dateTime.ToString(ab.anc(-2057088320)) + ab.anc(-2057064662) + frmRepParam.accid.ToString() + ab.anc(-2057064990));
					while (dataReader.Read())
					{
						dataRow = dataTable.NewRow();
						dataRow[ab.anc(-2057104626)] = dataReader[ab.anc(-2057104626)];
						dataRow[ab.anc(-2057061342)] = dataReader[ab.anc(-2057061342)];
						dataRow[ab.anc(-2057061313)] = dataReader[ab.anc(-2057061313)];
						// Label for rows of the fourth query.
						dataRow[ab.anc(-2057064703)] = ab.anc(-2057065203);
						dataRow[ab.anc(-2057104925)] = dataReader[ab.anc(-2057104925)];
						dataRow[ab.anc(-2057061306)] = string.Empty;
						dataRow[ab.anc(-2057061294)] = System.DBNull.Value;
						dataRow[ab.anc(-2057061302)] = dataReader[ab.anc(-2057067826)];
						debit = credit = 0.0;
						if (dataReader[ab.anc(-2057061280)] != System.DBNull.Value)
						{
							debit = System.Convert.ToDouble(dataReader[ab.anc(-2057061280)]);
						}
						if (dataReader[ab.anc(-2057061252)] != System.DBNull.Value)
						{
							credit = System.Convert.ToDouble(dataReader[ab.anc(-2057061252)]);
						}
						runningBalance += debit;
						runningBalance -= credit;
						dataRow[ab.anc(-2057061280)] = debit;
						dataRow[ab.anc(-2057061252)] = credit;
						dataRow[ab.anc(-2057060984)] = runningBalance;
						dataTable.Rows.Add(dataRow);
					}
					dataReader.Close();
					// Fifth query, shaped like the fourth, with its own prefix and label.
					dataReader = MyTable.GetDataReader(ab.anc(-2057065188) + ProgSettings.compid.ToString() + ab.anc(-2057060999) + dateTime.ToString(ab.anc(-2057088320)) + ab.anc(-2057051722) + dateTime.ToString(ab.anc(-2057088320)) + ab.anc(-2057064662) + frmRepParam.accid.ToString() + ab.anc(-2057064990));
					while (dataReader.Read())
					{
						dataRow = dataTable.NewRow();
						dataRow[ab.anc(-2057104626)] = dataReader[ab.anc(-2057104626)];
						dataRow[ab.anc(-2057061342)] = dataReader[ab.anc(-2057061342)];
						dataRow[ab.anc(-2057061313)] = dataReader[ab.anc(-2057061313)];
						dataRow[ab.anc(-2057064703)] = ab.anc(-2057153851);
						dataRow[ab.anc(-2057104925)] = dataReader[ab.anc(-2057104925)];
						dataRow[ab.anc(-2057061306)] = string.Empty;
						dataRow[ab.anc(-2057061294)] = System.DBNull.Value;
						dataRow[ab.anc(-2057061302)] = dataReader[ab.anc(-2057067826)];
						debit = credit = 0.0;
						if (dataReader[ab.anc(-2057061280)] != System.DBNull.Value)
						{
							debit = System.Convert.ToDouble(dataReader[ab.anc(-2057061280)]);
						}
						if (dataReader[ab.anc(-2057061252)] != System.DBNull.Value)
						{
							credit = System.Convert.ToDouble(dataReader[ab.anc(-2057061252)]);
						}
						runningBalance += debit;
						runningBalance -= credit;
						dataRow[ab.anc(-2057061280)] = debit;
						dataRow[ab.anc(-2057061252)] = credit;
						dataRow[ab.anc(-2057060984)] = runningBalance;
						dataTable.Rows.Add(dataRow);
					}
					dataReader.Close();
					// The sixth to eighth queries use a different fragment after the company id
					// and a different suffix. Their first three report columns are read from
					// reader columns with other names, and the sixth to eighth columns are set to
					// blank or DBNull.
					dataReader = MyTable.GetDataReader(ab.anc(-2057153833) + ProgSettings.compid.ToString() + ab.anc(-2057153932) + dateTime.ToString(ab.anc(-2057088320)) + ab.anc(-2057051722) + dateTime.ToString(ab.anc(-2057088320)) + ab.anc(-2057064662) + frmRepParam.accid.ToString() + ab.anc(-2057153643));
					while (dataReader.Read())
					{
						dataRow = dataTable.NewRow();
						// Id, text and the third column come from reader columns named differently
						// from the first five queries.
						dataRow[ab.anc(-2057104626)] = dataReader[ab.anc(-2057088866)];
						dataRow[ab.anc(-2057061342)] = dataReader[ab.anc(-2057086995)];
						dataRow[ab.anc(-2057061313)] = dataReader[ab.anc(-2057087419)];
						dataRow[ab.anc(-2057064703)] = ab.anc(-2057087015);
						dataRow[ab.anc(-2057104925)] = dataReader[ab.anc(-2057104925)];
						dataRow[ab.anc(-2057061306)] = string.Empty;
						dataRow[ab.anc(-2057061294)] = System.DBNull.Value;
						dataRow[ab.anc(-2057061302)] = string.Empty;
						debit = credit = 0.0;
						if (dataReader[ab.anc(-2057061280)] != System.DBNull.Value)
						{
							debit = System.Convert.ToDouble(dataReader[ab.anc(-2057061280)]);
						}
						if (dataReader[ab.anc(-2057061252)] != System.DBNull.Value)
						{
							credit = System.Convert.ToDouble(dataReader[ab.anc(-2057061252)]);
						}
						runningBalance += debit;
						runningBalance -= credit;
						dataRow[ab.anc(-2057061280)] = debit;
						dataRow[ab.anc(-2057061252)] = credit;
						dataRow[ab.anc(-2057060984)] = runningBalance;
						dataTable.Rows.Add(dataRow);
					}
					dataReader.Close();
					// Seventh query, shaped like the sixth, with its own prefix and label.
					dataReader = MyTable.GetDataReader(ab.anc(-2057153603) + ProgSettings.compid.ToString() + ab.anc(-2057153932) + dateTime.ToString(ab.anc(-2057088320)) + ab.anc(-2057051722) + dateTime.ToString(ab.anc(-2057088320)) + ab.anc(-2057064662) + frmRepParam.accid.ToString() + ab.anc(-2057153643));
					while (dataReader.Read())
					{
						dataRow = dataTable.NewRow();
						dataRow[ab.anc(-2057104626)] = dataReader[ab.anc(-2057088866)];
						dataRow[ab.anc(-2057061342)] = dataReader[ab.anc(-2057086995)];
						dataRow[ab.anc(-2057061313)] = dataReader[ab.anc(-2057087419)];
						dataRow[ab.anc(-2057064703)] = ab.anc(-2057078008);
						dataRow[ab.anc(-2057104925)] = dataReader[ab.anc(-2057104925)];
						dataRow[ab.anc(-2057061306)] = string.Empty;
						dataRow[ab.anc(-2057061294)] = System.DBNull.Value;
						dataRow[ab.anc(-2057061302)] = string.Empty;
						debit = credit = 0.0;
						if (dataReader[ab.anc(-2057061280)] != System.DBNull.Value)
						{
							debit = System.Convert.ToDouble(dataReader[ab.anc(-2057061280)]);
						}
						if (dataReader[ab.anc(-2057061252)] != System.DBNull.Value)
						{
							credit = System.Convert.ToDouble(dataReader[ab.anc(-2057061252)]);
						}
						runningBalance += debit;
						runningBalance -= credit;
						dataRow[ab.anc(-2057061280)] = debit;
						dataRow[ab.anc(-2057061252)] = credit;
						dataRow[ab.anc(-2057060984)] = runningBalance;
						dataTable.Rows.Add(dataRow);
					}
					dataReader.Close();
					// Eighth query, shaped like the sixth, with its own prefix and label.
					dataReader = MyTable.GetDataReader(ab.anc(-2057153702) + ProgSettings.compid.ToString() + ab.anc(-2057153932) + dateTime.ToString(ab.anc(-2057088320)) + ab.anc(-2057051722) + dateTime.ToString(ab.anc(-2057088320)) + ab.anc(-2057064662) + frmRepParam.accid.ToString() + ab.anc(-2057153643));
					while (dataReader.Read())
					{
						dataRow = dataTable.NewRow();
						dataRow[ab.anc(-2057104626)] = dataReader[ab.anc(-2057088866)];
						dataRow[ab.anc(-2057061342)] = dataReader[ab.anc(-2057086995)];
						dataRow[ab.anc(-2057061313)] = dataReader[ab.anc(-2057087419)];
						dataRow[ab.anc(-2057064703)] = ab.anc(-2057088439);
						dataRow[ab.anc(-2057104925)] = dataReader[ab.anc(-2057104925)];
						dataRow[ab.anc(-2057061306)] = string.Empty;
						dataRow[ab.anc(-2057061294)] = System.DBNull.Value;
						dataRow[ab.anc(-2057061302)] = string.Empty;
						debit = credit = 0.0;
						if (dataReader[ab.anc(-2057061280)] != System.DBNull.Value)
						{
							debit = System.Convert.ToDouble(dataReader[ab.anc(-2057061280)]);
						}
						if (dataReader[ab.anc(-2057061252)] != System.DBNull.Value)
						{
							credit = System.Convert.ToDouble(dataReader[ab.anc(-2057061252)]);
						}
						runningBalance += debit;
						runningBalance -= credit;
						dataRow[ab.anc(-2057061280)] = debit;
						dataRow[ab.anc(-2057061252)] = credit;
						dataRow[ab.anc(-2057060984)] = runningBalance;
						dataTable.Rows.Add(dataRow);
					}
					dataReader.Close();
					// The ninth query uses the first query's fragment and suffix. Its seventh and
					// eighth columns come from two reader columns of their own, and the sixth
					// column is left blank.
					dataReader = MyTable.GetDataReader(ab.anc(-2057154317) + ProgSettings.compid.ToString() + ab.anc(-2057060999) + dateTime.ToString(ab.anc(-2057088320)) + ab.anc(-2057051722) + dateTime.ToString(ab.anc(-2057088320)) + ab.anc(-2057064662) + frmRepParam.accid.ToString() + ab.anc(-2057067868));
					while (dataReader.Read())
					{
						dataRow = dataTable.NewRow();
						dataRow[ab.anc(-2057104626)] = dataReader[ab.anc(-2057104626)];
						dataRow[ab.anc(-2057061342)] = dataReader[ab.anc(-2057061342)];
						dataRow[ab.anc(-2057061313)] = dataReader[ab.anc(-2057061313)];
						dataRow[ab.anc(-2057064703)] = ab.anc(-2057154113);
						dataRow[ab.anc(-2057104925)] = dataReader[ab.anc(-2057104925)];
						// Seventh and eighth report columns read from reader columns named
						// differently from the report columns.
						dataRow[ab.anc(-2057061306)] = dataReader[ab.anc(-2057154108)];
						dataRow[ab.anc(-2057061294)] = dataReader[ab.anc(-2057064889)];
						dataRow[ab.anc(-2057061302)] = string.Empty;
						debit = credit = 0.0;
						if (dataReader[ab.anc(-2057061280)] != System.DBNull.Value)
						{
							debit = System.Convert.ToDouble(dataReader[ab.anc(-2057061280)]);
						}
						if (dataReader[ab.anc(-2057061252)] != System.DBNull.Value)
						{
							credit = System.Convert.ToDouble(dataReader[ab.anc(-2057061252)]);
						}
						runningBalance += debit;
						runningBalance -= credit;
						dataRow[ab.anc(-2057061280)] = debit;
						dataRow[ab.anc(-2057061252)] = credit;
						dataRow[ab.anc(-2057060984)] = runningBalance;
						dataTable.Rows.Add(dataRow);
					}
					dataReader.Close();
				}
				if (dataTable.Rows.Count == 0)
				{
					CraveLibrary.Msg.Warning(ab.anc(-2057050600));
					return;
				}
				// The parameter names and values are parallel arrays, so each name pairs with the
				// value at the same index: the period text and the company name.
				CraveCustom.Reporter.Show(dataTable, ab.anc(-2057061356), ab.anc(-2057154093), new string[]
				{
					ab.anc(-2057050541),
					ab.anc(-2057106046)
				}, new string[]
				{
					frmRepParam.periodtext,
					ProgSettings.compname
				});
			}
		}
		/// <summary>
		/// Asks for a period, loads the company's account list and fills an amount column for the
		/// accounts that match a filter from their balance over the period. It then reports those
		/// accounts together with the full list. A cancelled dialog returns without any message.
		/// </summary>
		public static void ReportBalanceSheet()
		{
			DataTable dataTable = new DataTable(ab.anc(-2057154053));
			DataTable dataTable2 = new DataTable(ab.anc(-2057061356));
			frmRepParam frmRepParam = new frmRepParam();
			frmRepParam.ShowDlg(ab.anc(-2057048466));
			if (frmRepParam.DialogResult == System.Windows.Forms.DialogResult.OK)
			{
				// The account list is read with the company id in the SQL, and the result replaces
				// the empty table created above.
				dataTable2 = MyTable.GetData(ab.anc(-2057154296) + ProgSettings.compid.ToString() + ab.anc(-2057152880));
				// Every row already loaded holds DBNull in the added column until the loop below
				// sets it.
				dataTable2.Columns.Add(ab.anc(-2057152845), System.Type.GetType(ab.anc(-2057087552)));
				double debit = 0.0;
				double credit = 0.0;
				// Only rows matching this filter get an amount. The same filter is applied again
				// after the loop to pick the rows to report.
				System.Data.DataRow[] array = dataTable2.Select(ab.anc(-2057152818), string.Empty);
				foreach (System.Data.DataRow dataRow in array)
				{
					// The period end is passed before the period start. Debit and credit are
					// passed by ref and read straight after the call.
					Account.GetBalance(System.Convert.ToInt32(dataRow[ab.anc(-2057105137)]), frmRepParam.dto, frmRepParam.dfrom, ref debit, ref credit);
					// A positive debit wins, otherwise a positive credit is used, and either way
					// the amount is stored as a positive number. For example, debit 120 and credit
					// 0 gives 120, debit 0 and credit 80 gives 80, and 0 and 0 leaves the cell
					// DBNull.
					if (debit > 0.0)
					{
						dataRow[ab.anc(-2057152845)] = debit;
					}
					else
					{
						if (credit > 0.0)
						{
							dataRow[ab.anc(-2057152845)] = credit;
						}
					}
				}
			}
			else
			{
				return;
			}
			// Rows are selected only after the amounts are filled, so the selected rows already
			// hold them when passed on. The column array is copied from the full table so the
			// built table keeps the same layout.
			System.Data.DataRow[] rows = dataTable2.Select(ab.anc(-2057152818), string.Empty);
			System.Data.DataColumn[] columns = new System.Data.DataColumn[dataTable2.Columns.Count];
			dataTable2.Columns.CopyTo(columns, 0);
			dataTable = MyTable.ToDataTable(rows, columns, ab.anc(-2057061356));
			// A warning is shown and no report is opened when no account matches the filter.
			if (dataTable.Rows.Count == 0)
			{
				CraveLibrary.Msg.Warning(ab.anc(-2057050600));
				return;
			}
			// The year of the period start is passed as a third report parameter, next to the
			// period text and the company name.
			int year = frmRepParam.dfrom.Year;
			// Both the filtered table and the full account table are handed to the reporter, with
			// three parallel parameter names and values.
			CraveCustom.Reporter.Show(dataTable, dataTable2, ab.anc(-2057061356), ab.anc(-2057152815), new string[]
			{
				ab.anc(-2057050541),
				ab.anc(-2057106046),
				ab.anc(-2057152794)
			}, new string[]
			{
				frmRepParam.periodtext,
				ProgSettings.compname,
				year.ToString()
			});
		}
		/// <summary>
		/// Follows the same steps as the balance sheet, with the same added column, filter and
		/// parameters. Only the account query prefix and the report layout name differ.
		/// </summary>
		public static void ReportIncomeStatement()
		{
			DataTable dataTable = new DataTable(ab.anc(-2057154053));
			DataTable dataTable2 = new DataTable(ab.anc(-2057061356));
			frmRepParam frmRepParam = new frmRepParam();
			frmRepParam.ShowDlg(ab.anc(-2057048466));
			if (frmRepParam.DialogResult == System.Windows.Forms.DialogResult.OK)
			{
				// The account query differs from the balance sheet only in its prefix, and it is
				// keyed by the same company id and suffix.
				dataTable2 = MyTable.GetData(ab.anc(-2057152780) + ProgSettings.compid.ToString() + ab.anc(-2057152880));
				dataTable2.Columns.Add(ab.anc(-2057152845), System.Type.GetType(ab.anc(-2057087552)));
				double debit = 0.0;
				double credit = 0.0;
				System.Data.DataRow[] array = dataTable2.Select(ab.anc(-2057152818), string.Empty);
				foreach (System.Data.DataRow dataRow in array)
				{
					Account.GetBalance(System.Convert.ToInt32(dataRow[ab.anc(-2057105137)]), frmRepParam.dto, frmRepParam.dfrom, ref debit, ref credit);
					if (debit > 0.0)
					{
						dataRow[ab.anc(-2057152845)] = debit;
					}
					else
					{
						if (credit > 0.0)
						{
							dataRow[ab.anc(-2057152845)] = credit;
						}
					}
				}
			}
			else
			{
				return;
			}
			System.Data.DataRow[] rows = dataTable2.Select(ab.anc(-2057152818), string.Empty);
			System.Data.DataColumn[] columns = new System.Data.DataColumn[dataTable2.Columns.Count];
			dataTable2.Columns.CopyTo(columns, 0);
			dataTable = MyTable.ToDataTable(rows, columns, ab.anc(-2057061356));
			if (dataTable.Rows.Count == 0)
			{
				CraveLibrary.Msg.Warning(ab.anc(-2057050600));
				return;
			}
			int year = frmRepParam.dfrom.Year;
			// Reported with its own layout name, but with the same tables and parameters as the
			// balance sheet.
			CraveCustom.Reporter.Show(dataTable, dataTable2, ab.anc(-2057061356), ab.anc(-2057152614), new string[]
			{
				ab.anc(-2057050541),
				ab.anc(-2057106046),
				ab.anc(-2057152794)
			}, new string[]
			{
				frmRepParam.periodtext,
				ProgSettings.compname,
				year.ToString()
			});
		}
		/// <summary>
		/// Shows the parameter dialog with its own title. If it closes with OK, the method clears
		/// the customer name box and shows a warning. No query runs and no table is built.
		/// </summary>
		public static void ReportCustStatement()
		{
			frmRepParam frmRepParam = new frmRepParam();
			frmRepParam.ShowDlg(ab.anc(-2057152604));
			if (frmRepParam.DialogResult != System.Windows.Forms.DialogResult.OK)
			{
				// On cancel the form is closed explicitly before returning.
				frmRepParam.Close();
				return;
			}
			// The name box is cleared before the warning is shown.
			frmRepParam.cbcustname.Text = string.Empty;
			CraveLibrary.Msg.Warning(ab.anc(-2057152591));
		}
	}
}
