using System;
using System.Drawing;
using System.Globalization;
using System.ComponentModel;
using System.Windows.Forms;

using Talrenix.Communications;
using Talrenix.Imaging;
using Talrenix.Lpa.Controls;
using Talrenix.Lpa.Library;
using Talrenix.Utilities;

using WireScan.Properties;

namespace WireScan
{
    /// <summary>
    /// Form used to select options used when running the program.
    /// </summary>
    public partial class GlobalOptionsForm : Form, ITranslatable
    {
        /// <summary>
        /// Standard public constructor.
        /// </summary>
        public GlobalOptionsForm()
        {
            // This call is required by the Windows Form Designer.
            this.InitializeComponent();

            // Retrieve values from the settings file
            LoggingOptions loggingOptions =
                Program.Settings.LoggingOptions;

            // Each radio button is set from its own comparison, so a stored value that matches
            // none of the three leaves all of them unchecked, overriding the designer default of
            // Regular. OnOK then writes no logging value, and the stored one is kept.
            this._rdoLogRegular.Checked =
                loggingOptions == LoggingOptions.Regular;

            this._rdoLogSplit.Checked =
                loggingOptions == LoggingOptions.Split;

            this._rdoLogCycle.Checked =
                loggingOptions == LoggingOptions.Cycle;

            // Retrieve values from the settings file
            ToleranceDisplayStyle style =
                Program.Settings.ToleranceDisplayStyle;

            // Each flag is tested on its own, so any mix of the three boxes can come from the
            // stored style, including none of them.
            this._chkActualValues.Checked =
                CommOps.Contains(ToleranceDisplayStyle.ActualValues, style);

            this._chkFailCounters.Checked =
                CommOps.Contains(ToleranceDisplayStyle.FailCounters, style);

            this._chkProductionCounters.Checked =
                CommOps.Contains(ToleranceDisplayStyle.ProductionCounters, style);

            // Tolerance Graph Types
            this._rdoTrendBar.Checked =
                Program.Settings.TrendGraphType == TrendGraphType.Bar;

            // As with logging, a graph type other than Bar or Line leaves both buttons unchecked,
            // and OnOK then keeps the stored type.
            this._rdoTrendLine.Checked =
                Program.Settings.TrendGraphType == TrendGraphType.Line;

            // Image Settings
            this._chkMirrored.Checked = !Program.Settings.UseStartData;

            // Fail message options
            this._chkShowFailMessage.Checked =
                Program.Settings.ShowFailMessage;

            // Translate the form
            this.Translate(Program.RM, ResourceManager.CultureInfo);
        }

        #region Event Handlers

        /// <summary>
        /// This event is called when the user press OK.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOK(
            object sender,
            EventArgs e)
        {
            // Tolerance Graph Types
            if (this._rdoTrendBar.Checked)
                Program.Settings.TrendGraphType = TrendGraphType.Bar;

            // Only the checked button writes a value. Bar and Line share one group, so at most one
            // of these assignments runs.
            if (this._rdoTrendLine.Checked)
                Program.Settings.TrendGraphType = TrendGraphType.Line;

            // Logging Options
            if (this._rdoLogRegular.Checked)
                Program.Settings.LoggingOptions = LoggingOptions.Regular;

            // Split, Cycle and Regular share one group box, so at most one of these three
            // assignments runs.
            if (this._rdoLogSplit.Checked)
                Program.Settings.LoggingOptions = LoggingOptions.Split;

            if (this._rdoLogCycle.Checked)
                Program.Settings.LoggingOptions = LoggingOptions.Cycle;

            // Numerical Display
            ToleranceDisplayStyle style = ToleranceDisplayStyle.None;

            // The style starts at None, so clearing every box saves None rather than keeping the
            // earlier flags. For example, actual values and fail counters checked gives
            // ActualValues | FailCounters.
            if (this._chkActualValues.Checked)
                style |= ToleranceDisplayStyle.ActualValues;

            if (this._chkFailCounters.Checked)
                style |= ToleranceDisplayStyle.FailCounters;

            if (this._chkProductionCounters.Checked)
                style |= ToleranceDisplayStyle.ProductionCounters;

            // The fail-message choice is written to three places: the running program, the saved
            // settings and LpaSet. The constructor reads it back from the saved settings, so
            // all three must stay in step.
            Program.ShowFailMessage = this._chkShowFailMessage.Checked;
            Program.Settings.ShowFailMessage = this._chkShowFailMessage.Checked;
            LpaSet.ShowFailMessage = this._chkShowFailMessage.Checked;
            Program.Settings.ToleranceDisplayStyle = style;

            // Image Settings
            Program.Settings.UseStartData = !this._chkMirrored.Checked;
        }

        #endregion // Event Handlers

        #region ITranslatable Members

        /// <summary>
        /// Translate the user interface into the appropriate language.
        /// </summary>
        /// <param name="resources"></param>
        /// <param name="culture"></param>
        public void Translate(
            ResourceManager resources,
            CultureInfo culture)
        {
            // Each text is replaced by the resource string for its key, so these keys must exist
            // in the resources passed in.
            this._btnCancel.Text = resources.GetString("dialog_Cancel");
            this._chkActualValues.Text = resources.GetString("GO_ToleranceActual");
            this._chkFailCounters.Text = resources.GetString("GO_FailCounters");
            this._chkMirrored.Text = resources.GetString("GO_Mirrored");
            this._chkProductionCounters.Text = resources.GetString("GO_ProductionCounters");
            this._grpCounterDisplay.Text = resources.GetString("GO_NumericalDisplay");
            this._grpGraphType.Text = resources.GetString("GO_ToleranceGraphType");
            this._grpImageSettings.Text = resources.GetString("GO_ImageSettings");
            this._grpLoggingOptions.Text = resources.GetString("GO_LoggingOptions");
            this._rdoTrendBar.Text = resources.GetString("GO_Bar");
            this._rdoTrendLine.Text = resources.GetString("GO_Line");
            this._rdoLogCycle.Text = resources.GetString("GO_LogCycle");
            this._rdoLogRegular.Text = resources.GetString("GO_LogRegular");
            this._rdoLogSplit.Text = resources.GetString("GO_LogSplit");
        }
        #endregion // ITranslatable Members
    }
}
