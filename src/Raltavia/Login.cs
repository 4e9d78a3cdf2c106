/*
 * A login dialog that refuses empty fields and passes the pair to the ribbon's ValidateLogin. A
 * result of 1 closes the dialog and opens the clause pane through ThisAddIn.target; any other
 * result shows an error and leaves the dialog open.
 */
namespace Raltavia
{
    using System;
    using System.Windows.Forms;

    public partial class Login : Form
    {
        public Login()
        {
            this.InitializeComponent();
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtUserName.Text) || string.IsNullOrEmpty(this.txtPassword.Text))
            {
                MessageBox.Show("Please enter your user name and password.", "Raltavia Says : ");
                return;
            }
            if (Globals.Ribbons.Ribbon1.ValidateLogin(this.txtUserName.Text, this.txtPassword.Text) == 1)
            {
                this.Close();
                Globals.ThisAddIn.target();
            }
            else
            {
                MessageBox.Show("Invalid user name or password.", "Raltavia Says : ");
            }
        }
    }
}
