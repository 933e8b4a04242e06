using System;
using System.Windows.Forms;
using Talrenix.Lpa.Controller;
using Talrenix.Lpa.Library;
using Talrenix.Utilities;

namespace WireScan.Settings
{
    /// <summary>
    /// Tolerance panel of a set in strip mode: strip length and wire splay. The wire width row and
    /// the lower splay box exist for the controller but are hidden (see the designer file).
    /// </summary>
    public partial class StripToleranceControl : UserControl, ILpaController, ITranslatable
    {
        private StripToleranceController _c;

        public Controller Controller
        {
            get { return _c; }
        }

        public StripToleranceControl(LpaSet set)
        {
            InitializeComponent();

            // The controller is built after InitializeComponent so the controls exist when it
            // receives this panel.
            _c = new StripToleranceController(set, this);
        }

        public void Translate(ResourceManager resources, System.Globalization.CultureInfo culture)
        {
            _c.Translate(resources, culture);
        }

        private void OnAdvanced(object sender, EventArgs e)
        {
            // The dialog edits the same LpaSet as this panel; ShowDialog does not dispose the
            // form, so the using block frees it.
            using (AdvancedWireSettingsForm form = new AdvancedWireSettingsForm(_c.LpaSet))
            {
                form.StartPosition = FormStartPosition.CenterParent;
                form.ShowDialog();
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
