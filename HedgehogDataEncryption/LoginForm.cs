using System;
using System.Windows.Forms;
using BusinessLogicUnit.Entities.Administration;

namespace HedgehogDataEncryption
{
    public partial class LoginForm : Form
    {
        public LoginForm()
        {
            InitializeComponent();
            // Placeholder only. The caller assigns the drive's profile before showing the form.
            UserLogin = new Login();
        }

        #region Properties

        /// <summary>
        /// The profile the form shows; OK fills it with the typed user name and password.
        /// </summary>
        public Login UserLogin
        {
            get;
            set;
        }
        public LoginMachine CurrentMachine
        {
            get;
            set;
        }

        #endregion

        #region LoginForm Event Handlers

        private void LoginForm_VisibleChanged(object sender, EventArgs e)
        {
            // The form is shown again after a refused login, each time with the profile's user name
            // and an empty password.
            if (this.Visible)
            {
                txtUserName.Text = this.UserLogin.UserName;
                txtPassword.Text = string.Empty;
            }
        }
        private void LoginForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK)
            {
                this.UserLogin.UserName = txtUserName.Text;
                this.UserLogin.SetPassword(txtPassword.Text);
            }
        }

        #endregion
    }//End Class
}//End Namespace
