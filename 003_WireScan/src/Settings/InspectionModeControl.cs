using System.Windows.Forms;
using Talrenix.Lpa.Controller;
using Talrenix.Lpa.Library;
using Talrenix.Utilities;

namespace WireScan.Settings
{
    /// <summary>
    /// Inspection requirement of one set: the analysis mode, picked with four radio buttons.
    /// </summary>
    public partial class InspectionModeControl : UserControl, ILpaController, ITranslatable
    {
        private InspectionModeController _c;

        public Controller Controller
        {
            get { return _c; }
        }

        public InspectionModeControl(LpaSet set)
        {
            InitializeComponent();

            // Built after InitializeComponent so the radio buttons exist when the controller
            // receives this panel.
            _c = new InspectionModeController(set, this);
        }

        public void Translate(ResourceManager resources, System.Globalization.CultureInfo culture)
        {
            _c.Translate(resources, culture);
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
