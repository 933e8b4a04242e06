/*
 * Maps the measurement tolerances of an LpaSet to check boxes and pairs of lower and upper number
 * boxes. RefreshData reads settings from the set's memory into the controls, and CopySettingsInto
 * writes them back. ApplyWorker queues the write on the set and executes it. Position-type values
 * (SP, WP, SL) are stored in eighths, so 0.125 is multiplied in on read and 8 on write. An
 * auto-learn check box overrides the manual seal checks, and the handlers keep Ens and the SP and
 * SW checks mutually exclusive while auto-learn is off.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Talrenix.Lpa.Protocol;
using Talrenix.Utilities;
using Talrenix.Lpa.Library;

namespace Talrenix.Lpa.Controller
{
    public class WireToleranceController : ToleranceController
    {
        private CheckBox _chkSP;
        private CheckBox _chkSW;
        private CheckBox _chkWP;
        private CheckBox _chkWW;
        private CheckBox _chkSL;
        private CheckBox _chkWS;
        private CheckBox _chkEns;
        private CheckBox _chkAutoLearn;
        private CheckBox _chkSO;
        private CheckBox _chkAutoEns;
        private CheckBox _chkAutoSP;
        private CheckBox _chkAutoSW;

        private NumericUpDown _numSP1;
        private NumericUpDown _numSP2;
        private NumericUpDown _numSW1;
        private NumericUpDown _numSW2;
        private NumericUpDown _numWP1;
        private NumericUpDown _numWP2;
        private NumericUpDown _numWW1;
        private NumericUpDown _numWW2;
        private NumericUpDown _numSL1;
        private NumericUpDown _numSL2;
        private NumericUpDown _numWS1;
        private NumericUpDown _numWS2;

        private Button _btnAdvanced;

        public WireToleranceController(LpaSet set, Control parent)
            : base(set, parent)
        {
            // SP and SW boxes use the auto-learn binding, so they stay enabled when auto-learn is
            // on even if their own check is clear. The other pairs follow only their check box.
            _numSP1.DataBindings.Add(GetAutoLearnBinding("Enabled", _chkSP, "Checked"));
            _numSP2.DataBindings.Add(GetAutoLearnBinding("Enabled", _chkSP, "Checked"));

            _numSW1.DataBindings.Add(GetAutoLearnBinding("Enabled", _chkSW, "Checked"));
            _numSW2.DataBindings.Add(GetAutoLearnBinding("Enabled", _chkSW, "Checked"));

            _numSL1.DataBindings.Add(GetBinding("Enabled", _chkSL, "Checked"));
            _numSL2.DataBindings.Add(GetBinding("Enabled", _chkSL, "Checked"));

            _numWP1.DataBindings.Add(GetBinding("Enabled", _chkWP, "Checked"));
            _numWP2.DataBindings.Add(GetBinding("Enabled", _chkWP, "Checked"));

            _numWS1.DataBindings.Add(GetBinding("Enabled", _chkWS, "Checked"));
            _numWS2.DataBindings.Add(GetBinding("Enabled", _chkWS, "Checked"));

            _numWW1.DataBindings.Add(GetBinding("Enabled", _chkWW, "Checked"));
            _numWW2.DataBindings.Add(GetBinding("Enabled", _chkWW, "Checked"));


            // SP, WP and SL boxes get 0.125-based settings with 3, matching the eighths conversion
            // in RefreshData and CopySettingsInto. The SW and WW boxes get whole-number settings
            // up to 90, and WS up to 255.
            SetNumbericUpDown(_numSP1, 0.125m, 0.125m, 16.000m, 3);
            SetNumbericUpDown(_numSP2, 0.125m, 0.125m, 16.000m, 3);
            SetNumbericUpDown(_numSW1, 1.000m, 1.000m, 90.000m, 0);
            SetNumbericUpDown(_numSW2, 1.000m, 1.000m, 90.000m, 0);
            SetNumbericUpDown(_numWP1, 0.125m, 0.125m, 16.000m, 3);
            SetNumbericUpDown(_numWP2, 0.125m, 0.125m, 16.000m, 3);
            SetNumbericUpDown(_numWW1, 1.000m, 1.000m, 90.000m, 0);
            SetNumbericUpDown(_numWW2, 1.000m, 1.000m, 90.000m, 0);
            SetNumbericUpDown(_numSL1, 0.125m, 0.125m, 16.000m, 3);
            SetNumbericUpDown(_numSL2, 0.125m, 0.125m, 16.000m, 3);
            SetNumbericUpDown(_numWS1, 1.000m, 1.000m, 255.000m, 0);
            SetNumbericUpDown(_numWS2, 1.000m, 1.000m, 255.000m, 0);

            _chkAutoLearn.CheckStateChanged += OnLearnChanged;
            _chkSO.CheckStateChanged += OnSealOrienChanged;
            _chkEns.CheckStateChanged += OnEnsCheckChanged;
            _chkSP.CheckStateChanged += OnSealCheckChanged;
            _chkSW.CheckStateChanged += OnSealCheckChanged;

            #region sollerio specific

            // On Sollerio builds the Ens check box is hidden, but it is still read and written by
            // the other methods.
            if (LpaOptions.Sollerio)
            {
                this._chkEns.Visible = false;
            }

            #endregion

            Translate(LpaOps.RM, ResourceManager.CultureInfo);
        }

        /// <summary>
        /// Wraps the base binding and ORs the checked value with the auto-learn state when it is
        /// formatted. For example, with SP clear and auto-learn on, false || true gives true, so
        /// the box is enabled. Format runs only when the bound check changes, so OnLearnChanged
        /// also sets Enabled directly.
        /// </summary>
        private Binding GetAutoLearnBinding(string properyName, object dataSource, string dataMember)
        {
            Binding b = GetBinding(properyName, dataSource, dataMember);

            b.Format += delegate(object sender, ConvertEventArgs e)
            {
                e.Value = (Boolean)e.Value || this._chkAutoLearn.Checked;
            };

            return b;
        }

        /// <summary>
        /// Read from the current user's Tolerances flag in the model state.
        /// </summary>
        public override Boolean HasPrivileges { get { return LpaModel.State.CurrentUser.Tolerances; } }

        /// <summary>
        /// While auto-learn is off, Ens is enabled only if neither SP nor SW is checked, and it is
        /// unchecked when it becomes disabled. While learning, OnLearnChanged controls these states
        /// instead.
        /// </summary>
        private void OnSealCheckChanged(object sender, EventArgs e)
        {
            if (!this._chkAutoLearn.Checked)
            {
                this._chkEns.Enabled = !this._chkSP.Checked && !this._chkSW.Checked;
                if (!this._chkEns.Enabled)
                {
                    this._chkEns.Checked = false;
                }
            }
        }

        /// <summary>
        /// The reverse of OnSealCheckChanged: checking Ens disables SP and SW and clears them. The
        /// two handlers together keep Ens and the seal checks from being on at the same time.
        /// </summary>
        private void OnEnsCheckChanged(object sender, EventArgs e)
        {
            if (!this._chkAutoLearn.Checked)
            {
                this._chkSP.Enabled = !this._chkEns.Checked;
                this._chkSW.Enabled = !this._chkEns.Checked;
                if (!this._chkSP.Enabled)
                {
                    this._chkSP.Checked = false;
                }
                if (!this._chkSW.Enabled)
                {
                    this._chkSW.Checked = false;
                }
            }
        }

        private void OnSealOrienChanged(object sender, EventArgs e)
        {
        }

        protected override void Translate(ResourceManager resources)
        {
            // Width and splay labels always get a percent suffix. SL, SP and WP get a millimetre
            // suffix below unless this is a Sollerio build.
            this._chkWW.Text = resources.GetString("i_WW") + " (%)";
            this._chkSW.Text = resources.GetString("i_SW") + " (%)";
            this._chkWS.Text = resources.GetString("i_WS") + " (%)";
            this._chkSL.Text = resources.GetString("i_SL");
            this._chkSP.Text = resources.GetString("i_SP");
            this._chkWP.Text = resources.GetString("i_WP");

            #region sollerio specific

            if (!LpaOptions.Sollerio)
            {
                this._chkSL.Text += " (mm)";
                this._chkSP.Text += " (mm)";
                this._chkWP.Text += " (mm)";
            }


            #endregion

            this._chkEns.Text = resources.GetString("i_ENS");
            this._chkSO.Text = resources.GetString("i_SO");
            // SO is hidden every time the labels are translated.
            this._chkSO.Visible = false;
            this._chkAutoLearn.Text = resources.GetString("i_Enabled");
            // The auto check boxes copy the finished text of their manual counterparts, suffixes
            // included, so these lines must stay after the suffixes are added.
            this._chkAutoEns.Text = this._chkEns.Text;
            this._chkAutoSP.Text = this._chkSP.Text;
            this._chkAutoSW.Text = this._chkSW.Text;

            this._btnAdvanced.Text = resources.GetString("i_Advanced");
        }

        /// <summary>
        /// With auto-learn on, the manual SP, SW, Ens and SO checks are disabled, the auto
        /// sub-checks are shown, and the SP and SW boxes are forced on. With it off, each box
        /// follows its own check, and OnSealCheckChanged restores the Ens exclusion that the
        /// handlers skipped while learning.
        /// </summary>
        private void OnLearnChanged(Object sender, EventArgs e)
        {
            this._chkSP.Enabled = !this._chkAutoLearn.Checked;
            this._chkSW.Enabled = !this._chkAutoLearn.Checked;
            this._chkEns.Enabled = !this._chkAutoLearn.Checked;
            this._chkSO.Enabled = !this._chkAutoLearn.Checked;

            this._chkAutoSP.Visible = this._chkAutoLearn.Checked;
            this._chkAutoSW.Visible = this._chkAutoLearn.Checked;
            this._chkAutoEns.Visible = this._chkAutoLearn.Checked;

            if (this._chkAutoLearn.Checked)
            {
                this._numSP1.Enabled = true;
                this._numSP2.Enabled = true;
                this._numSW1.Enabled = true;
                this._numSW2.Enabled = true;
            }
            else
            {
                this._numSP1.Enabled = this._chkSP.Checked;
                this._numSP2.Enabled = this._chkSP.Checked;
                this._numSW1.Enabled = this._chkSW.Checked;
                this._numSW2.Enabled = this._chkSW.Checked;
                OnSealCheckChanged(null, null);
            }
        }

        public override void RefreshData()
        {
            // When the peeked memory has no measurements, nothing is loaded and the controls keep
            // their values.
            LpaSetMemory memory = _set.MemoryPeek;
            if (memory.Measurements != null)
            {
                // Works on a duplicate, so later edits don't touch the settings held in memory.
                MeasurementsSettings settings = memory.Measurements.Settings.Duplicate();

                EnabledBits eb = settings.EnabledBits;
                OtherBits ob = settings.OtherBits;

                // Learning counts as on if any one of the three auto-learn bits is set in the
                // settings.
                Boolean isLearning = ob.AutoLearnEnsureNoSeal || ob.AutoLearnSealPosition || ob.AutoLearnSealWidth;
                this._chkAutoLearn.Checked = isLearning;
                if (!isLearning)
                {
                    // When no auto-learn bit is set, the sub-checks come from the set's
                    // OtherBitsMemory, which ApplyWorker fills. This way the user's sub-choices
                    // survive switching learning off.
                    ob = _set.OtherBitsMemory;
                }
                this._chkAutoEns.Checked = ob.AutoLearnEnsureNoSeal;
                this._chkAutoSP.Checked = ob.AutoLearnSealPosition;
                this._chkAutoSW.Checked = ob.AutoLearnSealWidth;

                // Called explicitly because assigning Checked raises CheckStateChanged only when
                // the value changes. It runs before the seal checks are assigned so their handlers
                // see the current learning state.
                this.OnLearnChanged(null, null);

                this._chkSP.Checked = eb.SealPosition;
                this._chkWP.Checked = eb.WirePosition;
                // WW is always cleared here, matching CopySettingsInto, which always writes
                // WireWidth as false.
                this._chkWW.Checked = false;
                this._chkSL.Checked = eb.StripLength;
                this._chkSW.Checked = eb.SealWidth;
                this._chkWS.Checked = eb.WireSplay;
                this._chkEns.Checked = eb.EnsureNoSeal;
                this._chkSO.Checked = eb.SealOrien;

                // Stored eighths are scaled to the box unit. For example, a stored 16 gives 16 ×
                // 0.125 = 2.000. The third argument is the same value ResetDefaults assigns to
                // that box.
                Controller.SetValue(this._numSP1, settings.SealPositionLower * 0.125m, 2.000m);
                Controller.SetValue(this._numSP2, settings.SealPositionUpper * 0.125m, 2.000m);
                Controller.SetValue(this._numSW1, settings.SealWidthLower, 10.0m);
                Controller.SetValue(this._numSW2, settings.SealWidthUpper, 10.0m);
                Controller.SetValue(this._numWP1, settings.WirePositionLower * 0.125m, 2.000m);
                Controller.SetValue(this._numWP2, settings.WirePositionUpper * 0.125m, 2.000m);
                Controller.SetValue(this._numWW1, settings.CondDiamLower, 25.0m);
                Controller.SetValue(this._numWW2, settings.CondDiamUpper, 50.0m);
                Controller.SetValue(this._numSL1, settings.StripLengthLower * 0.125m, 2.000m);
                Controller.SetValue(this._numSL2, settings.StripLengthUpper * 0.125m, 2.000m);
                Controller.SetValue(this._numWS1, settings.WireSplayLower, 25.0m);
                Controller.SetValue(this._numWS2, settings.WireSplayUpper, 50.0m);

                // Called after loading, at the same point a successful apply calls it.
                SaveIndices();
            }
        }

        /// <summary>
        /// Resets only the number boxes. OnDefaults decides separately whether the check boxes are
        /// reset.
        /// </summary>
        public override void ResetDefaults()
        {
            this._numSP1.Value = 2.000m;
            this._numSP2.Value = 2.000m;
            this._numWP1.Value = 2.000m;
            this._numWP2.Value = 2.000m;
            this._numWW1.Value = 25.0m;
            this._numWW2.Value = 50.0m;
            this._numSL1.Value = 2.000m;
            this._numSL2.Value = 2.000m;
            this._numSW1.Value = 10.0m;
            this._numSW2.Value = 10.0m;
            this._numWS1.Value = 25.0m;
            this._numWS2.Value = 50.0m;
        }

        protected override void ApplyWorker(Boolean spawnThread, Boolean quietly)
        {
            if (_set.MemoryPeek.Measurements != null)
            {
                MeasurementsSettings m = _set.MemoryPeek.Measurements.Settings.Duplicate();
                // When quietly is true, the duplicate is written back without taking the control
                // values. The auto sub-check memory below is updated either way.
                if (!quietly)
                {
                    CopySettingsInto(m);
                }

                this._set.OtherBitsMemory.AutoLearnEnsureNoSeal = this._chkAutoEns.Checked;
                this._set.OtherBitsMemory.AutoLearnSealPosition = this._chkAutoSP.Checked;
                this._set.OtherBitsMemory.AutoLearnSealWidth = this._chkAutoSW.Checked;

                // The queue is executed only when no error code comes back. spawnThread is passed
                // on unchanged.
                ErrorCode ec = this.TriggerErrorOnApply(_set.QueueWrite(m));
                if (ec == ErrorCode.None)
                {
                    this._set.ExecuteQueue(spawnThread);
                    SaveIndices();
                }
            }
        }

        protected override void CopySettingsInto(MeasurementsSettings m)
        {
            // Box values are turned back into eighths and truncated by the cast. For example,
            // 2.125 × 8 = 17.
            m.SealPositionLower = (Int32)(this._numSP1.Value * 8);
            m.SealPositionUpper = (Int32)(this._numSP2.Value * 8);
            m.SealWidthLower = (Int32)(this._numSW1.Value);
            m.SealWidthUpper = (Int32)(this._numSW2.Value);
            m.WirePositionLower = (Int32)(this._numWP1.Value * 8);
            m.WirePositionUpper = (Int32)(this._numWP2.Value * 8);
            m.StripLengthLower = (Int32)(this._numSL1.Value * 8);
            m.StripLengthUpper = (Int32)(this._numSL2.Value * 8);
            m.CondDiamLower = (Int32)(this._numWW1.Value);
            m.CondDiamUpper = (Int32)(this._numWW2.Value);
            m.WireSplayLower = (Int32)(this._numWS1.Value);
            m.WireSplayUpper = (Int32)(this._numWS2.Value);

            m.EnabledBits.SealPosition = this._chkSP.Checked;
            m.EnabledBits.WirePosition = this._chkWP.Checked;
            m.EnabledBits.WireWidth = false;
            m.EnabledBits.StripLength = this._chkSL.Checked;
            m.EnabledBits.SealWidth = this._chkSW.Checked;
            m.EnabledBits.WireSplay = this._chkWS.Checked;
            m.EnabledBits.EnsureNoSeal = this._chkEns.Checked;
            m.EnabledBits.SealOrien = this._chkSO.Checked;

            // The auto-learn bits sent in the settings are set only while the main auto-learn
            // check is on. OtherBitsMemory, by contrast, keeps the raw sub-checks.
            m.OtherBits.AutoLearnSealPosition = this._chkAutoLearn.Checked && this._chkAutoSP.Checked;
            m.OtherBits.AutoLearnSealWidth = this._chkAutoLearn.Checked && this._chkAutoSW.Checked;
            m.OtherBits.AutoLearnEnsureNoSeal = this._chkAutoLearn.Checked && this._chkAutoEns.Checked;
        }

        protected override void OnDefaults(Object sender, EventArgs e)
        {
            // The default answer is No. A second Yes/No/Cancel question follows: Yes also resets
            // the check boxes (every one off except SO, which is turned on), No resets only the
            // numbers, and Cancel leaves everything as it was.
            if (MessageBox.Show(LpaOps.RM.GetString("i_MsgDefaults"), "WireScan.NET", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                DialogResult dr = MessageBox.Show(LpaOps.RM.GetString("i_MsgAlsoED"), "WireScan.NET", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                switch (dr)
                {
                    case DialogResult.Yes:
                        this._chkAutoLearn.Checked = false;
                        this._chkAutoEns.Checked = false;
                        this._chkAutoSP.Checked = false;
                        this._chkAutoSW.Checked = false;

                        this._chkEns.Checked = false;
                        this._chkSO.Checked = true;
                        this._chkSP.Checked = false;
                        this._chkSW.Checked = false;
                        this._chkWP.Checked = false;
                        this._chkWW.Checked = false;
                        this._chkSL.Checked = false;
                        this._chkWS.Checked = false;

                        break;

                    case DialogResult.Cancel:
                        return;
                }

                this.ResetDefaults();
            }
        }

        /// <summary>
        /// Hands the controls to the base class. The minus array holds the lower-bound boxes and
        /// the plus array the upper ones, paired by index in the order SL, SP, SW, WP, WS, WW, so
        /// both orders must stay aligned.
        /// </summary>
        protected override void SetBoxesAndCombos(out NumericUpDown[] boxesMinus, out NumericUpDown[] boxesPlus, out CheckBox[] checkboxes)
        {
            checkboxes = new CheckBox[] { this._chkSO, this._chkEns, this._chkSL, this._chkSP, this._chkSW, this._chkWP, this._chkWS, this._chkWW, this._chkAutoLearn, this._chkAutoEns, this._chkAutoSP, this._chkAutoSW };
            boxesMinus = new NumericUpDown[] { this._numSL1, this._numSP1, this._numSW1, this._numWP1, this._numWS1, this._numWW1 };
            boxesPlus = new NumericUpDown[] { this._numSL2, this._numSP2, this._numSW2, this._numWP2, this._numWS2, this._numWW2 };
        }
    }
}
