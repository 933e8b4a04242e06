/*
 * Shows production counters (pass, fail, total and scrap rate) for one LpaSet as a grid of caption
 * labels and right-aligned value labels. When the base class raises OnDoneParsing, the control
 * fetches the set's counters through LpaOps.GetCounters and hands them to FillData, which derives
 * the total and scrap text. Translate rewrites the captions from a ResourceManager, and
 * ClearCountsGui resets every value to zero. The set itself is held by the base class in _set.
 */
#region Using Directives

using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Talrenix.Utilities;
using System;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Talrenix.Lpa.Controls {
    /// <summary>
    /// Summary description for ProductionCountersControl.
    /// </summary>
    /// <remarks>
    /// This class is derived from <see cref="BaseAbstractCounterControl"/> for the purposes of
    /// updating itself as scan data is collected from the hardware.</remarks>
    public class BaseProductionCountersControl : BaseAbstractCounterControl {
        #region Fields - Controls

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Each _v value label pairs with the _lbl caption on the same row: captions sit at x=3,
        /// values at x=156, with rows 15 pixels apart at y=30, 45, 60 and 75.
        /// </summary>
        protected System.Windows.Forms.Label _vScrap;
        protected System.Windows.Forms.Label _vTotal;
        protected System.Windows.Forms.Label _vFail;
        protected System.Windows.Forms.Label _vPass;
        protected System.Windows.Forms.Label _lblScrapRate;
        protected System.Windows.Forms.Label _lblTotal;
        protected System.Windows.Forms.Label _lblFail;
        protected System.Windows.Forms.Label _lblPass;
        protected System.Windows.Forms.Label _lblProductionCounters;

        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of <see cref="BaseProductionCountersControl"/>
        /// class with the specified <paramref name="set"/>.
        /// </summary>
        /// <param name="set">Reference to <see cref="Talrenix.Lpa.Library.LpaSet"/>.</param>
        /// <param name="titlevisible">
        /// A flag indicating if this control's title is visible
        /// or not.
        /// </param>
        /// <seealso cref="LpaSet"/>
        public BaseProductionCountersControl(LpaSet set, bool titlevisible) : base(set) {
            // Must run before the title label is touched, since InitializeComponent creates
            // _lblProductionCounters and it is null until then.
            InitializeComponent();

            // Shall we make our caption visible or not?
            _lblProductionCounters.Visible = titlevisible;
        }

        #endregion

        #region Event Handling - OnMeasurementsWritten

        /// <summary>
        /// Is called when a measurement has been written to the log.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event data.</param>
        protected override void OnMeasurementsWritten(object sender, EventArgs e) {
        }

        #endregion

        #region Clear

        /// <summary>
        /// Clears all GUI objects displaying counters.
        /// </summary>
        public override void ClearCountsGui() {
            // Resets to the same "0" text the designer gives each value label, so a cleared
            // control looks like a freshly built one.
            _vPass.Text  = "0";
            _vFail.Text  = "0";
            _vTotal.Text = "0";
            _vScrap.Text = "0";
        }

        #endregion

        #region FillData

        /// <summary>
        /// Fills counter GUI objects from the specified <paramref name="ms"/> and <paramref name="c"/> objects.
        /// </summary>
        /// <param name="ms"><see cref="MeasurementsSettings"/> object.</param>
        /// <param name="c">The production counters as specified by 
        /// <see cref="ILpaCounters"/> object.</param>
        /// <param name="failMessage">Possible fail message.</param>
        public override void FillData(MeasurementsSettings ms, ILpaCounters c, out string failMessage) {
            // The out parameter has to be assigned on every path; this override never reports a
            // failure.
            failMessage = "";

            // Total is derived rather than read: 3 failed and 97 passed give a total of 100, and
            // CalculateScrap receives (3, 100), with its string result going straight into
            // _vScrap.
            int total = c.TotalFail + c.TotalPass;

            _vScrap.Text = LpaOps.CalculateScrap(c.TotalFail, total);
            _vPass.Text  = c.TotalPass.ToString();
            _vFail.Text  = c.TotalFail.ToString();
            _vTotal.Text = total.ToString();
        }

        #endregion

        #region Translate

        /// <summary>
        /// Translates this object using supplied <paramref name="resources"/>.
        /// </summary>
        /// <param name="resources"><see cref="ResourceManager"/> object.</param>
        public override void Translate(ResourceManager resources, System.Globalization.CultureInfo culture) {
            // The title and all other labels are looked up with the explicit culture.
            _lblProductionCounters.Text = resources.GetString("info_ProductionCounter", culture);
            // Prefix, inherited from the base class, goes before each row caption but not before
            // the title.
            _lblPass.Text               = Prefix + resources.GetString("info_Pass", culture);
            _lblFail.Text               = Prefix + resources.GetString("info_Fail", culture);
            _lblTotal.Text              = Prefix + resources.GetString("info_Total", culture);
            _lblScrapRate.Text          = Prefix + resources.GetString("info_ScrapRate", culture);
        }

        #endregion

        #region Event Handling - OnDoneParsing

        /// <summary>
        /// Is called when the parsing of scan data has completed.
        /// </summary>
        /// <param name="sender">Sender of event.</param>
        /// <param name="e">Event data.</param>
        protected override void OnDoneParsing(object sender, ParsedEventArgs e) {
            string s;

            // Measurement settings come from the event's scan data, while the counters are read
            // from the control's own set, so both must describe the same set.
            FillData(e.ScanData.Measurements, LpaOps.GetCounters(this._set), out s);
        }

        #endregion

        #region Generated Code

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Owned components are released only on an explicit Dispose, not on the finalizer path
            // where disposing is false.
            if (disposing && components != null) components.Dispose();

            // Always called, in both cases, so the base class releases its own resources as well.
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this._vScrap              = new System.Windows.Forms.Label();
            this._vTotal              = new System.Windows.Forms.Label();
            this._vFail               = new System.Windows.Forms.Label();
            this._vPass               = new System.Windows.Forms.Label();
            this._lblScrapRate        = new System.Windows.Forms.Label();
            this._lblTotal            = new System.Windows.Forms.Label();
            this._lblFail             = new System.Windows.Forms.Label();
            this._lblPass             = new System.Windows.Forms.Label();
            this._lblProductionCounters = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _vScrap
            // 
            this._vScrap.Anchor    = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._vScrap.Font      = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._vScrap.Location  = new System.Drawing.Point(156, 75);
            this._vScrap.Name      = "_vScrap";
            this._vScrap.Size      = new System.Drawing.Size(54, 15);
            this._vScrap.Text      = "0";
            this._vScrap.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _vTotal
            // 
            this._vTotal.Anchor    = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._vTotal.Font      = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._vTotal.Location  = new System.Drawing.Point(156, 60);
            this._vTotal.Name      = "_vTotal";
            this._vTotal.Size      = new System.Drawing.Size(54, 15);
            this._vTotal.Text      = "0";
            this._vTotal.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _vFail
            // 
            this._vFail.Anchor    = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._vFail.Font      = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._vFail.Location  = new System.Drawing.Point(156, 45);
            this._vFail.Name      = "_vFail";
            this._vFail.Size      = new System.Drawing.Size(54, 15);
            this._vFail.Text      = "0";
            this._vFail.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _vPass
            // 
            this._vPass.Anchor    = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._vPass.Font      = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._vPass.Location  = new System.Drawing.Point(156, 30);
            this._vPass.Name      = "_vPass";
            this._vPass.Size      = new System.Drawing.Size(54, 15);
            this._vPass.Text      = "0";
            this._vPass.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _lblScrapRate
            // 
            this._lblScrapRate.Font     = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblScrapRate.Location = new System.Drawing.Point(3, 75);
            this._lblScrapRate.Name     = "_lblScrapRate";
            this._lblScrapRate.Size     = new System.Drawing.Size(160, 15);
            this._lblScrapRate.Text     = "Scrap rate";
            // 
            // _lblTotal
            // 
            this._lblTotal.Font     = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblTotal.Location = new System.Drawing.Point(3, 60);
            this._lblTotal.Name     = "_lblTotal";
            this._lblTotal.Size     = new System.Drawing.Size(160, 15);
            this._lblTotal.Text     = "Total";
            // 
            // _lblFail
            // 
            this._lblFail.Font     = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblFail.Location = new System.Drawing.Point(3, 45);
            this._lblFail.Name     = "_lblFail";
            this._lblFail.Size     = new System.Drawing.Size(160, 15);
            this._lblFail.Text     = "Fail";
            // 
            // _lblPass
            // 
            this._lblPass.Font     = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblPass.Location = new System.Drawing.Point(3, 30);
            this._lblPass.Name     = "_lblPass";
            this._lblPass.Size     = new System.Drawing.Size(160, 15);
            this._lblPass.Text     = "Pass";
            // 
            // _lblProductionCounters
            // 
            this._lblProductionCounters.Anchor    = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                                        | System.Windows.Forms.AnchorStyles.Right)));
            this._lblProductionCounters.BackColor = System.Drawing.SystemColors.ControlDark;
            this._lblProductionCounters.Font      = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
            this._lblProductionCounters.ForeColor = System.Drawing.SystemColors.ControlLight;
            this._lblProductionCounters.Location  = new System.Drawing.Point(3, 0);
            this._lblProductionCounters.Name      = "_lblProductionCounters";
            this._lblProductionCounters.Size      = new System.Drawing.Size(207, 15);
            this._lblProductionCounters.Text      = "Production Counters";
            // 
            // BaseProductionCountersControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode       = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this._vScrap);
            this.Controls.Add(this._vTotal);
            this.Controls.Add(this._vFail);
            this.Controls.Add(this._vPass);
            this.Controls.Add(this._lblScrapRate);
            this.Controls.Add(this._lblTotal);
            this.Controls.Add(this._lblFail);
            this.Controls.Add(this._lblPass);
            this.Controls.Add(this._lblProductionCounters);
            this.Name = "BaseProductionCountersControl";
            this.Size = new System.Drawing.Size(213, 117);
            this.ResumeLayout(false);
        }
        #endregion

        #endregion
    }
}
