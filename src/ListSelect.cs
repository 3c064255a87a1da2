/*
 * A modal picker: the caller fills choices, shows the form, and reads the selected entry once OK
 * comes back.
 */
using System.Windows.Forms;

namespace SelvaZa
{
    /// <summary>
    /// Asks the user to pick one entry of the drop-down list choices; OK and Cancel answer
    /// through DialogResult.
    /// </summary>
    public class ListSelect : Form
    {
        /// <summary>
        /// Public so callers can add entries and read SelectedItem; DropDownList lets the user
        /// choose only listed entries.
        /// </summary>
        public ComboBox choices;
        private Button btnOK;
        private Button btnCancel;

        public ListSelect()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            choices = new ComboBox();
            btnOK = new Button();
            btnCancel = new Button();

            choices.Name = "choices";
            choices.DropDownStyle = ComboBoxStyle.DropDownList;
            choices.SetBounds(12, 12, 260, 21);
            btnOK.Name = "btnOK";
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(116, 45, 75, 25);
            btnCancel.Name = "btnCancel";
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(197, 45, 75, 25);

            Controls.AddRange(new Control[] { choices, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            Text = "Select Template";
            ClientSize = new System.Drawing.Size(284, 80);
        }
    }
}
