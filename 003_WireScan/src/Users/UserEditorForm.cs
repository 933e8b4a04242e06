using System;
using System.Globalization;
using System.Windows.Forms;
using Talrenix.Lpa.Controller;
using Talrenix.Lpa.Library;
using Talrenix.Utilities;

namespace WireScan.Users
{
    /// <summary>
    /// The add and edit dialog that UserManagerController asks for: name, password twice, and the
    /// privileges. When editing, the name is the account's key in the database and cannot change.
    /// </summary>
    public partial class UserEditorForm : Form, UserManagerController.IUserEditor, ITranslatable
    {
        private readonly bool _isAdding;
        private LpaUser _user;

        /// <summary>
        /// The user is null when adding; a new account then starts with every privilege, as
        /// LpaUser's constructor gives it.
        /// </summary>
        public UserEditorForm(LpaUser user, bool isAdding)
        {
            InitializeComponent();

            _isAdding = isAdding;
            _privileges.ShowUpg45292_H(Program._enableUpg45292_H);

            if (user != null)
            {
                // The setter copies name, password and privileges into the controller's own user,
                // so the caller's object is not changed by the check boxes.
                _privileges.Controller.User = user;
                _txtName.Text = user.Username;
                _txtPassword.Text = user.Password;
                _txtConfirm.Text = user.Password;
            }
            _txtName.ReadOnly = !isAdding;

            Translate(Program.RM, ResourceManager.CultureInfo);
        }

        /// <summary>
        /// The account as entered, built when OK is accepted; null before that.
        /// </summary>
        public LpaUser User
        {
            get { return _user; }
        }

        bool UserManagerController.IUserEditor.ShowDialog()
        {
            return ShowDialog() == DialogResult.OK;
        }

        private void OnOK(object sender, EventArgs e)
        {
            string name = _txtName.Text.Trim();
            if (name.Length == 0)
            {
                MessageBox.Show(Program.RM.GetString("UE_MsgNoUsername"), "WireScan.NET", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                _txtName.Select();
                return;
            }
            if (_txtPassword.Text != _txtConfirm.Text)
            {
                Messages.PassMismatchNew();
                _txtConfirm.Select();
                return;
            }

            // The check boxes write to the controller's user only on validation, so the last box
            // clicked may not have reached it yet.
            WriteBindings(_privileges);

            LpaUser user = new LpaUser(name, _txtPassword.Text);
            user.SecurityString = _privileges.Controller.User.SecurityString;
            _user = user;

            DialogResult = DialogResult.OK;
        }

        private static void WriteBindings(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                foreach (Binding b in c.DataBindings)
                {
                    b.WriteValue();
                }
                WriteBindings(c);
            }
        }

        public void Translate(ResourceManager resources, CultureInfo culture)
        {
            Text = resources.GetString(_isAdding ? "UM_Add" : "UM_Edit", culture);
            _lblName.Text = resources.GetString("UE_Username");
            _lblPassword.Text = resources.GetString("UE_Password");
            _lblConfirm.Text = resources.GetString("UE_Confirm");
            _btnOK.Text = resources.GetString("CP_OK");
            _btnCancel.Text = resources.GetString("dialog_Cancel");
            _privileges.Translate(resources, culture);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
