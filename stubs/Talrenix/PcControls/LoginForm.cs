// Stand-in for the maker's Talrenix.PcControls library, which can't be had:
// rewritten from its callers in 001, 002 and 003.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Talrenix.Utilities;

namespace Talrenix.PcControls
{
    /// <summary>Checks a user name and password; true lets the user in.</summary>
    public delegate bool LoginEventHandler(string username, string password);

    /// <summary>
    /// Asks for a user name and password and gives them to its handler: the dialog ends with OK
    /// when the handler accepts them and stays open (with the password cleared) when it does not.
    /// </summary>
    public class LoginForm : Form, ITranslatable
    {
        private readonly LoginEventHandler _handler;
        private readonly Label _lblUsername = new Label();
        private readonly Label _lblPassword = new Label();
        private readonly TextBox _txtUsername = new TextBox();
        private readonly TextBox _txtPassword = new TextBox();
        private readonly Button _btnOk = new Button();
        private readonly Button _btnCancel = new Button();

        public LoginForm(LoginEventHandler handler, ResourceManager resources, CultureInfo culture)
        {
            _handler = handler;
            InitializeComponent();
            if (resources != null)
                Translate(resources, culture);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(320, 120);
            Text = "Login";

            _lblUsername.SetBounds(12, 15, 100, 20);
            _lblUsername.Text = "User name";
            _txtUsername.SetBounds(118, 12, 190, 20);
            _lblPassword.SetBounds(12, 45, 100, 20);
            _lblPassword.Text = "Password";
            _txtPassword.SetBounds(118, 42, 190, 20);
            _txtPassword.UseSystemPasswordChar = true;

            _btnOk.SetBounds(152, 84, 75, 25);
            _btnOk.Text = "OK";
            _btnOk.Click += OnOk;
            _btnCancel.SetBounds(233, 84, 75, 25);
            _btnCancel.Text = "Cancel";
            _btnCancel.DialogResult = DialogResult.Cancel;

            Controls.AddRange(new Control[] { _lblUsername, _txtUsername, _lblPassword, _txtPassword, _btnOk, _btnCancel });
            AcceptButton = _btnOk;
            CancelButton = _btnCancel;
            ResumeLayout(false);
        }

        public void Translate(ResourceManager resources, CultureInfo culture)
        {
            Text = resources.GetString("login_Title", culture);
            _lblUsername.Text = resources.GetString("login_Username", culture);
            _lblPassword.Text = resources.GetString("login_Password", culture);
            _btnOk.Text = resources.GetString("login_OK", culture);
            _btnCancel.Text = resources.GetString("login_Cancel", culture);
        }

        /// <summary>Each showing starts with an empty password, in the user name box when that is empty.</summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            _txtPassword.Clear();
            if (_txtUsername.TextLength == 0)
                _txtUsername.Focus();
            else
                _txtPassword.Focus();
        }

        private void OnOk(object sender, EventArgs e)
        {
            if (_handler(_txtUsername.Text, _txtPassword.Text))
            {
                _txtPassword.Clear();
                DialogResult = DialogResult.OK;
            }
            else
            {
                _txtPassword.Clear();
                _txtPassword.Focus();
            }
        }
    }
}
