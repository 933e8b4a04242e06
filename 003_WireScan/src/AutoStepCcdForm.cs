/*
 * Hosts the auto-step CCD dialog and leaves its behaviour to a controller built from the model,
 * this form and the tick and cross images. Translate sets the window title, then passes the same
 * resources and culture on to that controller.
 */
using System.Windows.Forms;
using Talrenix.Lpa.Library;

namespace WireScan
{
    public partial class AutoStepCcdForm : Form, Talrenix.Utilities.ITranslatable
    {
        private Talrenix.Lpa.Controller.AutoStepCcdController _c;

        public Talrenix.Lpa.Controller.AutoStepCcdController Controller
        {
            get { return _c; }
        }

        public AutoStepCcdForm( LpaModel model )
        {
            InitializeComponent();
            _c = new Talrenix.Lpa.Controller.AutoStepCcdController( model, this, Properties.Resources.tick, Properties.Resources.cross );
        }

        public void Translate( Talrenix.Utilities.ResourceManager resources, System.Globalization.CultureInfo culture )
        {
            Text = resources.GetString( "CCD_AutoStepCCD", culture );
            _c.Translate( resources, culture );
        }
    }
}
