/*
 * Builds the setup window for an LpaSet. The constructor builds the controls, creates a
 * SetupModeController bound to this form and the set, then translates the captions. Translate sets
 * the title, the Close button and the minimum and maximum labels, then passes the same resources
 * and culture on to the controller's Translate.
 */
using System.Text;
using System.Windows.Forms;
using Talrenix.Communications;
using Talrenix.Utilities;
using System.Drawing.Drawing2D;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Realtime;

namespace WireScan.Realtime
{
    public partial class SetupForm : Form, ITranslatable
    {
        SetupModeController _c;

        public SetupModeController Controller
        {
            get { return _c; }
        }

        public SetupForm(LpaSet set)
        {
            InitializeComponent();
            _c = new SetupModeController(this, set);
            // Must come after the controller is created, since Translate ends by calling
            // _c.Translate and would otherwise dereference a null _c.
            Translate(Program.RM, ResourceManager.CultureInfo);
        }

        #region ITranslatable Members

        public void Translate(ResourceManager resources, System.Globalization.CultureInfo culture)
        {
            Text = Program.RM.GetString("SU_Title", culture);
            _btnClose.Text = Program.RM.GetString("form_Close");
            _lblMax.Text = Program.RM.GetString("SU_Maximum");
            _lblMin.Text = Program.RM.GetString("SU_Minimum");
            _c.Translate(resources, culture);
        }

        #endregion
    }
}
