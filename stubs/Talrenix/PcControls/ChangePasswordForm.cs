// Stand-in for the maker's Talrenix.PcControls library, which can't be had:
// rewritten from its callers in 001, 002 and 003.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Talrenix.Utilities;

namespace Talrenix.PcControls
{
    /// <summary>Checks and makes a password change; true when the password was changed.</summary>
    public delegate bool ChangePasswordEventHandler(string oldPassword, string newPassword, string confirmPassword);

    /// <summary>
    /// Asks for the current password and a new one twice and gives them to its handler: the
    /// dialog ends with OK when the handler changed the password and stays open when it did not.
    /// </summary>
    public class ChangePasswordForm : Form, ITranslatable
    {
        private readonly ChangePasswordEventHandler _handler;
        private readonly Label _lblOld = new Label();
        private readonly Label _lblNew = new Label();
        private readonly Label _lblConfirm = new Label();
        private readonly TextBox _txtOld = new TextBox();
        private readonly TextBox _txtNew = new TextBox();
        private readonly TextBox _txtConfirm = new TextBox();
        private readonly Button _btnOk = new Button();
        private readonly Button _btnCancel = new Button();

        public ChangePasswordForm(ChangePasswordEventHandler handler, ResourceManager resources, CultureInfo culture)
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
            ClientSize = new Size(360, 150);
            Text = "Change Password";

            TextBox[] boxes = { _txtOld, _txtNew, _txtConfirm };
            Label[] labels = { _lblOld, _lblNew, _lblConfirm };
            string[] texts = { "Current password", "New password", "Confirm password" };
            for (int i = 0; i < boxes.Length; i++)
            {
                labels[i].SetBounds(12, 15 + 30 * i, 140, 20);
                labels[i].Text = texts[i];
                boxes[i].SetBounds(158, 12 + 30 * i, 190, 20);
                boxes[i].UseSystemPasswordChar = true;
            }

            _btnOk.SetBounds(192, 114, 75, 25);
            _btnOk.Text = "OK";
            _btnOk.Click += OnOk;
            _btnCancel.SetBounds(273, 114, 75, 25);
            _btnCancel.Text = "Cancel";
            _btnCancel.DialogResult = DialogResult.Cancel;

            Controls.AddRange(new Control[] { _lblOld, _txtOld, _lblNew, _txtNew, _lblConfirm, _txtConfirm, _btnOk, _btnCancel });
            AcceptButton = _btnOk;
            CancelButton = _btnCancel;
            ResumeLayout(false);
        }

        public void Translate(ResourceManager resources, CultureInfo culture)
        {
            Text = resources.GetString("CP_Title", culture);
            _lblOld.Text = resources.GetString("CP_OldPassword", culture);
            _lblNew.Text = resources.GetString("CP_NewPassword", culture);
            _lblConfirm.Text = resources.GetString("CP_ConfirmPassword", culture);
            _btnOk.Text = resources.GetString("CP_OK", culture);
            _btnCancel.Text = resources.GetString("CP_Cancel", culture);
        }

        /// <summary>Each showing starts with empty boxes.</summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            Clear();
            _txtOld.Focus();
        }

        private void Clear()
        {
            _txtOld.Clear();
            _txtNew.Clear();
            _txtConfirm.Clear();
        }

        private void OnOk(object sender, EventArgs e)
        {
            if (_handler(_txtOld.Text, _txtNew.Text, _txtConfirm.Text))
            {
                Clear();
                DialogResult = DialogResult.OK;
            }
            else
            {
                _txtNew.Clear();
                _txtConfirm.Clear();
                _txtOld.SelectAll();
                _txtOld.Focus();
            }
        }
    }
}
