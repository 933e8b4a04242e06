using System;
using System.Windows.Forms;
using Talrenix.Lpa.Controls;

namespace WireScan
{
    /// <summary>
    /// "Dynamic Memory Reader": a DebugControl over the memory of the active device window (the
    /// one whose menu opened it) that refreshes itself as scans arrive, hosted as
    /// Program.GenerateMemoryReader hosts one. Unlike that reader it is not Program.MemoryReader,
    /// so LpaControl's scroll-back does not drive it. The control's Close button disposes it, and
    /// that closes this form.
    /// </summary>
    public partial class MemoryViewerForm : Form
    {
        private DebugControl _debug;

        public MemoryViewerForm()
        {
            InitializeComponent();

            _debug = new DebugControl(((ImageForm)Program.Container.ActiveMdiChild).LpaModel);
            _debug.Dock = DockStyle.Fill;
            _debug.Parent = this;
            _debug.Disposed += OnDebugDisposed;
        }

        private void OnDebugDisposed(object sender, EventArgs e)
        {
            // Disposing this form disposes the control as well; only a control closed by its own
            // button closes the form.
            if (!IsDisposed && !Disposing)
            {
                Close();
            }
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
