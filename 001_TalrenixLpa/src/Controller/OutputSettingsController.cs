/*
 * Builds the output settings page: one tab for each output controller passed in, plus global
 * controls for chopper station, doubles timeout, learn timeout and the IO option checkboxes. A
 * relay mode change in any output decides which global controls are enabled. Apply queues the
 * global values first. Only if that succeeds does it apply each output and then write outputs and
 * global settings through the model. RefreshData fills the global controls from the model's memory
 * and then refreshes every output. ResetDefaults takes the machine row from a combo bound to the
 * defaults table and passes it to the outputs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Talrenix.Utilities;

namespace Talrenix.Lpa.Controller
{
    public class OutputSettingsController : Controller
    {
        /// <summary>
        /// Entries are added in constructor order. Index 0 and 1 are the first two tabs, and the
        /// reset methods address them directly.
        /// </summary>
        private List<OutputsController> _outputs = new List<OutputsController>();

        private TabControl _tabWires;
        private NumericUpDown _numDoublesTimeout;
        private NumericUpDown _numChopperStation;
        private NumericUpDown _numLearnTO;
        private CheckBox _chkDontWaitOutput;
        private CheckBox _chkSaveChopPower;
        private CheckBox _chkSaveChopLearn;
        private Label _lblDoubleTimeout;
        private Label _lblChopperStation;
        private Label _lblLearnTO;
        private ComboBox _cmbMachineType;

        public OutputSettingsController(ILpaController[] outputsControllers, LpaModel model, Control parent)
            : base(model, parent)
        {
            // Any exception during setup is shown in an error box and skips the remaining steps,
            // leaving the page partly set up.
            try
            {
                this._cmbMachineType.DataSource = LpaDefaults.IOTable;
                // The combo's items are DataRowViews over MachineDefaults rows. This handler shows
                // each row's Name in place of the view's default text.
                this._cmbMachineType.Format += delegate(object sender, ListControlConvertEventArgs e)
                {
                    e.Value = ((e.ListItem as DataRowView).Row as MachineDefaultsDataSet.MachineDefaultsRow).Name;
                };
                this._cmbMachineType.SelectedIndexChanged += OnMachineTypeChanged;

                for (int i = 0; i < outputsControllers.Length; i++)
                {
                    // Each output's own control is hosted whole inside a new tab. The casts expect
                    // a UserControl and an OutputsController.
                    UserControl c = outputsControllers[i].Controller.Control as UserControl;
                    c.Dock = DockStyle.Fill;
                    c.AutoScroll = true;
                    c.BorderStyle = BorderStyle.FixedSingle;
                    (outputsControllers[i].Controller as OutputsController).RelayModeChanged += new EventHandler(OnRelayModeChanged);
                    _outputs.Add(outputsControllers[i].Controller as OutputsController);

                    TabPage p = new TabPage();
                    p.Controls.Add(c);
                    this._tabWires.TabPages.Add(p);
                }

                this._tabWires.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular);
                // Each box steps by 1, has no decimals and is bounded by LpaLimits. Assigning a
                // value outside these bounds later makes the NumericUpDown Value setter throw.
                SetNumbericUpDown(this._numChopperStation, 1M, LpaLimits.ChopperStationMin, LpaLimits.ChopperStationMax, 0);
                SetNumbericUpDown(this._numDoublesTimeout, 1M, LpaLimits.DoubleTimeoutMin, LpaLimits.DoubleTimeoutMax, 0);
                SetNumbericUpDown(this._numLearnTO, 1M, LpaLimits.LearnTOMin, LpaLimits.LearnTOMax, 0);

                this.ResetMsgKey = "IS_MsgOutputDefaults";

                // Force check of controls enabling/disabling.
                OnRelayModeChanged(null, null);

                // Translate runs after the tabs have been added, so it can give each one a title.
                Translate(LpaOps.RM, ResourceManager.CultureInfo);
                // The first machine type is preselected, which is the same one ResetDefaults
                // chooses.
                this._cmbMachineType.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "WireScan.NET", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public override bool HasPrivileges
        {
            // Access to this page depends on the user's InterfaceSettings right.
            get { return LpaModel.State.CurrentUser.InterfaceSettings; }
        }

        private void OnMachineTypeChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A chopper output enables the chopper controls, and the learn timeout's Enabled state
        /// follows whether any output uses learn mode.
        /// </summary>
        private void OnRelayModeChanged(object o, EventArgs e)
        {
            // For example, one output in Learn and one in Chopper set both flags, which enables
            // the chopper controls and the learn timeout. If neither output is in either mode, all
            // of those controls are disabled.
            bool canLearn = false;
            bool canChop = false;

            for (int i = 0; i < _outputs.Count; i++)
            {
                if (_outputs[i].SelectedRelayMode == RelayMode.Chopper)
                {
                    this._numChopperStation.Enabled = true;
                    this._lblChopperStation.Enabled = true;
                    this._chkSaveChopLearn.Enabled = true;
                    this._chkSaveChopPower.Enabled = true;
                    canChop = true;
                }
                if (_outputs[i].SelectedRelayMode == RelayMode.Learn)
                {
                    canLearn = true;
                }
            }
            // Disabled only when no output uses chopper mode.
            if (!canChop)
            {
                this._numChopperStation.Enabled = false;
                this._lblChopperStation.Enabled = false;
                this._chkSaveChopLearn.Enabled = false;
                this._chkSaveChopPower.Enabled = false;
            }

            this._numLearnTO.Enabled = canLearn;
        }

        protected override void Translate(ResourceManager resources)
        {
            this._lblChopperStation.Text = resources.GetString("IS_ChopperStation");
            // The doubles timeout label always carries a fixed millisecond unit.
            this._lblDoubleTimeout.Text = resources.GetString("IS_DoublesTimeout") + " (ms)";
            this._lblLearnTO.Text = resources.GetString("IS_LearnTimeout");
            this._chkDontWaitOutput.Text = resources.GetString("IS_DontWaitOnOutput");
            for (int i = 0; i < this._tabWires.TabPages.Count; i++)
            {
                // Tab titles are numbered from 1: the first tab shows the localized output word
                // followed by 1.
                this._tabWires.TabPages[i].Text = resources.GetString("IS_Output") + " " + (i + 1).ToString();
            }
        }

        protected override void OnDefaults(object sender, EventArgs e)
        {
            // No is the default button and the caption is empty. Only Yes resets.
            if (MessageBox.Show(LpaOps.RM.GetString("IS_MsgDefaults"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                ResetDefaults();
            }
        }

        public override void ResetDefaults()
        {
            // Global controls go back to the InterfaceSettings defaults, and both chopper save
            // options are cleared.
            this._chkDontWaitOutput.Checked = false;
            this._numChopperStation.Value = LpaDefaults.InterfaceSettings.ChopperStation;
            this._numDoublesTimeout.Value = LpaDefaults.InterfaceSettings.DoubleInspectionTimeout;
            this._numLearnTO.Value = LpaDefaults.InterfaceSettings.LearnTimeout;
            this._chkSaveChopPower.Checked = false;
            this._chkSaveChopLearn.Checked = false;
            this._cmbMachineType.SelectedIndex = 0;

            // The combo is data-bound, so its selected item is a DataRowView whose Row holds the
            // first machine's defaults.
            MachineDefaultsDataSet.MachineDefaultsRow mdr = (this._cmbMachineType.SelectedItem as DataRowView).Row as MachineDefaultsDataSet.MachineDefaultsRow;

            // Only the first two outputs are reset, so the page needs at least two output
            // controllers.
            _outputs[0].ResetDefaults(mdr);
            _outputs[1].ResetDefaults(mdr);
        }

        /// <summary>
        /// Performs the same resets as ResetDefaults but uses a machine row supplied by the caller,
        /// and leaves the machine-type combo's selection unchanged.
        /// </summary>
        public void SetMachineDefaults(MachineDefaultsDataSet.MachineDefaultsRow row)
        {
            this._chkDontWaitOutput.Checked = false;
            this._numChopperStation.Value = LpaDefaults.InterfaceSettings.ChopperStation;
            this._numDoublesTimeout.Value = LpaDefaults.InterfaceSettings.DoubleInspectionTimeout;
            this._numLearnTO.Value = LpaDefaults.InterfaceSettings.LearnTimeout;
            this._chkSaveChopPower.Checked = false;
            this._chkSaveChopLearn.Checked = false;
            _outputs[0].ResetDefaults(row);
            _outputs[1].ResetDefaults(row);
        }

        public override void Apply(bool spawnThread, bool quietly)
        {
            ErrorCode code = ErrorCode.None;
            // The decimal box values are cast to int, which truncates any fraction.
            code |= _model.QueueWrite(this._chkDontWaitOutput.Checked,
                this._chkSaveChopPower.Checked,
                this._chkSaveChopLearn.Checked,
                (int)this._numChopperStation.Value,
                (int)this._numDoublesTimeout.Value,
                (int)this._numLearnTO.Value
                );

            // Outputs are applied and written only if queuing the global values produced no error.
            if (TriggerErrorOnApply(code) == ErrorCode.None)
            {
                foreach (OutputsController outputsController in _outputs)
                {
                    // Each output is applied with quietly set to false, whatever value this call
                    // received.
                    outputsController.Apply(spawnThread, false);
                }

                // Outputs are written before global settings, and both calls use the same
                // spawnThread flag.
                _model.WriteOutputs(spawnThread);
                _model.WriteGlobalSettings(spawnThread);
            }
        }

        public override void RefreshData()
        {
            // MemoryPeek is read once, and that result is used for all the global fields.
            LpaMemory memoryCopy = _model.MemoryPeek;

            if (memoryCopy.GlobalSettings != null)
            {
                GlobalSettings settings = memoryCopy.GlobalSettings.Settings;

                this._numChopperStation.Value = settings.ChopperStation;
                this._numDoublesTimeout.Value = settings.DoublesTimeout;
                this._numLearnTO.Value = settings.LearnTimeout;
                IOOptionsBits iob = settings.IOOptions;
                this._chkDontWaitOutput.Checked = iob.DontWaitOnOutput;
                this._chkSaveChopLearn.Checked = iob.SaveChopDataOnLearn;
                this._chkSaveChopPower.Checked = iob.SaveChopDataOnPower;

                // The doubles timeout box and its label are shown only when double inspection is
                // on.
                this._numDoublesTimeout.Visible = settings.DoubleInspection;
                this._lblDoubleTimeout.Visible = settings.DoubleInspection;
            }

            // Outputs are refreshed even when no global settings have been read.
            foreach (OutputsController oc in _outputs)
            {
                oc.RefreshData();
            }
        }
    }
}
