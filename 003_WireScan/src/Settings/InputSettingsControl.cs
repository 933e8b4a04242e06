/*
 * Hosts the input settings screen laid out by the designer: two input groups with level and edge
 * options, firing pulse and setup duration fields, and Load, Apply and Defaults buttons. The logic
 * sits in an InputsController built from the model and this control, and translation and preset
 * loading are passed to it.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Talrenix.Lpa.Controller;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Talrenix.Utilities;
using WireScan.Forms;
using WireScan.Properties;
using Timer = System.Threading.Timer;

// ReSharper disable InconsistentNaming

namespace WireScan.Settings
{
    /// <summary>
    /// Controller for Input Signal Assignment and Parameter Settings.
    /// </summary>
    public partial class InputSettingsControl : UserControl, ILpaController, ITranslatable
    {
        private InputsController _c;

        /// <summary>
        /// Gets the Input Settings Controller.
        /// </summary>
        public Controller Controller {
            get { return _c; }
        }

        /// <inheritdoc />
        public InputSettingsControl(LpaModel model)
        {
            InitializeComponent();

            _c = new InputsController(model,this);
            // Translate dereferences _c, so the controller must be assigned before this call.
            Translate(Program.RM,ResourceManager.CultureInfo);

            _btnLoad.Text = Program.RM.GetString("dialog_Load",ResourceManager.CultureInfo);

        }

        /// <summary>
        /// Applies the translated resource to correct control.
        /// </summary>
        public void Translate(ResourceManager resources,CultureInfo culture)
        {
            _c.Translate(resources,culture);
        }

        private void _btnLoad_Click(object sender,EventArgs e)
        {
            var dlg = new LoadPreconfigForm();
            // Only an OK result applies the chosen presets; cancelling leaves current settings
            // untouched.
            if (dlg.ShowDialog() == DialogResult.OK) {
                _c.SetMachineDefaults(dlg.MachineDefaults);
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // after MachineDefaults has been read.
            dlg.Dispose();
        }



    }
}
