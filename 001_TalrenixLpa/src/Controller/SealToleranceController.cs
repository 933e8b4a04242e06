/*
 * Edits seal-position and seal-width tolerances for one device set, each with an enable checkbox
 * and a lower and an upper box. Data bindings enable each pair of boxes from its checkbox. Seal
 * position is shown in 0.125 units while the settings hold a whole count of those units, so
 * RefreshData multiplies by 0.125 and CopySettingsInto divides by it. Seal width passes through as
 * a whole number. SetBoxesAndCombos gives the paired controls to the base class.
 */
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Talrenix.Utilities;
using System;
using System.Windows.Forms;

namespace Talrenix.Lpa.Controller
{
    public class SealToleranceController : ToleranceController
    {
        private CheckBox _chkSP, _chkSW;
        private NumericUpDown _numSP1, _numSP2, _numSW1, _numSW2;
        private Button _btnAdvanced;

        public SealToleranceController(LpaSet set, Control parent)
            : base(set, parent)
        {
            // Binding Enabled to Checked greys out both boxes of a pair whenever its checkbox is
            // cleared, with no extra handlers.
            _numSP1.DataBindings.Add(GetBinding("Enabled", _chkSP, "Checked"));
            _numSP2.DataBindings.Add(GetBinding("Enabled", _chkSP, "Checked"));
            _numSW1.DataBindings.Add(GetBinding("Enabled", _chkSW, "Checked"));
            _numSW2.DataBindings.Add(GetBinding("Enabled", _chkSW, "Checked"));
            // Position boxes allow 0.125 up to 16 with three decimals to match the 0.125 unit, and
            // width boxes allow whole numbers up to 90.
            SetNumbericUpDown(_numSP1, 0.125M, 0.125M, 16, 3);
            SetNumbericUpDown(_numSP2, 0.125M, 0.125M, 16, 3);
            SetNumbericUpDown(_numSW1, 1, 1, 90, 0);
            SetNumbericUpDown(_numSW2, 1, 1, 90, 0);
            Translate(LpaOps.RM, ResourceManager.CultureInfo);
        }

        #region Implementation of Controller

        public override bool HasPrivileges
        {
            get { return LpaModel.State.CurrentUser.Tolerances; }
        }

        protected override void Translate(ResourceManager resources)
        {
            _chkSP.Text = resources.GetString("i_SP");
            // The mm suffix is omitted when the Sollerio option is set.
            if (!LpaOptions.Sollerio)
            {
                _chkSP.Text += " (mm)";
            }
            _chkSW.Text = resources.GetString("i_SW") + " (%)";
            _btnAdvanced.Text = resources.GetString("i_Advanced");
        }

        public override void RefreshData()
        {
            LpaSetMemory sm = _set.MemoryPeek;
            // While the measurements are still null, the controls keep their current values.
            if (sm.Measurements != null)
            {
                var m = sm.Measurements.Settings.Duplicate();
                var b = m.EnabledBits;
                _chkSP.Checked = b.SealPosition;
                _chkSW.Checked = b.SealWidth;
                // Example: a stored SealPositionLower of 16 is shown as 2.000.
                SetValue(_numSP1, m.SealPositionLower * 0.125M, 2M);
                SetValue(_numSP2, m.SealPositionUpper * 0.125M, 2M);
                SetValue(_numSW1, m.SealWidthLower, 10);
                SetValue(_numSW2, m.SealWidthUpper, 10);
                SaveIndices();               
            } 
        }

        public override void ResetDefaults()
        {
            _numSP1.Value = 2M;
            _numSP2.Value = 2M;
            _numSW1.Value = 10;
            _numSW2.Value = 10;
        }

        protected override void CopySettingsInto(Protocol.MeasurementsSettings m)
        {
            // Dividing converts back to a count, and the int cast drops any remainder: 2.000 gives
            // 16, and a typed 2.06 (16.48) also gives 16.
            m.SealPositionLower = (int)(_numSP1.Value / 0.125M);
            m.SealPositionUpper = (int)(_numSP2.Value / 0.125M);
            m.SealWidthLower = (int)_numSW1.Value;
            m.SealWidthUpper = (int)_numSW2.Value;
            m.EnabledBits.SealPosition = _chkSP.Checked;
            m.EnabledBits.SealWidth = _chkSW.Checked;
        }

        protected override void OnDefaults(object sender, EventArgs e)
        {
            // The first prompt confirms the reset and defaults to No. The second asks whether to
            // clear the enable boxes as well and defaults to Yes. Cancel on the second prompt
            // stops the whole reset, while No keeps the checkboxes but still resets the values.
            if( MessageBox.Show(LpaOps.RM.GetString("i_MsgDefaults"), "WireScan.NET", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                return;
            }
            DialogResult reset = MessageBox.Show(LpaOps.RM.GetString("i_MsgAlsoED"), "WireScan.NET",
               MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (reset == DialogResult.Cancel)
            {
                return;
            } else if (reset == DialogResult.Yes)
            {
                _chkSP.Checked = false;
                _chkSW.Checked = false;
            }
            ResetDefaults();
        }

        protected override void SetBoxesAndCombos(out NumericUpDown[] boxesMinus,
            out NumericUpDown[] boxesPlus, out CheckBox[] checkboxes)
        {
            // The arrays line up by index: 0 is seal position and 1 is seal width, for the
            // checkbox and the lower and upper boxes alike.
            checkboxes = new CheckBox[] { _chkSP, _chkSW };
            boxesMinus = new NumericUpDown[] { _numSP1, _numSW1 };
            boxesPlus = new NumericUpDown[] { _numSP2, _numSW2 };
        }

        #endregion
    }
}
