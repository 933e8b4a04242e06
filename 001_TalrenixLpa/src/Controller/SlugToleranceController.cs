/*
 * Edits the tolerance limits of a loaded set for five measurements: seal position, seal width,
 * wire position, wire width and strip length. Each measurement has a check box and a lower/upper
 * pair of number boxes. RefreshData loads the set's measurement settings into the boxes.
 * CopySettingsInto writes them back. Position and length limits are stored as counts of 0.125 mm
 * and shown in millimetres, while the width limits are copied as whole numbers.
 */
using System.Windows.Forms;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Talrenix.Utilities;

namespace Talrenix.Lpa.Controller
{
	/// <summary>
	/// Controls the tolerances limits for a loaded set.
	/// </summary>
	public class SlugToleranceController : ToleranceController
	{
		/// <summary>
		/// One check box per measurement turns that measurement's limits on or off.
		/// </summary>
		private CheckBox _chkSP, _chkSW, _chkWP, _chkWW, _chkSL;
		/// <summary>
		/// The boxes ending in 1 hold lower limits and those ending in 2 hold upper limits, as
		/// RefreshData and CopySettingsInto map them.
		/// </summary>
		private NumericUpDown _numSP1, _numSP2, _numSW1, _numSW2, _numWP1, _numWP2, _numWW1, _numWW2, _numSL1, _numSL2;
		
		/// <nodoc/>
		public SlugToleranceController(LpaSet set, Control parent)
			:base (set, parent)
		{
			// Bindings.
			_numSP1.DataBindings.Add(GetBinding("Enabled", _chkSP, "Checked"));
			// Both boxes of a pair follow the same check box, so clearing it disables the lower
			// and the upper limit together.
			_numSP2.DataBindings.Add(GetBinding("Enabled", _chkSP, "Checked"));
			_numSW1.DataBindings.Add(GetBinding("Enabled", _chkSW, "Checked"));
			_numSW2.DataBindings.Add(GetBinding("Enabled", _chkSW, "Checked"));
			_numSL1.DataBindings.Add(GetBinding("Enabled", _chkSL, "Checked"));
			_numSL2.DataBindings.Add(GetBinding("Enabled", _chkSL, "Checked"));
            _numWP1.DataBindings.Add(GetBinding("Enabled", _chkWP, "Checked"));
            _numWP2.DataBindings.Add(GetBinding("Enabled", _chkWP, "Checked"));
            _numWW1.DataBindings.Add(GetBinding("Enabled", _chkWW, "Checked"));
            _numWW2.DataBindings.Add(GetBinding("Enabled", _chkWW, "Checked"));

			// Configuration.
			SetNumbericUpDown(_numSP1, .125m, 0.125m, 16, 3);
            SetNumbericUpDown(_numSP2, .125m, 0.125m, 16, 3);
			SetNumbericUpDown(_numSW1, 1, 1, 90, 0);
			SetNumbericUpDown(_numSW2, 1, 1, 90, 0);
            SetNumbericUpDown(_numWP1, .125m, 0.125m, 16, 3);
            SetNumbericUpDown(_numWP2, .125m, 0.125m, 16, 3);
			SetNumbericUpDown(_numWW1, 1, 1, 90, 0);
			SetNumbericUpDown(_numWW2, 1, 1, 90, 0);
			SetNumbericUpDown(_numSL1, .125m, 0.125m, 16, 3);
			SetNumbericUpDown(_numSL2, .125m, 0.125m, 16, 3);

			// Translate.
			Translate(LpaOps.RM, ResourceManager.CultureInfo);
		}

		/// <nodoc/>
		public override bool HasPrivileges
		{
			// Access depends only on the current user's Tolerances flag.
			get { return LpaModel.State.CurrentUser.Tolerances; }
		}

		protected override void Translate(ResourceManager resources)
		{
			// The unit is appended after the translated text: mm for positions and lengths, % for
			// the widths.
			_chkSP.Text = resources.GetString("i_PSP")+" (mm)";
			_chkSW.Text = resources.GetString("i_INW")+" (%)";
			_chkWP.Text = resources.GetString("i_PEP")+" (mm)";
			_chkSL.Text = resources.GetString("i_PSL")+" (mm)";
			_chkWW.Text = resources.GetString("i_WW")+" (%)";
		}

		/// <summary>
		/// When the set has no measurements in memory, nothing is changed and SaveIndices is not
		/// called.
		/// </summary>
		public override void RefreshData()
		{
			LpaSetMemory m = _set.MemoryPeek;

			if (m.Measurements != null)
			{
				MeasurementsSettings s = m.Measurements.Settings.Duplicate();
				EnabledBits eb = s.EnabledBits;

				_chkSP.Checked = eb.SealPosition;
                _chkWP.Checked = eb.WirePosition;
				// The wire-width box is always cleared here instead of being read from the enable
				// bits.
				_chkWW.Checked = false;
				_chkSL.Checked = eb.StripLength;
				_chkSW.Checked = eb.SealWidth;

				// A stored value of 16 shows as 16 × 0.125 = 2.000 mm. The last argument of each
				// call equals the value ResetDefaults uses for that box.
				Controller.SetValue(_numSP1, s.SealPositionLower*0.125m, 2.000m);	// Data values are multiples of .125.
				Controller.SetValue(_numSP2, s.SealPositionUpper*0.125m, 2.000m);
				Controller.SetValue(_numSW1, s.SealWidthLower, 10);
				Controller.SetValue(_numSW2, s.SealWidthUpper, 10);
                Controller.SetValue(_numWP1, s.WirePositionLower*0.125m, 2.000m);
                Controller.SetValue(_numWP2, s.WirePositionUpper*0.125m, 2.000m);
				Controller.SetValue(_numWW1, s.CondDiamLower, 25);
				Controller.SetValue(_numWW2, s.CondDiamUpper, 50);
				Controller.SetValue(_numSL1, s.StripLengthLower*0.125m, 2.000m);
				Controller.SetValue(_numSL2, s.StripLengthUpper*0.125m, 2.000m);

				// This runs only after every box holds the loaded values.
				SaveIndices();
			}
		}

		/// <summary>
		/// Only the number boxes are reset; the check boxes keep their state.
		/// </summary>
		public override void ResetDefaults()
		{
			_numSW1.Value = 10;
			_numSW2.Value = 10;
			_numWW1.Value = 25;
			_numWW2.Value = 50;
			_numSL1.Value = 2.000m;
			_numSL2.Value = 2.000m;
			_numSP1.Value = 2.000m;
			_numSP2.Value = 2.000m;
			_numWP1.Value = 2.000m;
			_numWP2.Value = 2.000m;
		}

		/// <summary>
		/// The three arrays are parallel, each in the order SL, SP, SW, WP, WW, so position i
		/// refers to the same measurement in all of them.
		/// </summary>
		protected override void SetBoxesAndCombos(out NumericUpDown[] boxesMinus, out NumericUpDown[] boxesPlus, out CheckBox[] checkboxes)
		{
			checkboxes = new CheckBox[5] {_chkSL, _chkSP, _chkSW, _chkWP, _chkWW};
			boxesMinus = new NumericUpDown[]      {_numSL1, _numSP1, _numSW1, _numWP1, _numWW1};
			boxesPlus = new NumericUpDown[]      {_numSL2, _numSP2, _numSW2, _numWP2, _numWW2};
		}

		protected override void CopySettingsInto(MeasurementsSettings m)
		{
			// Millimetres become 0.125 mm counts and the int cast truncates: 2.000 gives 16, while
			// 1.300 gives 10.4, stored as 10.
			m.SealPositionLower  = (int) (_numSP1.Value / 0.125m);	// Adjusted to ticks.
			m.SealPositionUpper  = (int) (_numSP2.Value / 0.125m);
			
			m.SealWidthLower     = (int) _numSW1.Value;
			m.SealWidthUpper     = (int) _numSW2.Value;
			
            m.WirePositionLower  = (int) (_numWP1.Value / 0.125m);
            m.WirePositionUpper  = (int) (_numWP2.Value / 0.125m);
            
            m.StripLengthLower   = (int) (_numSL1.Value / 0.125m);
			m.StripLengthUpper   = (int) (_numSL2.Value / 0.125m);
			
			m.CondDiamLower      = (int) _numWW1.Value;
			m.CondDiamUpper      = (int) _numWW2.Value;
			
			m.EnabledBits.SealPosition = _chkSP.Checked;
			m.EnabledBits.WirePosition = _chkWP.Checked;
			// Wire width is written as disabled whatever _chkWW shows, though its CondDiam limits
			// are still copied above.
			m.EnabledBits.WireWidth = false;
			m.EnabledBits.StripLength = _chkSL.Checked;
			m.EnabledBits.SealWidth = _chkSW.Checked;
		}
	}
}
