using System;
using System.Windows.Forms;

namespace SelvaZa
{
    /// <summary>
    /// Base of the forms that enter a record by one name: Save hands the name to SaveRecord and
    /// closes the form.
    /// </summary>
    public abstract class frmEntry : Form
    {
        private TextBox txtName;
        private Button btnSave;

        protected frmEntry(string title, string field)
        {
            txtName = new TextBox();
            btnSave = new Button();
            Label lblName = new Label();

            lblName.Text = field;
            lblName.SetBounds(12, 15, 90, 20);
            txtName.Name = "txtName";
            txtName.SetBounds(105, 12, 200, 20);
            btnSave.Name = "btnSave";
            btnSave.Text = "Save";
            btnSave.SetBounds(230, 45, 75, 25);
            btnSave.Click += new EventHandler(btnSave_Click);

            Controls.AddRange(new Control[] { lblName, txtName, btnSave });
            Text = title;
            ClientSize = new System.Drawing.Size(320, 80);
        }

        protected abstract void SaveRecord(string name);

        private void btnSave_Click(object sender, EventArgs e)
        {
            SaveRecord(txtName.Text);
            Close();
        }
    }
}
