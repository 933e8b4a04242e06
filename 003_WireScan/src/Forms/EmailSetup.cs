using System;
using System.Globalization;
using System.Windows.Forms;
using Talrenix.Utilities;

namespace WireScan.Forms
{
    /// <summary>
    /// Edits the e-mail alert account and the shift times. On OK the account goes into AppHandler,
    /// from which the caller's SaveSettings copies it into the settings (encrypting the password),
    /// and the shift times go into Program.Settings, from which the caller works out the end of
    /// the shift.
    /// </summary>
    public partial class EmailSetup : Form, ITranslatable
    {
        /// <summary>
        /// The port shown when none has been stored yet.
        /// </summary>
        private const int DefaultSmtpPort = 25;

        public EmailSetup()
        {
            InitializeComponent();

            _txtRecipients.Text = AppHandler.EmailRecipient;
            _txtCopy.Text = AppHandler.EmailCopy;
            _txtSender.Text = AppHandler.EmailSender;
            _txtDisplayName.Text = AppHandler.EmailDisplayName;
            _txtSmtpHost.Text = AppHandler.EmailSMTP;
            int port = AppHandler.EmailSMTPport;
            _numSmtpPort.Value = port >= _numSmtpPort.Minimum && port <= _numSmtpPort.Maximum ? port : DefaultSmtpPort;
            _txtUserName.Text = AppHandler.EmailUserName;
            _txtPassword.Text = AppHandler.EmailPassword;
            _chkDisable.Checked = AppHandler.EmailDisable;

            // A time that is missing or does not parse leaves the picker at its current time.
            DateTime time;
            if (DateTime.TryParse(Program.Settings.ShiftStartTime, out time))
            {
                _dtShiftStart.Value = time;
            }
            if (DateTime.TryParse(Program.Settings.ShiftEndTime, out time))
            {
                _dtShiftEnd.Value = time;
            }

            Translate(Program.RM, ResourceManager.CultureInfo);
        }

        private void OnOK(object sender, EventArgs e)
        {
            // Recipients and copies are separated by white space, as EmailHandler splits them.
            if (!ValidAddresses(_txtRecipients.Text, _txtRecipients) ||
                !ValidAddresses(_txtCopy.Text, _txtCopy) ||
                !ValidAddresses(_txtSender.Text, _txtSender))
            {
                return;
            }

            // The times are the "hh:mm tt" text that the automatic logging dialog stores, built
            // from Value because Mono's picker gives an empty Text before its window exists. As
            // in that dialog, a shift must not start and end at the same minute; the dialog then
            // stays open with the start time selected.
            string start = _dtShiftStart.Value.ToString(_dtShiftStart.CustomFormat);
            string end = _dtShiftEnd.Value.ToString(_dtShiftEnd.CustomFormat);
            if (start == end)
            {
                _dtShiftStart.Select();
                return;
            }

            AppHandler.EmailRecipient = _txtRecipients.Text.Trim();
            AppHandler.EmailCopy = _txtCopy.Text.Trim();
            AppHandler.EmailSender = _txtSender.Text.Trim();
            AppHandler.EmailDisplayName = _txtDisplayName.Text;
            AppHandler.EmailSMTP = _txtSmtpHost.Text.Trim();
            AppHandler.EmailSMTPport = (int)_numSmtpPort.Value;
            AppHandler.EmailUserName = _txtUserName.Text;
            AppHandler.EmailPassword = _txtPassword.Text;
            AppHandler.EmailDisable = _chkDisable.Checked;

            Program.Settings.ShiftStartTime = start;
            Program.Settings.ShiftEndTime = end;

            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Empty text is accepted; otherwise every white-space separated entry must be an e-mail
        /// address. On a bad entry the message is shown and the box is selected.
        /// </summary>
        private static bool ValidAddresses(string text, TextBox box)
        {
            foreach (string address in (text ?? "").Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
            {
                try
                {
                    new System.Net.Mail.MailAddress(address);
                }
                catch (FormatException)
                {
                    Messages.InvalidEmailAddress();
                    box.Select();
                    return false;
                }
            }
            return true;
        }

        public void Translate(ResourceManager resources, CultureInfo culture)
        {
            Text = resources.GetString("ES_Title", culture);
            _lblRecipients.Text = resources.GetString("ES_Recipients");
            _lblCopy.Text = resources.GetString("ES_Copy");
            _lblSender.Text = resources.GetString("ES_Sender");
            _lblDisplayName.Text = resources.GetString("ES_DisplayName");
            _lblSmtpHost.Text = resources.GetString("ES_SmtpHost");
            _lblSmtpPort.Text = resources.GetString("ES_SmtpPort");
            _lblUserName.Text = resources.GetString("ES_UserName");
            _lblPassword.Text = resources.GetString("ES_Password");
            _chkDisable.Text = resources.GetString("ES_Disable");
            _lblShiftStart.Text = resources.GetString("LC_TimeStart");
            _lblShiftEnd.Text = resources.GetString("LC_TimeEnd");
            _btnOK.Text = resources.GetString("CP_OK");
            _btnCancel.Text = resources.GetString("dialog_Cancel");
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
