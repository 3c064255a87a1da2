using System;
using System.Windows.Forms;

namespace SelvaZa
{
    /// <summary>
    /// Enters one expense group of the current company.
    /// </summary>
    public class frmExpGroup : Form
    {
        private TextBox txtName;
        private Button btnSave;

        public frmExpGroup()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            txtName = new TextBox();
            btnSave = new Button();
            Label lblName = new Label();

            lblName.Text = "Group Name";
            lblName.SetBounds(12, 15, 90, 20);
            txtName.Name = "txtName";
            txtName.SetBounds(105, 12, 200, 20);
            btnSave.Name = "btnSave";
            btnSave.Text = "Save";
            btnSave.SetBounds(230, 45, 75, 25);
            btnSave.Click += new EventHandler(btnSave_Click);

            Controls.AddRange(new Control[] { lblName, txtName, btnSave });
            Text = "Expense Group";
            ClientSize = new System.Drawing.Size(320, 80);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            ExpGroup group = new ExpGroup();
            group.egname = txtName.Text;
            group.compid = ProgSettings.compid;
            group.Insert();
            Close();
        }
    }
}
