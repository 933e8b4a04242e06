using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Talrenix.Communications;
using Talrenix.Lpa.Realtime;
using Talrenix.Utilities;

namespace WireScan.Realtime
{
    /// <summary>
    /// Scope mode: the CCD voltages of a device drawn live, with snapshots that can be held,
    /// scrolled, saved to a file and loaded back. All behaviour is in RealtimeCcdController.
    /// </summary>
    public partial class CcdVoltageForm : Form, ITranslatable
    {
        /// <summary>
        /// Read by the controller through ReflectionCache.SetFields, with _ccd; it may be null
        /// when the device is not connected.
        /// </summary>
        private Connection _c;

        private readonly RealtimeCcdController _controller;

        public CcdVoltageForm(Connection c)
        {
            // Set before InitializeComponent, which hands the connection to the CCD control.
            _c = c;

            InitializeComponent();

            // The controller copies the controls and the connection from this form, so it is
            // built after them. It does not translate itself, and the Collect button's text comes
            // only from Translate.
            _controller = new RealtimeCcdController(this);

            Translate(Program.RM, ResourceManager.CultureInfo);
        }

        public RealtimeCcdController Controller
        {
            get { return _controller; }
        }

        /// <summary>
        /// Keeps the window's state, size and place for the next time, as the caller reads them
        /// from the settings when it opens the form.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (e.Cancel)
            {
                return;
            }

            // A minimised window is kept as a normal one, so the scope never reopens minimised.
            Program.Settings.ScopeWindowState = WindowState == FormWindowState.Minimized ? FormWindowState.Normal : WindowState;
            Rectangle bounds = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
            Program.Settings.ScopeSize = bounds.Size;
            Program.Settings.ScopeLocation = bounds.Location;
        }

        public void Translate(ResourceManager resources, CultureInfo culture)
        {
            // The controller also sets this form's title.
            _controller.Translate(resources, culture);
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
