using System.Globalization;
using System.Windows.Forms;
using Talrenix.Lpa.Controller;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Talrenix.Utilities;

namespace WireScan
{
    /// <summary>
    /// Shows a saved profile's wire images and lets the operator choose which parts of it to load.
    /// Select asks for confirmation and starts the load in the background; a "No" keeps the dialog
    /// open.
    /// </summary>
    public partial class ProfileLoadForm : Form, ITranslatable
    {
        private readonly ProfileLoaderController _c;

        public ProfileLoadForm(LpaModel model, ILpaProfile profile, string path)
        {
            InitializeComponent();

            // Built after InitializeComponent so the controls exist when the controller copies
            // them from this form.
            _c = new ProfileLoaderController(this, model, profile, path);

            Translate(Program.RM, ResourceManager.CultureInfo);
        }

        /// <summary>
        /// The controller is not disposed with this form: a quiet load subscribes to its
        /// ProfileLoaded event and disposes the form while the background load still runs, and
        /// disposing the controller would drop that subscription.
        /// </summary>
        public ProfileLoaderController Controller
        {
            get { return _c; }
        }

        /// <summary>
        /// The profile's file name without its folder, as shown in the name box.
        /// </summary>
        public string LoadedFilename
        {
            get { return _c.Filename; }
        }

        public void Translate(ResourceManager resources, CultureInfo culture)
        {
            Text = resources.GetString("PL_Title", culture);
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
