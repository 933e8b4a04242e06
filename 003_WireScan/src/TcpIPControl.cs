using System;
using System.Globalization;
using System.Net;
using System.Windows.Forms;
using Talrenix.Communications;
using Talrenix.Utilities;

namespace WireScan
{
    /// <summary>
    /// Asks for a device's IPv4 address and TCP port. OK refuses an address that is not four
    /// dotted numbers.
    /// </summary>
    public partial class TcpIPControl : Form, ITranslatable
    {
        private ConnectEventArgs _args;

        public TcpIPControl()
        {
            InitializeComponent();
            Translate(Program.RM, ResourceManager.CultureInfo);
        }

        /// <summary>
        /// A TCP connection to the entered address and port, set when OK is accepted; null before
        /// that. It is not marked for automatic connection.
        /// </summary>
        public ConnectEventArgs ConnectionArgs
        {
            get { return _args; }
        }

        private void OnOK(object sender, EventArgs e)
        {
            // Only a full dotted IPv4 address is taken: IPAddress.TryParse alone would read "10.1"
            // as 10.0.0.1.
            string text = _txtAddress.Text.Trim();
            IPAddress address;
            if (!IPAddress.TryParse(text, out address) ||
                address.AddressFamily != System.Net.Sockets.AddressFamily.InterNetwork ||
                text.Split('.').Length != 4)
            {
                MessageBox.Show(Program.RM.GetString("TCP_MsgInvalidAddress"), "WireScan.NET", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                _txtAddress.Select();
                return;
            }

            _args = new ConnectEventArgs(ConnectionType.Tcp, new ConnectionInfo(address, (int)_numPort.Value), false);
            DialogResult = DialogResult.OK;
        }

        public void Translate(ResourceManager resources, CultureInfo culture)
        {
            Text = resources.GetString("status_ConnectionEthernet", culture);
            _lblAddress.Text = resources.GetString("TCP_IPAddress");
            _lblPort.Text = resources.GetString("TCP_Port");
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
