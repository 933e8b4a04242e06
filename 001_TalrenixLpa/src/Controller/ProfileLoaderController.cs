/*
 * Shows a profile's wire images in tabs and lets the user choose which groups of settings to load
 * from it, then loads them through the model. The checkbox choices are kept in a static field
 * shared by all instances, so the next loader opens with the last selection. Select asks for
 * confirmation first. ApplyProfile then records the choice and runs the load on a thread-pool
 * thread, raising ProfileLoaded only when the model reports no error.
 */
using System;
using System.Windows.Forms;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Talrenix.Utilities;

namespace Talrenix.Lpa.Controller
{
    public class ProfileLoaderController : ITranslatable, IDisposable
    {
        /// <summary>
        /// Starts as ProfileLoad.Default and is replaced on each ApplyProfile before the load runs,
        /// so a choice is remembered even if the load fails.
        /// </summary>
        private static ProfileLoad _memory = ProfileLoad.Default;

        private Button _btnCancel;
        private Button _btnSelect;
        private TabControl _tabpictures;
        private Label _lblName;
        private TextBox _txtname;
        private CheckBox _chkSetup;
        private CheckBox _chkLearn;
        private CheckBox _chkCCD;
        private CheckBox _chkMachineApp;
        private CheckBox _chkAdvancedWire;
        private CheckBox _chkOutputSettings;
        private CheckBox _chkInputSettings;

        private LpaModel _model = null;
        private ILpaProfile _profile;
        private string _filename;
        private Form _form;

        /// <summary>
        /// Raised from a thread-pool thread rather than the UI thread. Dispose removes all
        /// handlers.
        /// </summary>
        public event EventHandler ProfileLoaded = null;

        public string Filename
        {
            get { return _filename; }
        }

        public ILpaProfile Profile
        {
            get { return _profile; }
        }

        public ProfileLoaderController(Control parent, LpaModel model, ILpaProfile profile, string path)
        {
            ReflectionCache.SetFields(this, parent);
            _form = parent as Form;
            _model = model;
            // The name returned by LpaOps.GetFilename is what the name box shows.
            _filename = LpaOps.GetFilename(path);

            _profile = profile;

            // Creates one tab per image, titled with the localized wire word and a number starting
            // at 1, each holding a picture stretched to fill the tab.
            for (int i = 0; i < _profile.Images.Length; i++)
            {
                TabPage atp = new TabPage();
                atp.Text = LpaOps.RM.GetString("LPA_Wire") + " " + (i + 1).ToString();
                atp.Parent = _tabpictures;
                PictureBox pb = new PictureBox();
                pb.Image = _profile.Images[i];
                pb.SizeMode = PictureBoxSizeMode.StretchImage;
                pb.Dock = DockStyle.Fill;
                pb.Parent = atp;
            }

            this._btnSelect.Enabled = true;
            this._txtname.Text = this._filename;
            // The checkboxes start from the last remembered selection.
            this._chkSetup.Checked = _memory.Tolerances;
            this._chkAdvancedWire.Checked = _memory.AdvancedWire;
            this._chkMachineApp.Checked = _memory.MachineApplication;
            this._chkCCD.Checked = _memory.CcdThreshold;
            this._chkLearn.Checked = _memory.Learn;
            this._chkInputSettings.Checked = _memory.Inputs;
            this._chkOutputSettings.Checked = _memory.Outputs;

            // On Sollerio the input, output and learn boxes are hidden but keep their remembered
            // state, and ApplyProfile still reads them.
            if (LpaOptions.Sollerio)
            {
                this._chkInputSettings.Visible = false;
                this._chkOutputSettings.Visible = false;
                this._chkLearn.Visible = false;
            }

            _btnSelect.Click += new EventHandler(OnSelect);
            // Cancel disposes the parent only when the parent is not a Form. A Form parent gets no
            // Cancel handler here.
            if (_form == null)
            {
                _btnCancel.Click += delegate { parent.Dispose(); };
            }

            Translate(LpaOps.RM, ResourceManager.CultureInfo);
        }

        public void Dispose()
        {
            // Clearing the event detaches every subscriber, so a load that finishes after disposal
            // raises nothing.
            this.ProfileLoaded = null;
            GC.SuppressFinalize(this);
        }

        public void ApplyProfile()
        {
            // The checkboxes are read on the calling thread. The worker only sees the finished
            // ProfileLoad, not the controls.
            ProfileLoad ml = new ProfileLoad();
            ml.Tolerances = this._chkSetup.Checked;
            ml.AdvancedWire = this._chkAdvancedWire.Checked;
            ml.MachineApplication = this._chkMachineApp.Checked;
            ml.CcdThreshold = this._chkCCD.Checked;
            ml.Learn = this._chkLearn.Checked;
            ml.Inputs = this._chkInputSettings.Checked;
            ml.Outputs = this._chkOutputSettings.Checked;

            _memory = ml;

            // ApplyProfile returns at once. The load and the ProfileLoaded event happen later on a
            // pool thread.
            System.Threading.ThreadPool.QueueUserWorkItem(delegate
            {
                if (_model.LoadProfile(this._profile, ml) == ErrorCode.None)
                {
                    if (ProfileLoaded != null)
                    {
                        ProfileLoaded(this, null);
                    }
                }
            });
        }

        private void OnSelect(object sender, EventArgs e)
        {
            // Yes is the default button here, unlike the reset prompts on the tolerance pages.
            if (MessageBox.Show(LpaOps.RM.GetString("msg_ProfileLoad"), "WireScan.NET", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1)
                == DialogResult.Yes)
            {
                ApplyProfile();
            }
            else
            {
                if (_form != null)
                {
                    // Clearing the form's DialogResult keeps a modal dialog open when the user
                    // declines.
                    _form.DialogResult = DialogResult.None;
                }
            }
        }

        public void Translate(ResourceManager resources, System.Globalization.CultureInfo culture)
        {
            this._btnCancel.Text = resources.GetString("PL_Cancel", culture);
            this._btnSelect.Text = resources.GetString("PL_Select");
            this._chkAdvancedWire.Text = resources.GetString("PL_AdvancedWireSettings");
            this._chkCCD.Text = resources.GetString("PL_CcdSettings");
            this._chkInputSettings.Text = resources.GetString("PL_InputSettings");
            this._chkOutputSettings.Text = resources.GetString("PL_OutputSettings");
            this._chkLearn.Text = resources.GetString("PL_Learn");
            this._chkMachineApp.Text = resources.GetString("PL_MachineApp");
            this._chkSetup.Text = resources.GetString("PL_Setup");
            this._lblName.Text = resources.GetString("PL_Filename");
        }
    }
}
