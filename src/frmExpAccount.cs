/*
 * Builds a small entry form that fills its group list with the current company's expense groups
 * when it loads. On Save it inserts an expense account from the typed name and the chosen group,
 * then closes. ProgSettings.compid scopes both the group query and the new row.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace SelvaZa
{
    /// <summary>
    /// Enters one expense account of the current company, in one of its groups.
    /// </summary>
    public class frmExpAccount : Form
    {
        private TextBox txtName;
        private ComboBox cmbGroup;
        private Button btnSave;

        public frmExpAccount()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            txtName = new TextBox();
            cmbGroup = new ComboBox();
            btnSave = new Button();
            Label lblName = new Label();
            Label lblGroup = new Label();

            lblName.Text = "Account Name";
            lblName.SetBounds(12, 15, 90, 20);
            txtName.Name = "txtName";
            txtName.SetBounds(105, 12, 200, 20);
            lblGroup.Text = "Group";
            lblGroup.SetBounds(12, 45, 90, 20);
            cmbGroup.Name = "cmbGroup";
            cmbGroup.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbGroup.SetBounds(105, 42, 200, 20);
            btnSave.Name = "btnSave";
            btnSave.Text = "Save";
            btnSave.SetBounds(230, 75, 75, 25);
            btnSave.Click += new EventHandler(btnSave_Click);

            Controls.AddRange(new Control[] { lblName, txtName, lblGroup, cmbGroup, btnSave });
            Text = "Expense Account";
            ClientSize = new System.Drawing.Size(320, 110);
        }

        /// <summary>
        /// Fills the group list with the current company's groups.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Sorting by egname lists the groups alphabetically, and egid travels in each item so
            // Save stores the key, not the name.
            DataTable dt = DataLayer.GetTable("SELECT egid, egname FROM expgroup WHERE compid = @p0 ORDER BY egname", ProgSettings.compid);
            foreach (DataRow row in dt.Rows)
            {
                ObjStruct group = new ObjStruct();
                group.objid = Convert.ToInt32(row["egid"]);
                group.objname = row["egname"].ToString();
                cmbGroup.Items.Add(group);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            ExpAccount account = new ExpAccount();
            account.expname = txtName.Text;
            // With no group picked, egid is left as the new ExpAccount holds it.
            if (cmbGroup.SelectedItem != null)
            {
                // OnLoad adds only ObjStruct values, so this cast holds.
                ObjStruct group = (ObjStruct)cmbGroup.SelectedItem;
                account.egid = group.objid;
            }
            account.compid = ProgSettings.compid;
            account.Insert();
            Close();
        }
    }
}
