using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Globalization;

namespace WireScan.Forms
{
    /// <summary>
    /// Form for user to enable Automatic Logging, setting the file path for logs and other information.
    /// </summary>
    public partial class LogConfigForm : Form
    {
        public string MachineName { get; set; }
        public string MachineSideID { get; set; }
        public string DefaultPath { get; set; }
        public bool AutoLogginEnabled { get; set; }
        public string ShiftStartTime { get; set; }
        public string ShiftEndTime { get; set; }
        
        /// <summary>
        /// Form Constructor
        /// </summary>
        public LogConfigForm()
        {
            InitializeComponent();
            // This runs after InitializeComponent so the translated text replaces the designer's
            // English text.
            this.Translate(Program.RM, Talrenix.Utilities.ResourceManager.CultureInfo);
        }

        /// <summary>
        /// Translate all Static Text into user defined language.
        /// </summary>
        /// <param name="resources">languageResource file</param>
        /// <param name="culture">User defined language</param>
        public void Translate(Talrenix.Utilities.ResourceManager resources, CultureInfo culture)
        {
            Text = resources.GetString("dialog_LogConfig");
            _lblMachineName.Text = resources.GetString("LC_MachName");
            _lblAssignment.Text = resources.GetString("LC_Assignment");
            _chkAutoLogEnable.Text = resources.GetString("LC_AutoLogEnable");
            _lblSaveLocation.Text = resources.GetString("LC_DefaultPath");
            _lblTimeStart.Text = resources.GetString("LC_TimeStart");
            _lblTimeEnd.Text = resources.GetString("LC_TimeEnd");
            _btnBrowse.Text = resources.GetString("LC_Browse");
            _btnOK.Text = resources.GetString("LC_OK");
            _btnCancel.Text = resources.GetString("LC_Cancel");
        }

        /// <summary>
        /// Initialize Fields in LogConfigForm Upon Startup
        /// </summary>
        private void LogConfigForm_Load(object sender, EventArgs e)
        {
            // Load copies the properties into the controls, so the caller must set them before
            // showing the form.
            _txtMachineName.Text = MachineName;
            _txtAssignment.Text = MachineSideID;
            _chkAutoLogEnable.Checked = AutoLogginEnabled;
            _txtDefaultPath.Text = DefaultPath;
            _dtTimeStart.Text = ShiftStartTime;
            _dtTimeEnd.Text = ShiftEndTime;
        }

        /// <summary>
        /// Sets all values upon OK button click. Checks StartTime and EndTime to insure they aren't the same.
        /// </summary>
        private void _btnOK_Click(object sender, EventArgs e)
        {
            // The properties are assigned before the check, so a rejected shift still leaves the
            // new values in them.
            MachineName = _txtMachineName.Text;
            MachineSideID = _txtAssignment.Text;
            AutoLogginEnabled = _chkAutoLogEnable.Checked;
            DefaultPath = _txtDefaultPath.Text;
            ShiftStartTime = _dtTimeStart.Text;
            ShiftEndTime = _dtTimeEnd.Text;

            // Both times are compared as text in the "hh:mm tt" format, so they match to the
            // minute: 07:00 AM against 07:00 AM is rejected, and the date and seconds play no
            // part.
            if (ShiftStartTime == ShiftEndTime)
            {
                _dtTimeStart.Select();
                // None keeps the modal dialog open. The OK button sets no DialogResult in the
                // designer, so success must be set at the end.
                this.DialogResult = DialogResult.None;
                return;
            }

            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Opens FolderBrowserDialog to select new path to save logs upon be clicked.
        /// </summary>
        private void _btnBrowse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog fbd = new FolderBrowserDialog())
            {
                // The browser opens at Program._autoLogPath, not at the path currently in the text
                // box.
                fbd.SelectedPath = Program._autoLogPath;
                fbd.ShowNewFolderButton = true;
                if (fbd.ShowDialog() == DialogResult.OK)
                {
                    // DefaultPath changes here at once, so it stays changed even if the dialog is
                    // then cancelled.
                    DefaultPath = fbd.SelectedPath;
                    _txtDefaultPath.Text = DefaultPath;
                }
            }
        }
    }
}
