using System;
using System.Windows.Forms;

namespace SelvaZa
{
    /// <summary>
    /// Enters one payment term.
    /// </summary>
    public class frmPayTerm : Form
    {
        private TextBox txtName;
        private Button btnSave;

        public frmPayTerm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            txtName = new TextBox();
            btnSave = new Button();
            Label lblName = new Label();

            lblName.Text = "Payment Term";
            lblName.SetBounds(12, 15, 90, 20);
            txtName.Name = "txtName";
            txtName.SetBounds(105, 12, 200, 20);
            btnSave.Name = "btnSave";
            btnSave.Text = "Save";
            btnSave.SetBounds(230, 45, 75, 25);
            btnSave.Click += new EventHandler(btnSave_Click);

            Controls.AddRange(new Control[] { lblName, txtName, btnSave });
            Text = "Payment Term";
            ClientSize = new System.Drawing.Size(320, 80);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            PayTerm term = new PayTerm();
            term.payterm = txtName.Text;
            term.Insert();
            Close();
        }
    }
}
