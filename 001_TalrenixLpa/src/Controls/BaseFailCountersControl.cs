/*
 * Shows fail counts for each check of an LpaSet next to their translated names, and colors each
 * count as normal, failed or hidden. Counts arrive by two paths. OnMeasurementsWritten re-reads
 * the set's memory settings and counters through LpaOps.Invoker. OnDoneParsing uses the parsed
 * scan's settings and hands the built fail message back on its event args. Both call FillData,
 * which recolors the counts before writing their texts. The set's AnalysisMode decides which
 * checks can fail, which are greyed and which label texts Translate loads, and AnalysisChanged
 * re-runs Translate.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Talrenix.Utilities;

namespace Talrenix.Lpa.Controls {
	public class BaseFailCountersControl : BaseAbstractCounterControl {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components;
		protected System.Windows.Forms.Label _vWS;
		protected System.Windows.Forms.Label _vSL;
		protected System.Windows.Forms.Label _vWW;
		protected System.Windows.Forms.Label _vWP;
		protected System.Windows.Forms.Label _vSP;
		protected System.Windows.Forms.Label _vSW;
		protected System.Windows.Forms.Label _vEnsureNoSeal;
		protected System.Windows.Forms.Label _lblEnsureNoSeal;
		protected System.Windows.Forms.Label _lblSealWidth;
		protected System.Windows.Forms.Label _vOrientation;
		protected System.Windows.Forms.Label _lblWireSplay;
		protected System.Windows.Forms.Label _lblStripLength;
		protected System.Windows.Forms.Label _lblWireWidth;
		protected System.Windows.Forms.Label _lblWirePosition;
		protected System.Windows.Forms.Label _lblSealPosition;
		protected System.Windows.Forms.Label _lblSealOrientation;
		protected System.Windows.Forms.Label _lblFailCounters;
		public BaseFailCountersControl(LpaSet set, bool titlevisible) :
			base(set) {
			// The label fields stay null until InitializeComponent runs, so it must come before
			// the pairing and before the handler can touch the labels.
			InitializeComponent();
			_set.AnalysisChanged += new
				EventHandler(_set_AnalysisChanged);
			_lblFailCounters.Visible = titlevisible;

			// Each row holds a name label in column 0 and its value label in column 1, and the
			// whole table goes to the base class's BindControls.
			Control [,] pairs = new Control[8, 2];
			pairs[0, 0] = _lblStripLength;
			pairs[0, 1] = _vSL;
			pairs[1, 0] = _lblSealPosition;
			pairs[1, 1] = _vSP;
			pairs[2, 0] = _lblWirePosition;
			pairs[2, 1] = _vWP;
			pairs[3, 0] = _lblWireSplay;
			pairs[3, 1] = _vWS;
			pairs[4, 0] = _lblWireWidth;
			pairs[4, 1] = _vWW;
			pairs[5, 0] = _lblSealOrientation;
			pairs[5, 1] = _vOrientation;
			pairs[6, 0] = _lblSealWidth;
			pairs[6, 1] = _vSW;
			pairs[7, 0] = _lblEnsureNoSeal;
			pairs[7, 1] = _vEnsureNoSeal;

			BindControls(pairs);
			
			// Only the wire width labels leave the visible collection. The fields remain, so
			// FillData, the color methods and the fail message still use them.
			this.Controls.Remove(_vWW);
			this.Controls.Remove(_lblWireWidth);

			
			// The rows below the removed one are shifted up one slot. Wire splay takes strip
			// length's Y (136 to 121), then strip length takes wire width's Y (121 to 106). The
			// old Y of _vSL is read before it is overwritten, so this order matters.
			Point temp = _vWS.Location;
			temp.Y = _vSL.Location.Y;
			_vWS.Location = temp;

			temp = _vSL.Location;
			temp.Y = _vWW.Location.Y;
			_vSL.Location = temp;

			temp = _lblWireSplay.Location;
			temp.Y = _lblStripLength.Location.Y;
			_lblWireSplay.Location = temp;

			temp = _lblStripLength.Location;
			temp.Y = _lblWireWidth.Location.Y;
			_lblStripLength.Location = temp;
		}

		private void _set_AnalysisChanged(object sender, EventArgs e) {
			// BeginInvoke queues Translate on this control's thread and returns without waiting
			// for it.
			this.BeginInvoke(
				new MethodInvoker(delegate
				{
					Translate(LpaOps.RM, ResourceManager.CultureInfo);
				}));
		}

		protected override void OnMeasurementsWritten(object sender,
			EventArgs e) {
			// The settings and counters are read when the queued delegate runs, not when the event
			// is raised. The fail message built here is discarded.
			LpaOps.Invoker.BeginInvoke(new EventHandler(delegate(object o, EventArgs
				args) {
				MeasurementsSettings ms = _set.MemoryPeek.Measurements.Settings;
				string fail;
				FillData(ms, LpaOps.GetCounters(_set), out fail);
			}));
		}

		/// <summary>
		/// Only the texts are reset; the colors from the last FillData remain.
		/// </summary>
		public override void ClearCountsGui() {
			_vWW.Text = "0";
			_vWS.Text = "0";
			_vWP.Text = "0";
			_vSP.Text = "0";
			_vSL.Text = "0";
			_vSW.Text = "0";
			_vEnsureNoSeal.Text = "0";
			_vOrientation.Text = "0";
		}

		public override void FillData(MeasurementsSettings ms,
			ILpaCounters c, out string failMessage) {
			// Colors are settled before the texts change. failMessage receives one line per
			// failing check.
			UpdateCounterColors(ms, out failMessage);
			_vWW.Text = c.WireWidth.ToString();
			_vWS.Text = c.WireSplay.ToString();
			_vWP.Text = c.WirePosition.ToString();
			_vSP.Text = c.SealPosition.ToString();
			_vSL.Text = c.StripLength.ToString();
			_vSW.Text = c.SealWidth.ToString();
			_vEnsureNoSeal.Text = c.EnsureNoSeal.ToString();
			_vOrientation.Text = c.SealPresenceOrientation.ToString();
		}

		private void UpdateCounterColors(MeasurementsSettings m,
			out string failMessage) {
			OtherFail of = m.OtherFail;
			MeasurementFail mf = m.MeasurementFail;

			// The reset clears the colors from the previous scan. Hiding runs after fail drawing,
			// so a disabled check shows HideColor even when its fail bit is set.
			ResetColors();
			DrawFailColors(mf, of, out failMessage);
			DrawHideColors(m);
		}

		public void DrawHideColors(MeasurementsSettings m) {
			EnabledBits eb = m.EnabledBits;

			if (!eb.SealPosition) {
				_vSP.ForeColor = HideColor;
			}

			if (!eb.WirePosition) {
				_vWP.ForeColor = HideColor;
			}

			if (!eb.StripLength) {
				_vSL.ForeColor = HideColor;
			}

			if (!eb.WireWidth) {
				_vWW.ForeColor = HideColor;
			}

			if (!eb.SealWidth) {
				_vSW.ForeColor = HideColor;
			}

			if (!eb.EnsureNoSeal) {
				_vEnsureNoSeal.ForeColor = HideColor;
			}

			// In StripSlug mode, splay and orientation are greyed whatever their bits say. In
			// other modes, orientation is greyed only when both the seal position and seal width
			// checks are disabled.
			if (_set.AnalysisMode == AnalysisMode.StripSlug) {
				_vWS.ForeColor = HideColor;
				_vOrientation.ForeColor = HideColor;
			} else {
				if (!eb.WireSplay) {
					_vWS.ForeColor = HideColor;
				}

				if (!eb.SealPosition && !eb.SealWidth) {
					_vOrientation.ForeColor = HideColor;
				}
			}
		}

		/// <summary>
		/// Each failing check turns its value label to FailColor and appends "  - " plus its
		/// trimmed name label and a CRLF, in the order tested. For example, if seal position and
		/// strip length fail in StripSlug mode, the result holds two lines: seal position's name
		/// first, then strip length's.
		/// </summary>
		private void DrawFailColors(MeasurementFail mf, OtherFail of,
			out string failMessage) {
			bool noOrientation = LpaOps.Contains(OtherFail.SealOrientation, of);
			bool noPresence = LpaOps.Contains(OtherFail.SealPresence, of);
			bool sealPosition = LpaOps.Contains(MeasurementFail.SealPosition, mf);
			bool sealWidth = LpaOps.Contains(MeasurementFail.SealWidth, mf);

			// An empty message means no tested check failed.
			failMessage = "";
			string fieldName = "";

			// The StripSlug branch never tests orientation, presence, wire splay or
			// ensure-no-seal.
			if (_set.AnalysisMode == AnalysisMode.StripSlug) {
				if (sealPosition) {
					_vSP.ForeColor = FailColor;

					fieldName = _lblSealPosition.Text;

					failMessage = "  - " + fieldName.Trim() + "\r\n";
				}

				if (LpaOps.Contains(MeasurementFail.WirePosition, mf)) {
					_vWP.ForeColor = FailColor;

					fieldName = _lblWirePosition.Text;

					failMessage += "  - " + fieldName.Trim() + "\r\n";
				}

				if (LpaOps.Contains(MeasurementFail.WireWidth, mf)) {
					_vWW.ForeColor = FailColor;

					fieldName = _lblWireWidth.Text;

					failMessage += "  - " + fieldName.Trim() + "\r\n";
				}

				if (LpaOps.Contains(MeasurementFail.StripLength, mf)) {
					_vSL.ForeColor = FailColor;

					fieldName = _lblStripLength.Text;

					failMessage += "  - " + fieldName.Trim() + "\r\n";
				}

				if (sealWidth) {
					_vSW.ForeColor = FailColor;

					fieldName = _lblSealWidth.Text;

					failMessage += "  - " + fieldName.Trim() + "\r\n";
				}
			} else {
				// An orientation fail or a presence fail marks the same single orientation
				// counter.
				if (noPresence || noOrientation) {
					_vOrientation.ForeColor = FailColor;

					fieldName = _lblSealOrientation.Text;

					failMessage += "  - " + fieldName.Trim() + "\r\n";
				}

				if (sealPosition) {
					_vSP.ForeColor = FailColor;

					fieldName = _lblSealPosition.Text;

					failMessage += "  - " + fieldName.Trim() + "\r\n";
				}

				if (LpaOps.Contains(MeasurementFail.WirePosition, mf)) {
					_vWP.ForeColor = FailColor;

					fieldName = _lblWirePosition.Text;

					failMessage += "  - " + fieldName.Trim() + "\r\n";
				}

				if (LpaOps.Contains(MeasurementFail.WireWidth, mf)) {
					_vWW.ForeColor = FailColor;

					fieldName = _lblWireWidth.Text;

					failMessage += "  - " + fieldName.Trim() + "\r\n";
				}

				if (LpaOps.Contains(MeasurementFail.StripLength, mf)) {
					_vSL.ForeColor = FailColor;

					fieldName = _lblStripLength.Text;

					failMessage += "  - " + fieldName.Trim() + "\r\n";
				}

				if (LpaOps.Contains(MeasurementFail.WireSplay, mf)) {
					_vWS.ForeColor = FailColor;

					fieldName = _lblWireSplay.Text;

					failMessage += "  - " + fieldName.Trim() + "\r\n";
				}

				if (LpaOps.Contains(MeasurementFail.EnsureNoSeal, mf)) {
					_vEnsureNoSeal.ForeColor = FailColor;

					fieldName = _lblEnsureNoSeal.Text;

					failMessage += "  - " + fieldName.Trim() + "\r\n";
				}

				if (sealWidth) {
					_vSW.ForeColor = FailColor;

					fieldName = _lblSealWidth.Text;

					failMessage += "  - " + fieldName.Trim() + "\r\n";
				}
			}
		}

		private void ResetColors() {
			// A grey label is reset too; DrawHideColors greys it again while its check is disabled.
			_vWW.ForeColor = NormalColor;
			_vWS.ForeColor = NormalColor;
			_vWP.ForeColor = NormalColor;
			_vSP.ForeColor = NormalColor;
			_vSL.ForeColor = NormalColor;
			_vSW.ForeColor = NormalColor;
			_vEnsureNoSeal.ForeColor = NormalColor;
			_vOrientation.ForeColor = NormalColor;
		}

		public override void Translate(ResourceManager resources,
			System.Globalization.CultureInfo culture) {
			// Only this lookup is given the culture argument.
			_lblSealOrientation.Text = Prefix +
				resources.GetString("fail_SPSO", culture);
			_lblSealPosition.Text = Prefix + resources.GetString("i_SP");
			_lblWirePosition.Text = Prefix + resources.GetString("i_WP");
			_lblStripLength.Text = Prefix + resources.GetString("i_SL");
			_lblWireWidth.Text = Prefix + resources.GetString("i_WW");
			_lblWireSplay.Text = Prefix + resources.GetString("i_WS");
			_lblSealWidth.Text = Prefix + resources.GetString("i_SW");
			_lblEnsureNoSeal.Text = Prefix + resources.GetString(
				"i_ENS");
			_lblFailCounters.Text = resources.GetString(
				"info_FailCounter");

			// In StripSlug mode, four names are replaced after the default assignments above, so
			// this block has to stay after them.
			if (_set.AnalysisMode == AnalysisMode.StripSlug) {
				_lblSealPosition.Text = Prefix + resources.GetString("i_PSP");
				_lblWirePosition.Text = Prefix + resources.GetString("i_PEP");
				_lblStripLength.Text = Prefix + resources.GetString("i_PSL");
				_lblSealWidth.Text = Prefix + resources.GetString("i_INW");
			}
		}

		protected override void OnDoneParsing(object sender, ParsedEventArgs e) {
			string fail;

			// The scan's own settings decide the colors here, while the counters come from the
			// set.
			FillData(e.ScanData.Measurements,
				LpaOps.GetCounters(_set), out fail);

			// The failing-check list goes back to the raiser through the event args.
			e.FailMessage = fail;
		}

		#region Component Designer generated code

		#region InitializeComponent

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			_vWS = new System.Windows.Forms.Label();
			_vSL = new System.Windows.Forms.Label();
			_vWW = new System.Windows.Forms.Label();
			_vWP = new System.Windows.Forms.Label();
			_vSP = new System.Windows.Forms.Label();
			_vSW = new System.Windows.Forms.Label();
			_vEnsureNoSeal = new System.Windows.Forms.Label();
			_lblEnsureNoSeal = new System.Windows.Forms.Label();
			_lblSealWidth = new System.Windows.Forms.Label();
			_vOrientation = new System.Windows.Forms.Label();
			_lblWireSplay = new System.Windows.Forms.Label();
			_lblStripLength = new System.Windows.Forms.Label();
			_lblWireWidth = new System.Windows.Forms.Label();
			_lblWirePosition = new System.Windows.Forms.Label();
			_lblSealPosition = new System.Windows.Forms.Label();
			_lblSealOrientation = new System.Windows.Forms.Label();
			_lblFailCounters = new System.Windows.Forms.Label();
			this.SuspendLayout();
			//
			// _vWS
			//
			this._vWS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._vWS.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this._vWS.Location = new System.Drawing.Point((154 * 96) / 96, (136 * 96) / 96);
			this._vWS.Name = "_vWS";
			this._vWS.Size = new System.Drawing.Size((54 * 96) / 96, (15 * 96) / 96);
			this._vWS.Text = "0";
			this._vWS.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			// _vSL
			//
			this._vSL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._vSL.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this._vSL.Location = new System.Drawing.Point((154 * 96) / 96, (121 * 96) / 96);
			this._vSL.Name = "_vSL";
			this._vSL.Size = new System.Drawing.Size((54 * 96) / 96, (15 * 96) / 96);
			this._vSL.Text = "0";
			this._vSL.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			// _vWW
			//
			this._vWW.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._vWW.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this._vWW.Location = new System.Drawing.Point((154 * 96) / 96, (106 * 96) / 96);
			this._vWW.Name = "_vWW";
			this._vWW.Size = new System.Drawing.Size((54 * 96) / 96, (15 * 96) / 96);
			this._vWW.Text = "0";
			this._vWW.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			// _vWP
			//
			this._vWP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._vWP.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this._vWP.Location = new System.Drawing.Point((154 * 96) / 96, (91 * 96) / 96);
			this._vWP.Name = "_vWP";
			this._vWP.Size = new System.Drawing.Size((54 * 96) / 96, (15 * 96) / 96);
			this._vWP.Text = "0";
			this._vWP.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			// _vSP
			//
			this._vSP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._vSP.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this._vSP.Location = new System.Drawing.Point((154 * 96) / 96, (61 * 96) / 96);
			this._vSP.Name = "_vSP";
			this._vSP.Size = new System.Drawing.Size((54 * 96) / 96, (15 * 96) / 96);
			this._vSP.Text = "0";
			this._vSP.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			// _vSW
			//
			this._vSW.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._vSW.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this._vSW.Location = new System.Drawing.Point((154 * 96) / 96, (76 * 96) / 96);
			this._vSW.Name = "_vSW";
			this._vSW.Size = new System.Drawing.Size((54 * 96) / 96, (15 * 96) / 96);
			this._vSW.Text = "0";
			this._vSW.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			// _vEnsureNoSeal
			//
			this._vEnsureNoSeal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._vEnsureNoSeal.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this._vEnsureNoSeal.Location = new System.Drawing.Point((154 * 96) / 96, (46 * 96) / 96);
			this._vEnsureNoSeal.Name = "_vEnsureNoSeal";
			this._vEnsureNoSeal.Size = new System.Drawing.Size((54 * 96) / 96, (15 * 96) / 96);
			this._vEnsureNoSeal.Text = "0";
			this._vEnsureNoSeal.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			// _lblEnsureNoSeal
			//
			this._lblEnsureNoSeal.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this._lblEnsureNoSeal.Location = new System.Drawing.Point((3 * 96) / 96, (46 * 96) / 96);
			this._lblEnsureNoSeal.Name = "_lblEnsureNoSeal";
			this._lblEnsureNoSeal.Size = new System.Drawing.Size((160 * 96) / 96, (15 * 96) / 96);
			this._lblEnsureNoSeal.Text = "Ensure no seal";
			//
			// _lblSealWidth
			//
			this._lblSealWidth.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this._lblSealWidth.Location = new System.Drawing.Point((3 * 96) / 96, (76 * 96) / 96);
			this._lblSealWidth.Name = "_lblSealWidth";
			this._lblSealWidth.Size = new System.Drawing.Size((160 * 96) / 96, (15 * 96) / 96);
			this._lblSealWidth.Text = "Seal width";
			//
			// _vOrientation
			//
			this._vOrientation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._vOrientation.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this._vOrientation.Location = new System.Drawing.Point((154 * 96) / 96, (31 * 96) / 96);
			this._vOrientation.Name = "_vOrientation";
			this._vOrientation.Size = new System.Drawing.Size((54 * 96) / 96, (15 * 96) / 96);
			this._vOrientation.Text = "0";
			this._vOrientation.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			// _lblWireSplay
			//
			this._lblWireSplay.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this._lblWireSplay.Location = new System.Drawing.Point((3 * 96) / 96, (136 * 96) / 96);
			this._lblWireSplay.Name = "_lblWireSplay";
			this._lblWireSplay.Size = new System.Drawing.Size((160 * 96) / 96, (15 * 96) / 96);
			this._lblWireSplay.Text = "Wire splay";
			//
			// _lblStripLength
			//
			this._lblStripLength.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this._lblStripLength.Location = new System.Drawing.Point((3 * 96) / 96, (121 * 96) / 96);
			this._lblStripLength.Name = "_lblStripLength";
			this._lblStripLength.Size = new System.Drawing.Size((160 * 96) / 96, (15 * 96) / 96);
			this._lblStripLength.Text = "Strip length";
			//
			// _lblWireWidth
			//
			this._lblWireWidth.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this._lblWireWidth.Location = new System.Drawing.Point((3 * 96) / 96, (106 * 96) / 96);
			this._lblWireWidth.Name = "_lblWireWidth";
			this._lblWireWidth.Size = new System.Drawing.Size((160 * 96) / 96, (15 * 96) / 96);
			this._lblWireWidth.Text = "Conductor diameter";
			//
			// _lblWirePosition
			//
			this._lblWirePosition.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this._lblWirePosition.Location = new System.Drawing.Point((3 * 96) / 96, (91 * 96) / 96);
			this._lblWirePosition.Name = "_lblWirePosition";
			this._lblWirePosition.Size = new System.Drawing.Size((160 * 96) / 96, (15 * 96) / 96);
			this._lblWirePosition.Text = "Wire position";
			//
			// _lblSealPosition
			//
			this._lblSealPosition.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this._lblSealPosition.Location = new System.Drawing.Point((3 * 96) / 96, (61 * 96) / 96);
			this._lblSealPosition.Name = "_lblSealPosition";
			this._lblSealPosition.Size = new System.Drawing.Size((160 * 96) / 96, (15 * 96) / 96);
			this._lblSealPosition.Text = "Seal position";
			//
			// _lblSealOrientation
			//
			this._lblSealOrientation.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this._lblSealOrientation.Location = new System.Drawing.Point((3 * 96) / 96, (31 * 96) / 96);
			this._lblSealOrientation.Name = "_lblSealOrientation";
			this._lblSealOrientation.Size = new System.Drawing.Size((160 * 96) / 96, (15 * 96) / 96);
			this._lblSealOrientation.Text = "Seal orientation";
			//
			// _lblFailCounters
			//
			this._lblFailCounters.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this._lblFailCounters.BackColor = System.Drawing.SystemColors.ControlDark;
			this._lblFailCounters.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
			this._lblFailCounters.ForeColor = System.Drawing.SystemColors.ControlLight;
			this._lblFailCounters.Location = new System.Drawing.Point((3 * 96) / 96, (0 * 96) / 96);
			this._lblFailCounters.Name = "_lblFailCounters";
			this._lblFailCounters.Size = new System.Drawing.Size((205 * 96) / 96, (15 * 96) / 96);
			this._lblFailCounters.Text = "Fail Counters";
			//
			// BaseFailCountersControl
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this._vWS);
			this.Controls.Add(this._vSL);
			this.Controls.Add(this._vWW);
			this.Controls.Add(this._vWP);
			this.Controls.Add(this._vSP);
			this.Controls.Add(this._vSW);
			this.Controls.Add(this._vEnsureNoSeal);
			this.Controls.Add(this._lblEnsureNoSeal);
			this.Controls.Add(this._lblSealWidth);
			this.Controls.Add(this._vOrientation);
			this.Controls.Add(this._lblWireSplay);
			this.Controls.Add(this._lblStripLength);
			this.Controls.Add(this._lblWireWidth);
			this.Controls.Add(this._lblWirePosition);
			this.Controls.Add(this._lblSealPosition);
			this.Controls.Add(this._lblSealOrientation);
			this.Controls.Add(this._lblFailCounters);
			this.Name = "BaseFailCountersControl";
			this.Size = new System.Drawing.Size((211 * 96) / 96, (176 * 96) / 96);
			this.ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// Removing with a fresh delegate instance works because delegates with the same target
			// and method compare equal.
			if (disposing)
				_set.AnalysisChanged -= new EventHandler(_set_AnalysisChanged);
			if (disposing && components != null) {
				components.Dispose();
			}

			base.Dispose(disposing);
		}
		#endregion
	}
}
