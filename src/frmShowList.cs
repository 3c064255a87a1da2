using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace SelvaZa
{
    /// <summary>
    /// List dialog: shows the rows of sqlString (with the where clause handed to ShowList), or of
    /// a given table, narrowed by the row filter ssFilter. OK returns the chosen rows in
    /// SelectedRows; New closes the list and opens _functionOpener to enter a new record.
    /// </summary>
    public class frmShowList : Form
    {
        public string sqlString;

        public string ssFilter = string.Empty;

        public bool multiSelect;

        public DataRow[] SelectedRows;

        /// <summary>
        /// Form opened when the user asks for a new entry; New is disabled without one.
        /// </summary>
        public Form _functionOpener;

        private DataGridView grid;
        private Button btnOK;
        private Button btnCancel;
        private Button btnNew;

        public frmShowList()
        {
            InitializeComponent();
        }

        public string formText
        {
            get { return Text; }
            set { Text = value; }
        }

        private void InitializeComponent()
        {
            grid = new DataGridView();
            btnOK = new Button();
            btnCancel = new Button();
            btnNew = new Button();
            FlowLayoutPanel buttons = new FlowLayoutPanel();

            grid.Name = "grid";
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.CellDoubleClick += delegate { btnOK.PerformClick(); };

            btnOK.Name = "btnOK";
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnCancel.Name = "btnCancel";
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnNew.Name = "btnNew";
            btnNew.Text = "New";
            btnNew.Click += new EventHandler(btnNew_Click);

            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 34;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOK, btnNew });

            Controls.Add(grid);
            Controls.Add(buttons);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Width = 480;
            Height = 320;
        }

        /// <summary>
        /// Lists sqlString where where, sorted by the key column, just below control X.
        /// </summary>
        public bool ShowList(string uids, string where, string key, Control X)
        {
            return ShowList(uids, where, key, X, X.PointToScreen(new Point(0, X.Height)));
        }

        /// <summary>
        /// Same, opened at screen point p. uids names the list.
        /// </summary>
        public bool ShowList(string uids, string where, string key, Control X, Point p)
        {
            string sql = sqlString;
            if (!string.IsNullOrEmpty(where))
                sql += " WHERE " + where;
            DataTable dt = DataLayer.GetTable(sql);
            dt.DefaultView.Sort = key;
            Name = uids;
            return ShowList(dt, X, p);
        }

        /// <summary>
        /// Lists the rows of dt at screen point p; true when the user confirms at least one row.
        /// </summary>
        public bool ShowList(DataTable dt, Control X, Point p)
        {
            dt.DefaultView.RowFilter = ssFilter;
            grid.MultiSelect = multiSelect;
            grid.DataSource = dt.DefaultView;
            btnNew.Enabled = _functionOpener != null;
            Location = p;
            SelectedRows = null;
            if (ShowDialog() != DialogResult.OK)
                return false;

            List<int> indices = new List<int>();
            foreach (DataGridViewRow row in grid.SelectedRows)
                indices.Add(row.Index);
            indices.Sort();
            List<DataRow> rows = new List<DataRow>();
            foreach (int i in indices)
                rows.Add(((DataRowView)grid.Rows[i].DataBoundItem).Row);
            SelectedRows = rows.ToArray();
            return SelectedRows.Length > 0;
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            _functionOpener.Show();
        }
    }
}
