/*
 * Builds the MDI main window; each item of the Lists menu calls the matching class's ShowList,
 * passing the menu strip.
 */
using System;
using System.Windows.Forms;

namespace SelvaZa
{
    /// <summary>
    /// The MDI main window. Its Lists menu opens the lists of groups, accounts, sales invoices and
    /// payment terms.
    /// </summary>
    public class frmMain : Form
    {
        private MenuStrip menu;

        public frmMain()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            menu = new MenuStrip();
            ToolStripMenuItem lists = new ToolStripMenuItem("&Lists");
            lists.DropDownItems.Add(new ToolStripMenuItem("Expense &Groups", null, delegate { ExpGroup.ShowList(menu); }));
            lists.DropDownItems.Add(new ToolStripMenuItem("Expense &Accounts", null, delegate { ExpAccount.ShowList(menu); }));
            lists.DropDownItems.Add(new ToolStripMenuItem("&Sales Invoices", null, delegate { FIHeader.ShowList(menu); }));
            lists.DropDownItems.Add(new ToolStripMenuItem("&Payment Terms", null, delegate { PayTerm.ShowList(menu); }));
            menu.Items.Add(lists);

            Text = "SelvaZa";
            IsMdiContainer = true;
            MainMenuStrip = menu;
            Controls.Add(menu);
            Width = 900;
            Height = 600;
        }
    }
}
