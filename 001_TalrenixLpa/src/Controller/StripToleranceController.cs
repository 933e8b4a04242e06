/*
 * Edits the strip tolerances: lower and upper limits for conductor width, wire splay and strip
 * length, each enabled by its own checkbox. RefreshData loads the set's measurement settings into
 * the boxes and records them as the base class's snapshot. CopySettingsInto writes the boxes back,
 * and the inherited ApplyWorker queues and executes the write. Strip length is stored as a count
 * of 0.125 steps and shown scaled by 0.125.
 */
using System;
using System.Windows.Forms;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Talrenix.Utilities;

namespace Talrenix.Lpa.Controller
{
    public class StripToleranceController : ToleranceController
    {
        private NumericUpDown _numWW1;
        private NumericUpDown _numWW2;
        private NumericUpDown _numSL1;
        private NumericUpDown _numSL2;
        private NumericUpDown _numWS1;
        private NumericUpDown _numWS2;
        private CheckBox _chkWW;
        private CheckBox _chkWS;
        private CheckBox _chkSL;
        private Button _btnAdvanced;

        public StripToleranceController(LpaSet set, Control parent)
            : base(set, parent)
        {
            // Each box's Enabled state follows its checkbox through data binding, so unchecking a
            // tolerance greys out its limits.
            _numWW1.DataBindings.Add(GetBinding("Enabled", _chkWW, "Checked"));
            _numWW2.DataBindings.Add(GetBinding("Enabled", _chkWW, "Checked"));
            _numSL1.DataBindings.Add(GetBinding("Enabled", _chkSL, "Checked"));
            _numSL2.DataBindings.Add(GetBinding("Enabled", _chkSL, "Checked"));
            _numWS2.DataBindings.Add(GetBinding("Enabled", _chkWS, "Checked"));

            // Width limits run from 1 to 90 in whole steps. Strip length runs from 0.125 to 16 in
            // steps of 0.125 with three decimals. The splay upper limit runs from 1 to 255.
            SetNumbericUpDown(_numWW1, 1M, 1M, 90M, 0);
            SetNumbericUpDown(_numWW2, 1M, 1M, 90M, 0);
            SetNumbericUpDown(_numSL1, 0.125M, 0.125M, 16M, 3);
            SetNumbericUpDown(_numSL2, 0.125M, 0.125M, 16M, 3);
            SetNumbericUpDown(_numWS2, 1M, 1M, 255M, 0);

            Translate(LpaOps.RM, ResourceManager.CultureInfo);
        }

        public override bool HasPrivileges
        {
            get { return LpaModel.State.CurrentUser.Tolerances; }
        }

        protected override void Translate(ResourceManager resources)
        {
            // The width and splay captions carry a percent unit. Strip length gets millimetres
            // only outside Sollerio.
            this._chkWW.Text = resources.GetString("i_WW") + " (%)";
            this._chkWS.Text = resources.GetString("i_WS") + " (%)";
            this._chkSL.Text = resources.GetString("i_SL");
            if (!LpaOptions.Sollerio)
            {
                this._chkSL.Text += " (mm)";
            }

            this._btnAdvanced.Text = resources.GetString("i_Advanced");
        }

        public override void RefreshData()
        {
            LpaSetMemory memoryCopy = _set.MemoryPeek;

            if (memoryCopy.Measurements != null)
            {
                MeasurementsSettings ms = memoryCopy.Measurements.Settings.Duplicate();
                EnabledBits bits = ms.EnabledBits;

                this._chkWS.Checked = bits.WireSplay;
                // The width checkbox is cleared on every refresh, whatever the stored bit says.
                // This matches CopySettingsInto, which always clears WireWidth.
                this._chkWW.Checked = false;
                this._chkSL.Checked = bits.StripLength;

                SetValue(this._numWW1, ms.CondDiamLower, 25M);
                SetValue(this._numWW2, ms.CondDiamUpper, 50M);

                // Stored strip lengths count steps of 0.125: a raw value of 16 shows as 16 × 0.125
                // = 2.000.
                SetValue(this._numSL1, ms.StripLengthLower * 0.125M, 2.000M);
                SetValue(this._numSL2, ms.StripLengthUpper * 0.125M, 2.000M);

                SetValue(this._numWS1, ms.WireSplayLower, 25M);
                SetValue(this._numWS2, ms.WireSplayUpper, 50M);

                // The loaded values become the baseline that HasChanges and RestoreIndices compare
                // against.
                SaveIndices();
            }
        }

        /// <summary>
        /// Only the values are reset. The checkboxes keep their state unless OnDefaults clears
        /// them.
        /// </summary>
        public override void ResetDefaults()
        {
            // Strip
            this._numSL1.Value = 2.000M;
            this._numSL2.Value = 2.000M;
            this._numWW1.Value = 25M;
            this._numWW2.Value = 50M;
            this._numWS1.Value = 25M;
            this._numWS2.Value = 50M;
        }

        protected override void CopySettingsInto(MeasurementsSettings m)
        {
            // Strip
            m.StripLengthLower = (int)(this._numSL1.Value / 0.125M);
            // Dividing by 0.125 and casting truncates toward zero. For example, 2.000 gives 16,
            // while a typed 2.1 gives 16.8 and is stored as 16.
            m.StripLengthUpper = (int)(this._numSL2.Value / 0.125M);

            m.CondDiamLower = (int)this._numWW1.Value;
            m.CondDiamUpper = (int)this._numWW2.Value;
            m.WireSplayLower = (int)this._numWS1.Value;
            m.WireSplayUpper = (int)this._numWS2.Value;

            // WireWidth is cleared on every apply, regardless of the width checkbox.
            m.EnabledBits.WireWidth = false;
            m.EnabledBits.WireSplay = _chkWS.Checked;

            m.EnabledBits.StripLength = _chkSL.Checked;
        }

        protected override void OnDefaults(object sender, EventArgs e)
        {
            if (MessageBox.Show(LpaOps.RM.GetString("i_MsgDefaults"), "WireScan.NET", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)
                != DialogResult.Yes) { return; }

            // On this second prompt, Yes also unchecks all three tolerances and No resets the
            // values only. Cancel leaves everything unchanged.
            DialogResult result = MessageBox.Show(LpaOps.RM.GetString("i_MsgAlsoED"), "WireScan.NET", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

            if (result == DialogResult.Cancel) { return; }
            if (result == DialogResult.Yes)
            {
                this._chkWW.Checked = false;
                this._chkWS.Checked = false;
                this._chkSL.Checked = false;
            }

            ResetDefaults();
        }

        /// <summary>
        /// This runs from the base constructor, before this class's constructor body, so the arrays
        /// hold the control fields as they are at that point.
        /// </summary>
        protected override void SetBoxesAndCombos(out NumericUpDown[] boxesMinus, out NumericUpDown[] boxesPlus, out CheckBox[] checkboxes)
        {
            // Snapshot order.
            checkboxes = new CheckBox[] { _chkSL, _chkWS, _chkWW };
            // Position i in the lower and upper arrays holds the two boxes for the same quantity:
            // strip length, then width, then splay.
            boxesMinus = new NumericUpDown[] { _numSL1, _numWW1, _numWS1 };
            boxesPlus = new NumericUpDown[] { _numSL2, _numWW2, _numWS2 };
        }
    }
}
