/*
 * Edits the input configuration of a connected device: four inputs (edge and level on inputs 1 and
 * 2), each with an active setting and a mode, plus a global firing pulse timeout and a minimum
 * setup duration. RefreshData copies the settings last read into _model.MemoryPeek onto the
 * controls through LoadValues, and Apply turns the controls back into settings through SetValues
 * and queues them for writing. Combo box indexes and protocol enums are converted in both
 * directions by the IndexOf* and *Of* helpers, so their index order must match the item order
 * built by InitializeItems. CheckCollisions guards Apply against mode combinations that clash, and
 * ResetDefaults or SetMachineDefaults fill the controls from a machine defaults row.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;

namespace Talrenix.Lpa.Controller
{
    using Ctl = System.Windows.Forms.Control;

    public class InputsController : Controller
    {
        /// <summary>
        /// Failures during setup are shown in a message box instead of being thrown, so a partly
        /// built controller can still be returned to the caller.
        /// </summary>
        public InputsController(LpaModel model, Ctl parent) : base(model, parent)
        {
            try
            {
                // Each mode and active combo is enabled only while its input's checkbox is
                // checked, so an unchecked input cannot be edited but keeps its last selection.
                _cmbInput1EdgeActive.DataBindings.Add(GetBinding("Enabled", _chkInput1Edge, "Checked"));
                _cmbInput1EdgeMode.DataBindings.Add(GetBinding("Enabled", _chkInput1Edge, "Checked"));

                _cmbInput2EdgeActive.DataBindings.Add(GetBinding("Enabled", _chkInput2Edge, "Checked"));
                _cmbInput2EdgeMode.DataBindings.Add(GetBinding("Enabled", _chkInput2Edge, "Checked"));

                _cmbInput1LevelActive.DataBindings.Add(GetBinding("Enabled", _chkInput1Level, "Checked"));
                _cmbInput1LevelMode.DataBindings.Add(GetBinding("Enabled", _chkInput1Level, "Checked"));

                _cmbInput2LevelActive.DataBindings.Add(GetBinding("Enabled", _chkInput2Level, "Checked"));
                _cmbInput2LevelMode.DataBindings.Add(GetBinding("Enabled", _chkInput2Level, "Checked"));

                // The timeout box follows the firing pulse checkbox in the same way, and
                // OnModeChanged unchecks that box when no firing pulse is selected, which disables
                // the timeout too.
                _numFiringPulseTimeout.DataBindings.Add(GetBinding("Enabled", _chkFiringPulse, "Checked"));

                _cmbMachineType.DataSource = LpaDefaults.IOTable;
                // The data source holds typed machine default rows, so each list item is a
                // DataRowView and the text shown is the row's Name column.
                _cmbMachineType.Format += delegate(object sender, ListControlConvertEventArgs e)
                {
                    e.Value = ((e.ListItem as DataRowView).Row as MachineDefaultsDataSet.MachineDefaultsRow).Name;
                };
                _cmbMachineType.SelectedIndexChanged += OnMachineTypeChanged;

                // Every checkbox and mode combo that can change the number of firing pulse inputs
                // is routed to OnModeChanged, so the firing pulse checkbox is re-evaluated after
                // each such edit.
                _chkInput1Level.CheckStateChanged += OnModeChanged;
                _chkInput2Level.CheckStateChanged += OnModeChanged;
                _chkInput1Edge.CheckStateChanged += OnModeChanged;
                _chkInput2Edge.CheckStateChanged += OnModeChanged;
                _cmbInput1LevelMode.SelectedIndexChanged += OnModeChanged;
                _cmbInput2LevelMode.SelectedIndexChanged += OnModeChanged;
                _cmbInput1EdgeMode.SelectedIndexChanged += OnModeChanged;
                _cmbInput2EdgeMode.SelectedIndexChanged += OnModeChanged;

                InitializeBindings();
                ResetMsgKey = "IS_MsgInputDefaults";
                Translate(LpaOps.RM, Talrenix.Utilities.ResourceManager.CultureInfo);

                // Selecting the first machine type happens last, after the handlers are attached,
                // so it raises SelectedIndexChanged with everything already wired.
                _cmbMachineType.SelectedIndex = 0;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "WireScan.NET", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }

        private void OnMachineTypeChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Enables the firing pulse timeout checkbox only when at least one checked input is in
        /// firing pulse mode; if none is, it is also unchecked so the timeout is not applied.
        /// </summary>
        private void OnModeChanged(object sender, EventArgs e)
        {
            _chkFiringPulse.Enabled = (SelectedFiringPulseCount > 0);
            if (!_chkFiringPulse.Enabled)
                _chkFiringPulse.Checked = false;
        }

        /// <summary>
        /// Collects every rule that is broken into one message instead of stopping at the first,
        /// and returns true only when the list is empty. Counts only consider inputs whose checkbox
        /// is checked, so a clashing mode left on an unchecked input is allowed. For example, input
        /// 1 level and input 2 level both checked and set to Setup gives a setup count of 2 and
        /// fails.
        /// </summary>
        private bool CheckCollisions()
        {
            string s = string.Empty;
            if (SelectedFiringPulseCount > 1)
                s += LpaOps.RM.GetString("IS_MsgMultipleFP") + "\n";
            if (SelectedLearnCount > 1)
                s += LpaOps.RM.GetString("IS_MsgMultipleLearn") + "\n";
            if (SelectedSetupCount > 1)
                s += LpaOps.RM.GetString("IS_MsgMultipleSetup") + "\n";
            if (SelectedReadyCount > 1)
                s += "You cannot have more than one input set to ready\n";
            // A level input in Ready mode may not share its input with an active edge mode, for
            // input 1 or input 2.
            if ((InputModeOfLevel(_cmbInput1LevelMode.SelectedIndex) == InputMode.Ready && _chkInput1Edge.Checked && _chkInput1Level.Checked) ||
                (InputModeOfLevel(_cmbInput2LevelMode.SelectedIndex) == InputMode.Ready && _chkInput2Edge.Checked && _chkInput2Level.Checked))
                s += "An input on ready mode does not support other active modes.\n";
            // Ready and firing pulse may not appear together anywhere, even on different inputs.
            if (0 < SelectedFiringPulseCount && 0 < SelectedReadyCount)
                s += "Ready and firing pulse cannot be set simultaneously.\n";

            if (s.Length > 0)
            {
                s = "There are some input errors:\n\n" + s;
                MessageBox.Show(s, "WireScan.NET", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Counts checked inputs in firing pulse mode across all four; it can be 0 to 4, since both
        /// edge and level combos offer firing pulse.
        /// </summary>
        private int SelectedFiringPulseCount
        {
            get
            {
                int n = 0;
                if (InputModeOfEdge(_cmbInput1EdgeMode.SelectedIndex) == InputMode.FiringPulse && _chkInput1Edge.Checked)
                    n++;
                if (InputModeOfEdge(_cmbInput2EdgeMode.SelectedIndex) == InputMode.FiringPulse && _chkInput2Edge.Checked)
                    n++;
                if (InputModeOfLevel(_cmbInput1LevelMode.SelectedIndex) == InputMode.FiringPulse && _chkInput1Level.Checked)
                    n++;
                if (InputModeOfLevel(_cmbInput2LevelMode.SelectedIndex) == InputMode.FiringPulse && _chkInput2Level.Checked)
                    n++;

                return n;
            }
        }

        /// <summary>
        /// Only level inputs offer Setup, so only the two level combos are checked.
        /// </summary>
        private int SelectedSetupCount
        {
            get
            {
                int n = 0;
                if (InputModeOfLevel(_cmbInput1LevelMode.SelectedIndex) == InputMode.Setup && _chkInput1Level.Checked)
                    n++;
                if (InputModeOfLevel(_cmbInput2LevelMode.SelectedIndex) == InputMode.Setup && _chkInput2Level.Checked)
                    n++;

                return n;
            }
        }

        /// <summary>
        /// Only edge inputs offer Learn, so only the two edge combos are checked.
        /// </summary>
        private int SelectedLearnCount
        {
            get
            {
                int n = 0;
                if (InputModeOfEdge(_cmbInput1EdgeMode.SelectedIndex) == InputMode.Learn && _chkInput1Edge.Checked)
                    n++;
                if (InputModeOfEdge(_cmbInput2EdgeMode.SelectedIndex) == InputMode.Learn && _chkInput2Edge.Checked)
                    n++;

                return n;
            }
        }

        /// <summary>
        /// Only level inputs offer Ready, so only the two level combos are checked.
        /// </summary>
        private int SelectedReadyCount
        {
            get
            {
                int n = 0;
                if (InputModeOfLevel(_cmbInput1LevelMode.SelectedIndex) == InputMode.Ready && _chkInput1Level.Checked)
                    n++;
                if (InputModeOfLevel(_cmbInput2LevelMode.SelectedIndex) == InputMode.Ready && _chkInput2Level.Checked)
                    n++;

                return n;
            }
        }

        /// <summary>
        /// Pads each combo with empty items up to its required count and then overwrites them by
        /// index, so calling it again after a language change replaces the text in place. Item
        /// positions must match the index helpers: edge active 0/1/2 = rising/falling/both, edge
        /// mode 0/1 = firing pulse/learn, level active 0/1 = rising/falling, level mode 0/1/2 =
        /// firing pulse/setup/ready.
        /// </summary>
        private static void InitializeItems(ComboBox comboEdgeActive, ComboBox comboEdgeMode, ComboBox comboLevelActive, ComboBox comboLevelMode)
        {
            while (comboEdgeActive.Items.Count < 3)
                comboEdgeActive.Items.Add(string.Empty);
            comboEdgeActive.Items[0] = LpaOps.RM.GetString("IS_Positive");
            comboEdgeActive.Items[1] = LpaOps.RM.GetString("IS_Negative");
            comboEdgeActive.Items[2] = LpaOps.RM.GetString("IS_Both");

            while (comboEdgeMode.Items.Count < 2)
                comboEdgeMode.Items.Add(string.Empty);
            comboEdgeMode.Items[0] = LpaOps.RM.GetString("IS_FiringPulse");
            comboEdgeMode.Items[1] = LpaOps.RM.GetString("IS_Learn");

            while (comboLevelActive.Items.Count < 2)
                comboLevelActive.Items.Add(string.Empty);
            comboLevelActive.Items[0] = LpaOps.RM.GetString("IS_High");
            comboLevelActive.Items[1] = LpaOps.RM.GetString("IS_Low");

            while (comboLevelMode.Items.Count < 3)
                comboLevelMode.Items.Add(string.Empty);
            comboLevelMode.Items[0] = LpaOps.RM.GetString("IS_FiringPulse");
            comboLevelMode.Items[1] = LpaOps.RM.GetString("IS_Setup");
            // This entry is fixed text rather than a resource lookup.
            comboLevelMode.Items[2] = "Ready";
        }

        /// <summary>
        /// Loads each input that was read before the global settings, because the firing pulse
        /// checkbox below depends on SelectedFiringPulseCount, which reads the combos that
        /// LoadValues has just set.
        /// </summary>
        public override void RefreshData()
        {
            for (int i = 0; i < _model.MemoryPeek.Inputs.Length; i++)
                if (_model.MemoryPeek.Inputs[i] != null)
                {
                    InputSettings s = _model.MemoryPeek.Inputs[i].Settings;
                    LoadValues(s);
                }

            if (_model.MemoryPeek.GlobalSettings != null)
            {
                GlobalSettings s = _model.MemoryPeek.GlobalSettings.Settings;
                // A NumericUpDown throws when Value is set above Maximum, so the stored value is
                // clamped first; the clamped value is also written back into the global settings
                // object.
                if (s.SetupMinDuration > _numMinSetupDuration.Maximum)
                    s.SetupMinDuration = (int)_numMinSetupDuration.Maximum;
                _numMinSetupDuration.Value = s.SetupMinDuration;

                // A timeout of 0 means firing pulse timeout is off, matching Apply, which writes 0
                // when the box is unchecked.
                _chkFiringPulse.Checked = ((0 < SelectedFiringPulseCount) && (0 != s.FiringPulseTimeout));
                if (_chkFiringPulse.Checked)
                {
                    if (s.FiringPulseTimeout > _numFiringPulseTimeout.Maximum)
                        s.FiringPulseTimeout = (int)_numFiringPulseTimeout.Maximum;
                    _numFiringPulseTimeout.Value = s.FiringPulseTimeout;
                }
            }

            // Called directly so the enabled state of the firing pulse checkbox matches the loaded
            // values even if no change event fired.
            OnModeChanged(null, null);
        }

        /// <summary>
        /// Sets the two combos and checkbox that belong to the input named by s.InputNumber; any
        /// other input number leaves the controls unchanged. A disabled input is shown unchecked,
        /// and its mode combo shows the mode remembered in _model.InputSettingsMemory for that
        /// input, so re-checking it restores the previous choice.
        /// </summary>
        private void LoadValues(InputSettings s)
        {
            switch (s.InputNumber)
            {
                case InputNumber.Input1Edge:
                    _cmbInput1EdgeActive.SelectedIndex = IndexOfEdge(s.InputActive);
                    _cmbInput1EdgeMode.SelectedIndex = IndexOfEdge(s.InputMode, _model.InputSettingsMemory[(int)InputNumber.Input1Edge].InputMode);
                    _chkInput1Edge.Checked = s.InputMode != InputMode.Disabled;
                    break;

                case InputNumber.Input1Level:
                    _cmbInput1LevelActive.SelectedIndex = IndexOfLevel(s.InputActive);
                    _cmbInput1LevelMode.SelectedIndex = IndexOfLevel(s.InputMode, _model.InputSettingsMemory[(int)InputNumber.Input1Level].InputMode);
                    _chkInput1Level.Checked = s.InputMode != InputMode.Disabled;
                    break;

                case InputNumber.Input2Edge:
                    _cmbInput2EdgeActive.SelectedIndex = IndexOfEdge(s.InputActive);
                    _cmbInput2EdgeMode.SelectedIndex = IndexOfEdge(s.InputMode, _model.InputSettingsMemory[(int)InputNumber.Input2Edge].InputMode);
                    _chkInput2Edge.Checked = s.InputMode != InputMode.Disabled;
                    break;

                case InputNumber.Input2Level:
                    _cmbInput2LevelActive.SelectedIndex = IndexOfLevel(s.InputActive);
                    _cmbInput2LevelMode.SelectedIndex = IndexOfLevel(s.InputMode, _model.InputSettingsMemory[(int)InputNumber.Input2Level].InputMode);
                    _chkInput2Level.Checked = s.InputMode != InputMode.Disabled;
                    break;
            }
        }

        /// <summary>
        /// Reverses LoadValues for the matching input: the combos give active and mode, and an
        /// unchecked input is written as Disabled whatever its combo shows.
        /// </summary>
        private void SetValues(InputSettings s)
        {
            switch (s.InputNumber)
            {
                case InputNumber.Input1Edge:
                    s.InputActive = InputActiveOfEdge(_cmbInput1EdgeActive.SelectedIndex);
                    s.InputMode = InputModeOfEdge(_cmbInput1EdgeMode.SelectedIndex);
                    if (!_chkInput1Edge.Checked)
                        s.InputMode = InputMode.Disabled;
                    break;

                case InputNumber.Input1Level:
                    s.InputActive = InputActiveOfLevel(_cmbInput1LevelActive.SelectedIndex);
                    s.InputMode = InputModeOfLevel(_cmbInput1LevelMode.SelectedIndex);
                    if (!_chkInput1Level.Checked)
                        s.InputMode = InputMode.Disabled;
                    break;

                case InputNumber.Input2Edge:
                    s.InputActive = InputActiveOfEdge(_cmbInput2EdgeActive.SelectedIndex);
                    s.InputMode = InputModeOfEdge(_cmbInput2EdgeMode.SelectedIndex);
                    if (!_chkInput2Edge.Checked)
                        s.InputMode = InputMode.Disabled;
                    break;

                case InputNumber.Input2Level:
                    s.InputActive = InputActiveOfLevel(_cmbInput2LevelActive.SelectedIndex);
                    s.InputMode = InputModeOfLevel(_cmbInput2LevelMode.SelectedIndex);
                    if (!_chkInput2Level.Checked)
                        s.InputMode = InputMode.Disabled;
                    break;
            }
        }

        /// <summary>
        /// Level inputs have only two active choices; any value other than RisingEdge maps to index
        /// 1, the second entry.
        /// </summary>
        private static int IndexOfLevel(InputActive active)
        {
            switch (active)
            {
                case InputActive.RisingEdge: return 0;
                default: return 1;
            }
        }
        /// <summary>
        /// When the mode is Disabled, the remembered previous mode picks the index instead. For
        /// example, mode Disabled with previous Setup calls IndexOfLevel(Setup, Setup) and returns
        /// 1. When both are Disabled it returns 0 at once, which also keeps the recursion from
        /// repeating. Any mode other than firing pulse or setup maps to 2.
        /// </summary>
        private static int IndexOfLevel(InputMode mode, InputMode previous)
        {
            if (mode == InputMode.Disabled && previous == InputMode.Disabled)
                return 0;
            switch (mode)
            {
                case InputMode.Disabled: return IndexOfLevel(previous, previous);
                case InputMode.FiringPulse: return 0;
                case InputMode.Setup: return 1;
                default: return 2;
            }
        }

        private static int IndexOfEdge(InputActive active)
        {
            switch (active)
            {
                case InputActive.RisingEdge: return 0;
                case InputActive.FallingEdge: return 1;
                default: return 2;
            }
        }
        /// <summary>
        /// Works like the level version: Disabled with a non-disabled previous mode uses the
        /// previous one, both Disabled gives 0, and any mode other than firing pulse gives 1.
        /// </summary>
        private static int IndexOfEdge(InputMode mode, InputMode previous)
        {
            if (mode == InputMode.Disabled && previous == InputMode.Disabled)
                return 0;
            switch (mode)
            {
                case InputMode.Disabled: return IndexOfEdge(previous, previous);
                case InputMode.FiringPulse: return 0;
                default: return 1;
            }
        }

        /// <summary>
        /// An index of -1, meaning no selection, falls into the default and reads as Ready.
        /// </summary>
        private static InputMode InputModeOfLevel(int index)
        {
            switch (index)
            {
                case 0: return InputMode.FiringPulse;
                case 1: return InputMode.Setup;
                default: return InputMode.Ready;
            }
        }

        /// <summary>
        /// An index of -1 falls into the default and reads as Learn.
        /// </summary>
        private static InputMode InputModeOfEdge(int index)
        {
            switch (index)
            {
                case 0: return InputMode.FiringPulse;
                default: return InputMode.Learn;
            }
        }

        /// <summary>
        /// Any index other than 0, including -1, gives FallingEdge.
        /// </summary>
        private static InputActive InputActiveOfLevel(int index)
        {
            switch (index)
            {
                case 0: return InputActive.RisingEdge;
                default: return InputActive.FallingEdge;
            }
        }

        /// <summary>
        /// Any index other than 0 or 1, including -1, gives Both.
        /// </summary>
        private static InputActive InputActiveOfEdge(int index)
        {
            switch (index)
            {
                case 0: return InputActive.RisingEdge;
                case 1: return InputActive.FallingEdge;
                default: return InputActive.Both;
            }
        }

        /// <summary>
        /// Always uses the first machine type, selecting it first so its row is the one read. Each
        /// input is loaded into the shared _default object and shown through LoadValues before the
        /// next input overwrites it. The timeout and setup duration come from
        /// LpaDefaults.InterfaceSettings, not from the row.
        /// </summary>
        public override void ResetDefaults()
        {
            _cmbMachineType.SelectedIndex = 0;
            MachineDefaultsDataSet.MachineDefaultsRow row = (_cmbMachineType.SelectedItem as DataRowView).Row as MachineDefaultsDataSet.MachineDefaultsRow;

            LpaDefaults.LoadDefault(InputNumber.Input1Edge, row, _default);
            LoadValues(_default);

            LpaDefaults.LoadDefault(InputNumber.Input2Edge, row, _default);
            LoadValues(_default);

            LpaDefaults.LoadDefault(InputNumber.Input1Level, row, _default);
            LoadValues(_default);

            LpaDefaults.LoadDefault(InputNumber.Input2Level, row, _default);
            LoadValues(_default);

            _numFiringPulseTimeout.Value = LpaDefaults.InterfaceSettings.FiringPulseTimeout;
            _numMinSetupDuration.Value = LpaDefaults.InterfaceSettings.SetupMinDuration;
        }

        /// <summary>
        /// Does the same as ResetDefaults for a row chosen by the caller, without changing the
        /// machine type combo.
        /// </summary>
        public void SetMachineDefaults(MachineDefaultsDataSet.MachineDefaultsRow row)
        {
            LpaDefaults.LoadDefault(InputNumber.Input1Edge, row, _default);
            LoadValues(_default);

            LpaDefaults.LoadDefault(InputNumber.Input2Edge, row, _default);
            LoadValues(_default);

            LpaDefaults.LoadDefault(InputNumber.Input1Level, row, _default);
            LoadValues(_default);

            LpaDefaults.LoadDefault(InputNumber.Input2Level, row, _default);
            LoadValues(_default);

            _numFiringPulseTimeout.Value = LpaDefaults.InterfaceSettings.FiringPulseTimeout;
            _numMinSetupDuration.Value = LpaDefaults.InterfaceSettings.SetupMinDuration;
        }

        /// <summary>
        /// Writes only when CheckCollisions passes. Every input that was read is duplicated before SetValues, so
        /// MemoryPeek keeps the values read from the device. Input settings are written before
        /// global settings.
        /// </summary>
        public override void Apply(bool spawnThread, bool quietly)
        {
            if (CheckCollisions())
            {
                // Inputs that were never read, left null, are skipped, so only those inputs are
                // written.
                foreach (InputsResponse response in _model.MemoryPeek.Inputs)
                {
                    if (response == null)
                        continue;
                    InputSettings s = response.Settings.Duplicate();
                    SetValues(s);
                    _model.QueueWrite(s);
                }
                // Queued input writes are sent before any global settings are queued.
                _model.WriteInputs(spawnThread);

                // An unchecked firing pulse box is written as a timeout of 0, which RefreshData
                // reads back as unchecked.
                if (_chkFiringPulse.Checked)
                    _model.QueueWrite((int)_numFiringPulseTimeout.Value, (int)_numMinSetupDuration.Value);
                else
                    _model.QueueWrite(0, (int)_numMinSetupDuration.Value);
                _model.WriteGlobalSettings(spawnThread);
            }
            else
                (Control.TopLevelControl as Form).DialogResult = DialogResult.None;
        }

        /// <summary>
        /// Labels are set before the combo items, and the same active and mode texts are reused for
        /// all four inputs.
        /// </summary>
        protected override void Translate(Talrenix.Utilities.ResourceManager resources)
        {
            _chkFiringPulse.Text = resources.GetString("IS_FiringPulseTimeout");
            _lblSetupMinDuration.Text = resources.GetString("IS_MinSetupDuration");

            string active = resources.GetString("IS_Active");
            string mode = resources.GetString("IS_Mode");

            _lblInput1EdgeActive.Text = active;
            _lblInput1EdgeMode.Text = mode;

            _lblInput1LevelActive.Text = active;
            _lblInput1LevelMode.Text = mode;

            _lblInput2EdgeActive.Text = active;
            _lblInput2EdgeMode.Text = mode;

            _lblInput2LevelActive.Text = active;
            _lblInput2LevelMode.Text = mode;

            // Both inputs get the same item lists, so the index helpers apply to inputs 1 and 2
            // alike.
            InitializeItems(_cmbInput1EdgeActive, _cmbInput1EdgeMode, _cmbInput1LevelActive, _cmbInput1LevelMode);
            InitializeItems(_cmbInput2EdgeActive, _cmbInput2EdgeMode, _cmbInput2LevelActive, _cmbInput2LevelMode);
        }

        #region Controls
        /// <summary>
        /// Combos, labels and checkboxes for the four inputs, plus the global firing pulse and
        /// setup duration controls; the LoadValues and SetValues pairs above read and write these.
        /// </summary>
        private ComboBox _cmbInput2LevelMode;
        private Label _lblInput2LevelMode;
        private ComboBox _cmbInput2LevelActive;
        private Label _lblInput2LevelActive;
        private ComboBox _cmbInput2EdgeMode;
        private Label _lblInput2EdgeMode;
        private ComboBox _cmbInput2EdgeActive;
        private Label _lblInput2EdgeActive;
        private ComboBox _cmbInput1EdgeMode;
        private Label _lblInput1EdgeMode;
        private ComboBox _cmbInput1EdgeActive;
        private Label _lblInput1EdgeActive;
        private ComboBox _cmbInput1LevelMode;
        private Label _lblInput1LevelMode;
        private ComboBox _cmbInput1LevelActive;
        private Label _lblInput1LevelActive;
        private CheckBox _chkInput1Edge;
        private CheckBox _chkInput1Level;
        private CheckBox _chkInput2Edge;
        private CheckBox _chkInput2Level;
        private CheckBox _chkFiringPulse;
        private Label _lblSetupMinDuration;
        private NumericUpDown _numFiringPulseTimeout;
        private NumericUpDown _numMinSetupDuration;
        private ComboBox _cmbMachineType;
        #endregion

        /// <summary>
        /// Whether this page may be used depends only on the current user's InterfaceSettings flag.
        /// </summary>
        public override bool HasPrivileges
        {
            get { return LpaModel.State.CurrentUser.InterfaceSettings; }
        }

        /// <summary>
        /// Scratch settings object filled by LpaDefaults.LoadDefault and read at once by
        /// LoadValues. Being static, it is shared by every instance of this controller.
        /// </summary>
        static InputSettings _default = new InputSettings(new StringBuilder());
    }
}
