using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO.Ports;
using System.Globalization;
using System.Data;
using System.Text;

using Talrenix.PcControls;
using Talrenix.Lpa.Interface;
using Talrenix.Utilities;

namespace WireScan
{
    /// <summary>
    /// Form from which the interface server will be controlled.
    /// </summary>
    public partial class InterfaceServerForm : Form, ITranslatable
    {
        /// <summary>
        /// Standard constructor.
        /// </summary>
        public InterfaceServerForm()
        {
            InitializeComponent();

            // Add all available com ports
            _cmbports.Items.AddRange(SerialPort.GetPortNames());
            // With no ports found, nothing is selected and Start refuses to run.
            if (_cmbports.Items.Count > 0)
            {
                if (!string.IsNullOrEmpty(Program.Settings.InterfacePort))
                {
                    // A saved port that is no longer present leaves the selection empty rather
                    // than falling back to the first port.
                    _cmbports.SelectedItem = Program.Settings.InterfacePort;
                }
                else
                {
                    _cmbports.SelectedIndex = 0;
                }
            }

            _cmbBaudRate.Items.Add(115200);
            _cmbBaudRate.Items.Add(57600);
            _cmbBaudRate.Items.Add(19200);

            // If the saved baud rate is not one of the three listed items, nothing is selected and
            // Start shows the no-selection message.
            _cmbBaudRate.SelectedItem = Program.Settings.InterfaceBaud;
            
            // Set retry values and connection prompt
            _chkDisconnectPopup.Checked = Program.Settings.UseDisconnectPopup;
            _chkDisconnectPopup.CheckedChanged += delegate
            {
                Program.Settings.UseDisconnectPopup = _chkDisconnectPopup.Checked;
            };

            // Assigning a stored value outside the control's 1 to 10 range throws, so a
            // hand-edited settings file can stop this form from opening.
            _numRetries.Value = Program.Settings.InterfaceRetryCount;
            _numRetries.ValueChanged += delegate
            {
                Program.Settings.InterfaceRetryCount = (int)_numRetries.Value;
                // Pushes the new count to the live resend logic at once, so a running server uses
                // it without a restart.
                AckResend.Retries = Program.Settings.InterfaceRetryCount;
            };

            // timeout is a decimal
            _numTimeout.Value = Program.Settings.InterfaceRetryTimeout / 1000m;
            _numTimeout.ValueChanged += delegate
            {
                // Converts back to whole milliseconds, e.g. 2.5 s becomes 2500; the one-decimal
                // step means no fraction is lost.
                Program.Settings.InterfaceRetryTimeout = (int)(_numTimeout.Value * 1000);
                // Applied to the resend logic immediately, in milliseconds, alongside the saved
                // setting.
                AckResend.Timeout = Program.Settings.InterfaceRetryTimeout;
            };

            // Respond when communications enabled changes
            Server.CommunicationsEnabledChanged += OnCommunicationsEnabledChanged;

            // Translate all text
            Translate(Program.RM, ResourceManager.CultureInfo);
        }

        /// <summary>
        /// Called when server communications enabled state has changed.
        /// </summary>
        private void OnCommunicationsEnabledChanged(object sender, EventArgs e)
        {
            UpdateStatus();
        }

        /// <summary>
        /// Called when the start button is pressed.
        /// </summary>
        private void OnStart(object sender, EventArgs e)
        {
            if (_cmbBaudRate.SelectedItem == null || _cmbports.SelectedItem == null)
            {
                Messages.NoSelection();
                return;
            }

            string port = _cmbports.SelectedItem as string;
            
            // do all this if successfully started
            if (Server.Start(port, (int)_cmbBaudRate.SelectedItem))
            {
                // The port is stored only after a successful start, so a failed attempt keeps the
                // previous choice.
                Program.Settings.InterfacePort = port;

                // add all lpa models
                foreach (ImageForm form in Program.GetAllImageForms())
                {
                    // Every open image form's model is registered with the newly started server.
                    Server.Add(form.LpaModel);
                }
            }

            UpdateStatus();
        }

        /// <summary>
        /// Called when the stop button is pressed.
        /// </summary>
        private void OnStop(object sender, EventArgs e)
        {
            Server.Stop();
            // Clearing the saved port means the next opening of this form selects the first
            // available port instead.
            Program.Settings.InterfacePort = null;
            UpdateStatus();
        }

        
        /// <summary>
        /// Called to update the status.
        /// </summary>
        private void UpdateStatus()
        {
            // The enabled-changed event may be raised off the UI thread, so the label update is
            // marshalled back before touching controls.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(UpdateStatus));
                return;
            }

            _lblstatus.Text = Server.ComPort != null ? _statusOn + Server.ComPort : _statusOff;
            _lblcommenabled.Text = Server.Enabled ? _serverEnabled : _serverDisabled;

            // disable start button if already running
            _btnstop.Enabled = (Server.ComPort != null);
            _btnstart.Enabled = (Server.ComPort == null);
        }

        /// <summary>
        /// Translates all visible text on the form.
        /// </summary>
        /// <param name="resources">Resources holding the translated text.</param>
        /// <param name="culture">Culture to translate to.</param>
        public void Translate(ResourceManager resources, CultureInfo culture)
        {
            _btnclose.Text = resources.GetString("form_Close", culture);
            _btnstart.Text = resources.GetString("ISrv_Start");
            _btnstop.Text = resources.GetString("ISrv_Stop");
            _chkDisconnectPopup.Text = resources.GetString("ISrv_ConnectPrompt");
            _lblBaudRate.Text = resources.GetString("ISrv_BaudRate");
            _lblcomport.Text = resources.GetString("ISrv_ComPort");
            _lblRetryCount.Text = resources.GetString("ISrv_RetryCount");
            _lblRetryTimeout.Text = resources.GetString("ISrv_RetryTimeout");

            _serverEnabled = resources.GetString("ISrv_ServerEnabled");
            _serverDisabled = resources.GetString("ISrv_ServerDisabled");
            _statusOff = resources.GetString("ISrv_StatusOff");
            _statusOn = resources.GetString("ISrv_StatusOn");

            // Ensure status ends with space
            if (_statusOn[_statusOn.Length - 1] != ' ')
            {
                _statusOn += ' ';
            }

            UpdateStatus();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Unsubscribing first stops the server's event from holding this form alive or calling
            // into disposed controls after it closes.
            Server.CommunicationsEnabledChanged -= OnCommunicationsEnabledChanged;

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
