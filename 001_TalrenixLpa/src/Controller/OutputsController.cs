/*
 * Edits one output relay, chosen by a 1-based number: its mode, wire, pulse delay and duration,
 * reset method, normally open or closed state and learn behaviour. The combo boxes hold the values
 * of their enums. Five radio buttons map onto the single RelayState value stored in the output
 * settings: RefreshRelayState splits a state into the two radio choices, and Apply combines them
 * again. RefreshData also narrows the wire and reset-method lists using the current global and
 * input settings. Changing the mode raises RelayModeChanged and enables or disables the dependent
 * controls.
 */
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Talrenix.Utilities;
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Talrenix.Lpa.Controller
{
    public class OutputsController : Controller
    {
        /// <summary>
        /// This is a 1-based output number: MemoryPeek.Outputs is indexed with _number - 1, and
        /// ResetDefaults uses the output 1 columns for 1 and the output 2 columns for any other
        /// number.
        /// </summary>
        private int _number;
        private Label _lblDuration, _lblDelay, _lblMode, _lblWire;
        private ComboBox _cmbMode, _cmbWire;
        private NumericUpDown _numDelay, _numDuration;
        private RadioButton _rdoStateNO, _rdoStateNC, _rdoStateLearnNone, _rdoStateLearnAll, _rdoStateLearn1st;
        private ComboBox _cmbResetMethod;
        private GroupBox _grpExtraOptions;
        public event EventHandler RelayModeChanged;

        public OutputsController(LpaModel model, int number, Control parent)
            : base(model, parent)
        {
            // The items are enum values rather than strings, so SelectedItem can be cast straight
            // back and compared with enum members in RefreshData and Apply.
            foreach (FieldInfo fi in ReflectionCache.GetEnumFields(typeof(RelayMode)))
            {
                _cmbMode.Items.Add(fi.GetValue(null));
            }
            foreach (FieldInfo fi in ReflectionCache.GetEnumFields(typeof(WireNumber)))
            {
                _cmbWire.Items.Add(fi.GetValue(null));
            }
            foreach (FieldInfo fi in ReflectionCache.GetEnumFields(typeof(ResetMethod)))
            {
                _cmbResetMethod.Items.Add(fi.GetValue(null));
            }
            _model = model;
            _number = number;
            SetNumbericUpDown(_numDelay, 1, LpaLimits.RelayDelayMin, LpaLimits.RelayDelayMax, 0);
            SetNumbericUpDown(_numDuration, 1, LpaLimits.RelayDurationMin, LpaLimits.RelayDurationMax, 0);
            // The index is set before the handler is attached, so this first selection neither
            // raises RelayModeChanged nor changes which controls are enabled.
            _cmbMode.SelectedIndex = 0;
            _cmbMode.SelectedIndexChanged += new EventHandler(OnRelayModeChanged);
            Translate(LpaOps.RM, ResourceManager.CultureInfo);
        }

        #region Implementation of Controller

        public override bool HasPrivileges
        {
            get { return LpaModel.State.CurrentUser.InterfaceSettings; }
        }

        private void OnRelayModeChanged(object sender, EventArgs e)
        {
            // The local copy keeps the null check and the call on the same delegate even if a
            // handler is removed in between. Handlers receive null as their EventArgs.
            var temp = RelayModeChanged;
            if (temp != null)
            {
                temp(this, null);
            }
            RelayMode rm = SelectedRelayMode;
            // Delay, duration and reset method are turned off for Disabled, Learn and Ready, and
            // the learn-behaviour radios are turned off only for Learn. Example: Ready disables
            // the delay but leaves the learn options enabled.
            bool enable = rm != RelayMode.Disabled && rm != RelayMode.Learn && rm != RelayMode.Ready;
            bool enableExtra = true;
            if (rm == RelayMode.Learn)
            {
                enableExtra = false;
            }
            _rdoStateLearn1st.Enabled = enableExtra;
            _rdoStateLearnAll.Enabled = enableExtra;
            _rdoStateLearnNone.Enabled = enableExtra;
            _numDelay.Enabled = enable;
            _numDuration.Enabled = enable;
            _cmbResetMethod.Enabled = enable;
        }

        public RelayMode SelectedRelayMode
        {
            get { return (RelayMode)_cmbMode.SelectedItem; }
        }

        protected override void Translate(ResourceManager resources)
        {
            _lblDelay.Text = resources.GetString("IS_Delay") + " (ms)";
            _lblDuration.Text = resources.GetString("IS_Duration") + " (ms)";
            _lblMode.Text = resources.GetString("IS_Mode");
            _lblWire.Text = resources.GetString("IS_Wire");
            _rdoStateLearnNone.Text = resources.GetString("IS_EnableOutputsOnLearn");
            _rdoStateLearn1st.Text = resources.GetString("IS_Disabled1stLearn");
            _rdoStateLearnAll.Text = resources.GetString("IS_DisabledAllLearn");
            _grpExtraOptions.Text = resources.GetString("IS_ExtraOptions");
            _rdoStateNC.Text = resources.GetString("IS_NormallyClosed");
            _rdoStateNO.Text = resources.GetString("IS_NormallyOpen");
        }

        /// <summary>
        /// Each RelayState carries both a contact state and a learn behaviour. A state not listed
        /// as normally closed counts as normally open, and one without a learn variant selects
        /// enabling outputs on learn. Example: NormallyOpenDisabledOnLearn checks NO and LearnAll.
        /// </summary>
        private void RefreshRelayState(RelayState rs)
        {
            switch (rs)
            {
                case RelayState.NormallyClosed:
                case RelayState.NormallyClosedDisabledOn1stLearn:
                case RelayState.NormallyClosedDisabledOnLearn:
                    _rdoStateNC.Checked = true;
                    break;
                default:
                    _rdoStateNO.Checked = true;
                    break;
            }
            if (rs == RelayState.NormallyClosedDisabledOn1stLearn || rs == RelayState.NormallyOpenDisabledOn1stLearn)
            {
                _rdoStateLearn1st.Checked = true;
            } else if (rs == RelayState.NormallyClosedDisabledOnLearn || rs == RelayState.NormallyOpenDisabledOnLearn)
            {
                _rdoStateLearnAll.Checked = true;
            } else
            {
                _rdoStateLearnNone.Checked = true;
            }
        }

        public override void RefreshData()
        {
            //Output Settings
            if (_model.MemoryPeek.Outputs[_number - 1] != null)
            {
                OutputSettings os = _model.MemoryPeek.Outputs[_number - 1].Settings;
                _cmbResetMethod.SelectedItem = os.ResetMethod;
                _cmbMode.SelectedItem = os.OutputRelayMode;
                _cmbWire.SelectedItem = os.OutputWireNumber;
                _numDelay.Value = os.PulseDelay;
                _numDuration.Value = os.PulseDuration;
                RefreshRelayState(os.OutputRelayState);   
            }
            //Inspection Limits
            if (_model.MemoryPeek.GlobalSettings != null)
            {
                // In single inspection only Wire1 stays in the list. Removing an item that is
                // already gone does nothing, so repeated refreshes are harmless.
                bool isDouble = _model.MemoryPeek.GlobalSettings.Settings.DoubleInspection;
                if (!isDouble)
                {
                    _cmbWire.Items.Remove(WireNumber.Both);
                    _cmbWire.Items.Remove(WireNumber.Wire2);
                    _cmbWire.SelectedItem = WireNumber.Wire1;
                }
            }
            //Reset Method
            bool hasFiringPulse = false;
            // FiringPulse stays available as a reset method only if some input that has been read
            // is in FiringPulse mode. Null inputs are skipped, and the first match ends the scan.
            for (int i = 0; i < _model.MemoryPeek.Inputs.Length; i++)
            {
                if (_model.MemoryPeek.Inputs[i] != null)
                {
                    InputSettings setting = _model.MemoryPeek.Inputs[i].Settings;
                    if (setting.InputMode == InputMode.FiringPulse)
                    {
                        hasFiringPulse = true;
                        break;
                    }
                }
            }
            if (!hasFiringPulse)
            {
                _cmbResetMethod.Items.Remove(ResetMethod.FiringPulse);
                // Timer replaces it, which overrides any reset method loaded from the output
                // settings above.
                _cmbResetMethod.SelectedItem = ResetMethod.Timer;
            }
        }

        public override void Apply(bool spawnThread, bool quietly)
        {
            // The learn radio picks the family of states and the NO radio picks the variant within
            // it, with normally closed whenever NO is unchecked. Example: LearnAll with NC
            // unchecked-NO gives NormallyClosedDisabledOnLearn.
            RelayState rs;
            if (_rdoStateLearn1st.Checked)
            {
                if (_rdoStateNO.Checked)
                {
                    rs = RelayState.NormallyOpenDisabledOn1stLearn;
                } else
                {
                    rs = RelayState.NormallyClosedDisabledOn1stLearn;
                }
            } else if (_rdoStateLearnAll.Checked)
            {
                if (_rdoStateNO.Checked)
                {
                    rs = RelayState.NormallyOpenDisabledOnLearn;
                } else
                {
                    rs = RelayState.NormallyClosedDisabledOnLearn;
                }
            } else
            {
                if (_rdoStateNO.Checked)
                {
                    rs = RelayState.NormallyOpen;
                } else
                {
                    rs = RelayState.NormallyClosed;
                }
            }
            // An exception anywhere in this block, such as from null output settings or an empty
            // selection cast to an enum, is caught without a message, and nothing after the
            // failing step runs.
            try
            {
                // Starting from the last-read settings means any field not set below keeps that
                // value in what gets queued.
                OutputSettings os = _model.MemoryPeek.Outputs[_number - 1].Settings.Duplicate();
                os.OutputNumber = _number;
                os.ResetMethod = (ResetMethod)_cmbResetMethod.SelectedItem;
                os.OutputRelayState = rs;
                os.OutputRelayMode = (RelayMode)_cmbMode.SelectedItem;
                os.OutputWireNumber = (WireNumber)_cmbWire.SelectedItem;
                os.PulseDelay = (int)_numDelay.Value;
                os.PulseDuration = (int)_numDuration.Value;
                var error = _model.QueueWrite(os);
                TriggerErrorOnApply(error);
            } catch { }
        }

        public override void ResetDefaults()
        {
            // Defaults come from the first row of the defaults table.
            ResetDefaults(LpaDefaults.IOTable[0]);
        }

        public void ResetDefaults(MachineDefaultsDataSet.MachineDefaultsRow row)
        {
            // Both outputs default to Wire1. The mode column is used as an index into _cmbMode, so
            // it depends on the enum order used to fill that list. The state column is cast
            // through byte to RelayState and then split into the radio buttons.
            if (_number == 1)
            {
                _cmbWire.SelectedItem = WireNumber.Wire1;
                _cmbMode.SelectedIndex = row.Output1Mode;
                _numDelay.Value = row.Output1Delay;
                _numDuration.Value = row.Output1Duration;
                RefreshRelayState((RelayState)(byte)row.Output1State);
            } else
            {
                _cmbWire.SelectedItem = WireNumber.Wire1;
                _cmbMode.SelectedIndex = row.Output2Mode;
                _numDelay.Value = row.Output2Delay;
                _numDuration.Value = row.Output2Duration;
                RefreshRelayState((RelayState)(byte)row.Output2State);
            }
        }

        #endregion
    }
}
