/*
 * Tests the list dialog frmShowList as opened by each entity's ShowList, the editor forms its New
 * button opens and the first menu of frmMain. The constructor seeds rows for companies 1 and 2,
 * including an account whose group id matches no group, and opens frmMain as Program.MainForm;
 * Dispose closes it. Each modal list is answered from a Dialogs timer, which reads its grid's
 * DataView with Column or selects rows with Choose. The assertions show that lists hold only
 * company 1 rows, that accounts carry their group's name, and that the invoice list leaves out
 * INV2, whose amounts are 0.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace SelvaZa.Tests
{
    /// <summary>
    /// The list dialog, its opener forms and the main window's menu, on the current company's rows.
    /// </summary>
    public class ListTests : DbTest, IDisposable
    {
        private readonly Form main;

        /// <summary>
        /// The identities restart, so the groups get keys 1 Travel, 2 Office and 3 Elsewhere
        /// (company 2); Orphan points at group 99, which does not exist.
        /// </summary>
        public ListTests() : base("expgroup", "expaccount", "customer", "fiheader")
        {
            DataLayer.Execute("INSERT INTO expgroup (egname, compid) VALUES ('Travel', 1), ('Office', 1), ('Elsewhere', 2)");
            DataLayer.Execute("INSERT INTO expaccount (expname, egid, compid) VALUES ('Taxi', 1, 1), ('Orphan', 99, 1), ('Theirs', 3, 2), ('Paper', 2, 1)");
            DataLayer.Execute("INSERT INTO customer (custname) VALUES ('Acme')");
            DataLayer.Execute("INSERT INTO fiheader (invno, custid, compid, netamount, totalamount) VALUES ('INV1', 1, 1, 100, 100), ('INV2', 1, 1, 0, 0), ('INV3', 1, 2, 50, 50), ('INV4', 1, 1, 30, 30)");
            main = new frmMain();
            // The editors that btnNew opens become MDI children of this window, which the New test
            // reads from main.MdiChildren.
            Program.MainForm = main;
            main.Show();
        }

        public void Dispose()
        {
            main.Dispose();
        }

        /// <summary>
        /// Reads the DataView bound to the list's grid in view order, so any sorting the list
        /// applies shows in the result.
        /// </summary>
        private static List<string> Column(Form list, string column)
        {
            List<string> values = new List<string>();
            foreach (DataRowView row in (DataView)Dialogs.Find<DataGridView>(list, "grid").DataSource)
                values.Add(row[column].ToString());
            return values;
        }

        /// <summary>
        /// The returned answer clears the selection, selects the given grid rows by index and
        /// presses btnOK, so ShowList returns those rows.
        /// </summary>
        private static Action<frmShowList> Choose(params int[] rows)
        {
            return delegate (frmShowList f)
            {
                DataGridView grid = Dialogs.Find<DataGridView>(f, "grid");
                grid.ClearSelection();
                foreach (int r in rows)
                    grid.Rows[r].Selected = true;
                Dialogs.Click(f, "btnOK");
            };
        }

        [Fact]
        public void EachMenuItemListsTheCurrentCompanysRows()
        {
            // The first three items open the group, account and invoice lists in that order, and
            // each list is answered by the next queued handler.
            ToolStripItemCollection items = ((ToolStripMenuItem)main.MainMenuStrip.Items[0]).DropDownItems;
            List<string> groups = null, accounts = null, accountGroups = null, invoices = null, customers = null;
            using (new Dialogs()
                .Answer<frmShowList>(f => { groups = Column(f, "egname"); Dialogs.Click(f, "btnCancel"); })
                .Answer<frmShowList>(f => { accounts = Column(f, "expname"); accountGroups = Column(f, "egname"); Dialogs.Click(f, "btnCancel"); })
                .Answer<frmShowList>(f => { invoices = Column(f, "invno"); customers = Column(f, "custname"); Dialogs.Click(f, "btnCancel"); }))
            {
                items[0].PerformClick();
                items[1].PerformClick();
                items[2].PerformClick();
            }
            // Groups come back sorted by name, while accounts keep their insertion order; Orphan's
            // group name is empty because group 99 does not exist.
            Assert.Equal(new[] { "Office", "Travel" }, groups);
            Assert.Equal(new[] { "Taxi", "Orphan", "Paper" }, accounts);
            Assert.Equal(new[] { "Travel", "", "Office" }, accountGroups);
            Assert.Equal(new[] { "INV1", "INV4" }, invoices);
            Assert.Equal(new[] { "Acme", "Acme" }, customers);
        }

        [Fact]
        public void ConfirmingReturnsTheChosenRowsAndCancellingReturnsNone()
        {
            DataRow[] rows;
            // Choose(1) picks the second row of the name-sorted list, Travel.
            using (new Dialogs().Answer(Choose(1)))
                rows = ExpGroup.ShowList(main);
            Assert.Equal("Travel", Assert.Single(rows)["egname"]);

            using (new Dialogs().Answer(Choose(0, 1)))
                rows = FIHeader.ShowList(main);
            // INV1 and INV4 carry keys 1 and 4, since the identity restarted.
            Assert.Equal(new object[] { 1, 4 }, new[] { rows[0]["invid"], rows[1]["invid"] });

            using (new Dialogs().Answer<frmShowList>(f => Dialogs.Click(f, "btnCancel")))
                rows = ExpAccount.ShowList(main);
            // Cancelling returns null rather than an empty array.
            Assert.Null(rows);
        }

        [Fact]
        public void NewOpensTheOpenerInTheMainWindowAndTheListShowsWhatItSaved()
        {
            // btnNew closes the list, ShowList returns null, and frmExpGroup opens inside the main
            // window.
            using (new Dialogs().Answer<frmShowList>(f => Dialogs.Click(f, "btnNew")))
                Assert.Null(ExpGroup.ShowList(main));
            frmExpGroup group = Assert.IsType<frmExpGroup>(Assert.Single(main.MdiChildren));
            Dialogs.Find<TextBox>(group, "txtName").Text = "Meals";
            Dialogs.Click(group, "btnSave");
            // The saved group takes the current company's compid, 1.
            Assert.Equal(1, DataLayer.GetRow("SELECT compid FROM expgroup WHERE egname = 'Meals'")[0]);

            using (new Dialogs().Answer<frmShowList>(f => Dialogs.Click(f, "btnNew")))
                ExpAccount.ShowList(main);
            frmExpAccount account = Assert.IsType<frmExpAccount>(Assert.Single(main.MdiChildren));
            ComboBox groups = Dialogs.Find<ComboBox>(account, "cmbGroup");
            // The group combo holds company 1's groups in name order, with the new Meals first.
            Assert.Equal(new[] { "Meals", "Office", "Travel" }, new[] { groups.Items[0].ToString(), groups.Items[1].ToString(), groups.Items[2].ToString() });
            Dialogs.Find<TextBox>(account, "txtName").Text = "Lunch";
            groups.SelectedIndex = 0;
            Dialogs.Click(account, "btnSave");

            List<string> names = null;
            using (new Dialogs().Answer<frmShowList>(f => { names = Column(f, "expname"); Dialogs.Click(f, "btnCancel"); }))
                ExpAccount.ShowList(main, 4);
            Assert.Equal(new[] { "Lunch" }, names);
            Assert.Equal(1, DataLayer.GetRow("SELECT compid FROM expaccount WHERE expname = 'Lunch'")[0]);
        }

        [Fact]
        public void GroupListAndPointOverloadsAndGivenTables()
        {
            List<string> accounts = null;
            using (new Dialogs().Answer<frmShowList>(f => { accounts = Column(f, "expname"); Dialogs.Click(f, "btnCancel"); }))
                ExpAccount.ShowList(main, 1);
            Assert.Equal(new[] { "Taxi" }, accounts);

            Point at = Point.Empty;
            using (new Dialogs().Answer<frmShowList>(f => { at = f.Location; Dialogs.Click(f, "btnCancel"); }))
                FIHeader.ShowList(main, new Point(120, 140));
            Assert.Equal(new Point(120, 140), at);

            // A table of pending bills, as FIDetail and InvDetail.ShowPendList hand it over.
            DataTable bills = new DataTable();
            bills.Columns.Add("invid", typeof(int));
            bills.Columns.Add("pending", typeof(double));
            bills.Rows.Add(5, 10.0);
            bills.Rows.Add(6, 20.0);
            // Used directly, the dialog lists the given table; multiSelect lets Choose select both
            // rows, and SelectedRows keeps them in grid order, so the second is the 20.0 bill.
            frmShowList list = new frmShowList();
            list.formText = "Pending Bils";
            list.multiSelect = true;
            using (new Dialogs().Answer(Choose(0, 1)))
                Assert.True(list.ShowList(bills, main, new Point(10, 10)));
            Assert.Equal(2, list.SelectedRows.Length);
            Assert.Equal(20.0, list.SelectedRows[1]["pending"]);
            list.Close();
        }
    }
}
