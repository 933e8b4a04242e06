/*
 * Shows six measured quantities, each as an actual value with its lower and upper tolerance in a
 * TripleNumberControl next to a name label, under a header row. Parsed scan results arrive through
 * OnDoneParsing, are moved onto the UI thread and passed to FillData. FillData first colours the
 * counters from the measurement's fail and enable flags, then writes each quantity's numbers
 * through Set. Label texts come from Translate, which depends on the shared LpaSet's AnalysisMode,
 * so the set's AnalysisChanged event re-runs it. The wire width row is taken out at construction
 * and the rows below it move up.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using Talrenix.Imaging;
using Talrenix.Utilities;
using Talrenix.Lpa.Imaging;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;

namespace Talrenix.Lpa.Controls
{
    /// <summary>
    /// Builds on the inherited _set, Prefix, NormalColor, FailColor, HideColor and BindControls.
    /// </summary>
    public class BaseActualCountersControl : BaseAbstractCounterControl
    {
        private IContainer components;

        /// <summary>
        /// Header row; the constructor fills it with the localized actual caption over "-" and "+"
        /// columns.
        /// </summary>
        protected TripleNumberControl _lblTargetHeader;
        /// <summary>
        /// Counters, one per Tolerance value; Set writes their numbers, and the colour helpers
        /// decide their colour and visibility.
        /// </summary>
        protected TripleNumberControl _lblTWS;
        protected TripleNumberControl _lblTSL;
        protected TripleNumberControl _lblTWW;
        protected TripleNumberControl _lblTWP;
        protected TripleNumberControl _lblTSW;
        protected TripleNumberControl _lblTSP;
        /// <summary>
        /// Name labels shown to the left of each counter; Translate sets their texts.
        /// </summary>
        protected Label _lblSealWidth;
        protected Label _lblWireSplay;
        protected Label _lblStripLength;
        protected Label _lblWireWidth;
        protected Label _lblWirePosition;
        protected Label _lblSealPosition;
        protected Label _lblActualTitle;

        public BaseActualCountersControl(LpaSet set, Boolean titlevisible) :
            base(set)
        {
            InitializeComponent();

            // Label texts depend on AnalysisMode, so they are rebuilt whenever the set's analysis
            // changes; Dispose detaches this handler.
            _set.AnalysisChanged += new EventHandler(_set_AnalysisChanged);

            _lblActualTitle.Visible = titlevisible;

            _lblTargetHeader.SetNumbers(LpaOps.RM.GetString("info_Actual"), "-", "+");

            // Each row pairs a name label with its counter.
            var map = new Control[,] { { _lblSealPosition, _lblTSP },
                               { _lblSealWidth, _lblTSW },
                               { _lblStripLength, _lblTSL },
                               { _lblWirePosition, _lblTWP },
                               { _lblWireSplay, _lblTWS },
                               { _lblWireWidth, _lblTWW } };
            BindControls(map);

            // Takes the wire width row off the form; the fields still hold both controls, so Set
            // and the colour methods keep writing to them.
            Controls.Remove(_lblWireWidth);
            Controls.Remove(_lblTWW);

            // Closes the gap left at Y 70: wire splay moves from 100 to strip length's 85, then
            // strip length moves from 85 to wire width's 70. Wire splay must read strip length's Y
            // before strip length moves; in the other order both would land at 70.
            Point p = _lblTWS.Location;
            p.Y = _lblTSL.Location.Y;
            _lblTWS.Location = p;

            p = _lblTSL.Location;
            p.Y = _lblTWW.Location.Y;
            _lblTSL.Location = p;

            // Same shift for the name labels, in the same order and for the same reason.
            p = _lblWireSplay.Location;
            p.Y = _lblStripLength.Location.Y;
            _lblWireSplay.Location = p;

            p = _lblStripLength.Location;
            p.Y = _lblWireWidth.Location.Y;
            _lblStripLength.Location = p;
        }

        void _set_AnalysisChanged(object sender, EventArgs e)
        {
            // BeginInvoke queues the retranslation onto the control's UI thread, whatever thread
            // raised the event.
            BeginInvoke((MethodInvoker)delegate
            {
                Translate(LpaOps.RM, ResourceManager.CultureInfo);
            });
        }

        protected override void OnMeasurementsWritten(object sender, EventArgs e)
        {
            return;
        }

        #region Public Methods

        /// <summary>
        /// Repaints each direct child; controls nested inside them are not visited.
        /// </summary>
        public void InvalidateChildren()
        {
            foreach (Control c in Controls)
                c.Invalidate();
        }

        #region IColumn Implementation

        public override void ClearCountsGui()
        {
            return;
        }

        /// <summary>
        /// Colours are set before the numbers, so Set only changes text. Each index from 0 to 5 is
        /// cast to Tolerance and must match one of Set's six cases. failMessage is always empty.
        /// </summary>
        public override void FillData(MeasurementsSettings ms, ILpaCounters c, out String failMessage)
        {
            failMessage = "";

            UpdateCounterColors(ms);

            for (int x = 0; x < 6; x++)
            {
                int actual, lowertol, uppertol;
                Tolerance tol = (Tolerance)x;

                // Reads this quantity's actual value and its two tolerance limits from the
                // measurements.
                LpaOps.GetActualValue(tol,
                    ms, out actual, out lowertol, out uppertol);

                Set(actual, lowertol, uppertol, tol);
            }
        }

        #endregion

        #region ITranslatable Implementation

        /// <summary>
        /// Each label is Prefix, the localized name and a unit: mm for the positions and strip
        /// length, % for the widths and splay.
        /// </summary>
        public override void Translate(ResourceManager resources, CultureInfo culture)
        {
            _lblSealPosition.Text = Prefix + resources.GetString("i_SP", culture) + " (mm)";
            _lblWirePosition.Text = Prefix + resources.GetString("i_WP") + " (mm)";
            _lblStripLength.Text = Prefix + resources.GetString("i_SL") + " (mm)";
            _lblSealWidth.Text = Prefix + resources.GetString("i_SW") + " (%)";
            _lblWireWidth.Text = Prefix + resources.GetString("i_WW") + " (%)";
            _lblWireSplay.Text = Prefix + resources.GetString("i_WS") + " (%)";
            _lblActualTitle.Text = resources.GetString("info_ToleranceAndActual");

            // StripSlug mode swaps in other keys for four labels; wire width and wire splay keep
            // the texts set above.
            if (_set.AnalysisMode == AnalysisMode.StripSlug)
            {
                _lblSealPosition.Text = Prefix + resources.GetString("i_PSP", culture) + " (mm)";
                _lblWirePosition.Text = Prefix + resources.GetString("i_PEP") + " (mm)";
                _lblStripLength.Text = Prefix + resources.GetString("i_PSL") + " (mm)";
                _lblSealWidth.Text = Prefix + resources.GetString("i_INW") + " (%)";
            }
        }

        #endregion

        #endregion

        #region Protected Event Handlers

        protected override void OnDoneParsing(Object sender, ParsedEventArgs e)
        {
            // Called off the UI thread, the handler re-posts itself with the same arguments and
            // returns; that second call runs on the UI thread and reaches FillData.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler<ParsedEventArgs>(OnDoneParsing), sender, e);
                return;
            }

            String failMessage;

            FillData(e.ScanData.Measurements, LpaOps.GetCounters(_set), out failMessage);
        }

        #endregion

        #region Private Helper Methods

        /// <summary>
        /// Order matters: reset to normal, mark failures, then hide disabled ones. Because hiding
        /// comes last, a failed but hidden quantity is not shown. For example, a failing wire splay
        /// in StripSlug mode goes Normal, then Fail, then Hide.
        /// </summary>
        private void UpdateCounterColors(MeasurementsSettings ms)
        {
            ResetColors();
            DrawFailColors(ms.MeasurementFail);
            DrawHideColors(ms);
        }

        private void DrawHideColors(MeasurementsSettings m)
        {
            EnabledBits b = m.EnabledBits;

            if (!b.SealPosition)
                _lblTSP.ForeColor = HideColor;
            if (!b.WirePosition)
                _lblTWP.ForeColor = HideColor;
            if (!b.StripLength)
                _lblTSL.ForeColor = HideColor;
            if (!b.WireWidth)
                _lblTWW.ForeColor = HideColor;
            if (!b.WireSplay)
                _lblTWS.ForeColor = HideColor;
            if (!b.SealWidth)
                _lblTSW.ForeColor = HideColor;

            // In StripSlug mode the wire splay counter is hidden whatever its enable bit says.
            if (_set.AnalysisMode != AnalysisMode.StripSlug)
            {
                if (!b.WireSplay)
                    _lblTWS.ForeColor = HideColor;
            }
            else
                _lblTWS.ForeColor = HideColor;

            // A counter stays visible only if the steps above did not give it HideColor.
            _lblTSP.Visible = _lblTSP.ForeColor != HideColor;
            _lblTWP.Visible = _lblTWP.ForeColor != HideColor;
            _lblTSL.Visible = _lblTSL.ForeColor != HideColor;
            _lblTWW.Visible = _lblTWW.ForeColor != HideColor;
            _lblTWS.Visible = _lblTWS.ForeColor != HideColor;
            _lblTSW.Visible = _lblTSW.ForeColor != HideColor;
        }

        /// <summary>
        /// Runs right after ResetColors, so the HideColor test never matches at this point and each
        /// flagged quantity gets FailColor.
        /// </summary>
        private void DrawFailColors(MeasurementFail mf)
        {
            if (LpaOps.Contains(MeasurementFail.SealPosition, mf))
            {
                if (_lblTSP.ForeColor != HideColor)
                    _lblTSP.ForeColor = FailColor;
            }
            if (LpaOps.Contains(MeasurementFail.WirePosition, mf))
            {
                if (_lblTWP.ForeColor != HideColor)
                    _lblTWP.ForeColor = FailColor;
            }
            if (LpaOps.Contains(MeasurementFail.WireWidth, mf))
            {
                if (_lblTWW.ForeColor != HideColor)
                    _lblTWW.ForeColor = FailColor;
            }
            if (LpaOps.Contains(MeasurementFail.StripLength, mf))
            {
                if (_lblTSL.ForeColor != HideColor)
                    _lblTSL.ForeColor = FailColor;
            }
            if (LpaOps.Contains(MeasurementFail.WireSplay, mf))
            {
                if (_lblTWS.ForeColor != HideColor)
                    _lblTWS.ForeColor = FailColor;
            }
            if (LpaOps.Contains(MeasurementFail.SealWidth, mf))
            {
                if (_lblTSW.ForeColor != HideColor)
                    _lblTSW.ForeColor = FailColor;
            }
        }

        private void ResetColors()
        {
            _lblTWW.ForeColor = NormalColor;
            _lblTWS.ForeColor = NormalColor;
            _lblTWP.ForeColor = NormalColor;
            _lblTSP.ForeColor = NormalColor;
            _lblTSL.ForeColor = NormalColor;
            _lblTSW.ForeColor = NormalColor;
        }

        /// <summary>
        /// Formats the limits and the actual value through LpaTrendGraphDecorators, passing the
        /// tolerance as an int, then picks the counter that matches t.
        /// </summary>
        private void Set(int actual, int lower, int upper, Tolerance t)
        {
            String lowerString;
            String upperString;

            LpaTrendGraphDecorators.GetNumbers(out lowerString,
                out upperString, lower, upper, (int)t, false);
            String actualString = LpaTrendGraphDecorators.GetNumber(actual, (int)t, false);
            TripleNumberControl txt = null;
            switch (t)
            {
                case Tolerance.SealPosition:
                    txt = _lblTSP;
                    break;
                case Tolerance.WirePosition:
                    txt = _lblTWP;
                    break;
                case Tolerance.WireWidth:
                    txt = _lblTWW;
                    break;
                case Tolerance.StripLength:
                    txt = _lblTSL;
                    break;
                case Tolerance.WireSplay:
                    txt = _lblTWS;
                    break;
                case Tolerance.SealWidth:
                    txt = _lblTSW;
                    break;
                default:
                    break;
            }
            // Invalidate repaints the counter with its new numbers.
            txt.SetNumbers(actualString, lowerString, upperString);
            txt.Invalidate();
        }

        #endregion

        #region Dispose Method

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _set.AnalysisChanged -= new EventHandler(_set_AnalysisChanged);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify 
        ///  the contents of this method with the code editor.
        /// </summary>

        private void InitializeComponent()
        {
            this._lblTargetHeader = new Talrenix.Lpa.Controls.TripleNumberControl();
            this._lblTWS = new Talrenix.Lpa.Controls.TripleNumberControl();
            this._lblTSL = new Talrenix.Lpa.Controls.TripleNumberControl();
            this._lblTWW = new Talrenix.Lpa.Controls.TripleNumberControl();
            this._lblTWP = new Talrenix.Lpa.Controls.TripleNumberControl();
            this._lblTSW = new Talrenix.Lpa.Controls.TripleNumberControl();
            this._lblTSP = new Talrenix.Lpa.Controls.TripleNumberControl();
            this._lblSealWidth = new System.Windows.Forms.Label();
            this._lblWireSplay = new System.Windows.Forms.Label();
            this._lblStripLength = new System.Windows.Forms.Label();
            this._lblWireWidth = new System.Windows.Forms.Label();
            this._lblWirePosition = new System.Windows.Forms.Label();
            this._lblSealPosition = new System.Windows.Forms.Label();
            this._lblActualTitle = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _lblTargetHeader
            // 
            this._lblTargetHeader.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._lblTargetHeader.BackColor = System.Drawing.SystemColors.ControlDark;
            this._lblTargetHeader.Location = new System.Drawing.Point(162, 0);
            this._lblTargetHeader.Name = "_lblTargetHeader";
            this._lblTargetHeader.Size = new System.Drawing.Size(114, 15);
            this._lblTargetHeader.TabIndex = 60;
            // 
            // _lblTWS
            // 
            this._lblTWS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._lblTWS.Location = new System.Drawing.Point(162, 100);
            this._lblTWS.Name = "_lblTWS";
            this._lblTWS.Size = new System.Drawing.Size(114, 15);
            this._lblTWS.TabIndex = 59;
            // 
            // _lblTSL
            // 
            this._lblTSL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._lblTSL.Location = new System.Drawing.Point(162, 85);
            this._lblTSL.Name = "_lblTSL";
            this._lblTSL.Size = new System.Drawing.Size(114, 15);
            this._lblTSL.TabIndex = 58;
            // 
            // _lblTWW
            // 
            this._lblTWW.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._lblTWW.Location = new System.Drawing.Point(162, 70);
            this._lblTWW.Name = "_lblTWW";
            this._lblTWW.Size = new System.Drawing.Size(114, 15);
            this._lblTWW.TabIndex = 57;
            // 
            // _lblTWP
            // 
            this._lblTWP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._lblTWP.Location = new System.Drawing.Point(162, 55);
            this._lblTWP.Name = "_lblTWP";
            this._lblTWP.Size = new System.Drawing.Size(114, 15);
            this._lblTWP.TabIndex = 56;
            // 
            // _lblTSW
            // 
            this._lblTSW.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._lblTSW.Location = new System.Drawing.Point(162, 40);
            this._lblTSW.Name = "_lblTSW";
            this._lblTSW.Size = new System.Drawing.Size(114, 15);
            this._lblTSW.TabIndex = 55;
            // 
            // _lblTSP
            // 
            this._lblTSP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._lblTSP.Location = new System.Drawing.Point(162, 25);
            this._lblTSP.Name = "_lblTSP";
            this._lblTSP.Size = new System.Drawing.Size(114, 15);
            this._lblTSP.TabIndex = 54;
            // 
            // _lblSealWidth
            // 
            this._lblSealWidth.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblSealWidth.Location = new System.Drawing.Point(3, 40);
            this._lblSealWidth.Name = "_lblSealWidth";
            this._lblSealWidth.Size = new System.Drawing.Size(160, 15);
            this._lblSealWidth.Text = "Seal width";
            // 
            // _lblWireSplay
            // 
            this._lblWireSplay.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblWireSplay.Location = new System.Drawing.Point(3, 100);
            this._lblWireSplay.Name = "_lblWireSplay";
            this._lblWireSplay.Size = new System.Drawing.Size(160, 15);
            this._lblWireSplay.Text = "Wire splay";
            // 
            // _lblStripLength
            // 
            this._lblStripLength.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblStripLength.Location = new System.Drawing.Point(3, 85);
            this._lblStripLength.Name = "_lblStripLength";
            this._lblStripLength.Size = new System.Drawing.Size(160, 15);
            this._lblStripLength.Text = "Strip length";
            // 
            // _lblWireWidth
            // 
            this._lblWireWidth.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblWireWidth.Location = new System.Drawing.Point(3, 70);
            this._lblWireWidth.Name = "_lblWireWidth";
            this._lblWireWidth.Size = new System.Drawing.Size(160, 15);
            this._lblWireWidth.Text = "Conductor diameter";
            // 
            // _lblWirePosition
            // 
            this._lblWirePosition.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblWirePosition.Location = new System.Drawing.Point(3, 55);
            this._lblWirePosition.Name = "_lblWirePosition";
            this._lblWirePosition.Size = new System.Drawing.Size(160, 15);
            this._lblWirePosition.Text = "Wire position";
            // 
            // _lblSealPosition
            // 
            this._lblSealPosition.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblSealPosition.Location = new System.Drawing.Point(3, 25);
            this._lblSealPosition.Name = "_lblSealPosition";
            this._lblSealPosition.Size = new System.Drawing.Size(160, 15);
            this._lblSealPosition.Text = "Seal position";
            // 
            // _lblActualTitle
            // 
            this._lblActualTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lblActualTitle.BackColor = System.Drawing.SystemColors.ControlDark;
            this._lblActualTitle.Font = new System.Drawing.Font("Tahoma", 8F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this._lblActualTitle.ForeColor = System.Drawing.SystemColors.ControlLight;
            this._lblActualTitle.Location = new System.Drawing.Point(3, 0);
            this._lblActualTitle.Name = "_lblActualTitle";
            this._lblActualTitle.Size = new System.Drawing.Size(273, 15);
            this._lblActualTitle.Text = "Tolerance && Actual";
            // 
            // BaseActualCountersControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this._lblTargetHeader);
            this.Controls.Add(this._lblTWS);
            this.Controls.Add(this._lblTSL);
            this.Controls.Add(this._lblTWW);
            this.Controls.Add(this._lblTWP);
            this.Controls.Add(this._lblTSW);
            this.Controls.Add(this._lblTSP);
            this.Controls.Add(this._lblSealWidth);
            this.Controls.Add(this._lblWireSplay);
            this.Controls.Add(this._lblStripLength);
            this.Controls.Add(this._lblWireWidth);
            this.Controls.Add(this._lblWirePosition);
            this.Controls.Add(this._lblSealPosition);
            this.Controls.Add(this._lblActualTitle);
            this.Name = "BaseActualCountersControl";
            this.Size = new System.Drawing.Size(279, 142);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
