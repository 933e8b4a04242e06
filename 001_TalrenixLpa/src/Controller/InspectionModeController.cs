/*
 * Lets the user pick one of four inspection modes with radio buttons and turns that choice into
 * the analysis mode stored in the set's measurement settings. RefreshData checks the button that
 * matches the stored mode, and CopySettingsInto maps the checked button back to a mode and clears
 * settings the mode cannot use. ApplyWorker then queues the mode and the tolerances and executes
 * the queue. This page has no tolerance boxes, so the base class never allocates its
 * change-tracking arrays for it.
 */
using System;
using System.Windows.Forms;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Talrenix.Utilities;

namespace Talrenix.Lpa.Controller
{
    public class InspectionModeController : ToleranceController
    {
        private RadioButton _rdoSealStrip;
        private RadioButton _rdoSeal;
        private RadioButton _rdoStrip;
        private RadioButton _rdoSlug;

        public InspectionModeController(LpaSet set, Control parent)
            : base(set, parent)
        {
            ResetMsgKey = "IR_MsgDefaults";
            Translate(LpaOps.RM, ResourceManager.CultureInfo);
        }

        public override bool HasPrivileges
        {
            // Editing the mode needs the same Tolerances right as the strip tolerance page.
            get { return LpaModel.State.CurrentUser.Tolerances; }
        }

        protected override void OnDefaults(object sender, EventArgs e)
        {
            // Button2 makes No the default, so pressing Enter declines the reset. Only an explicit
            // Yes restores the SealStrip default.
            if (MessageBox.Show(LpaOps.RM.GetString("IR_MsgDefaults"), "WireScan.NET", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)
                == DialogResult.Yes)
            {
                ResetDefaults();
            }
        }

        public override void RefreshData()
        {
            // If no measurements have been read yet, the buttons keep their current state, and
            // only the Sollerio adjustment below still runs.
            if (_set.MemoryPeek.Measurements != null)
            {
                MeasurementsSettings ms = _set.MemoryPeek.Measurements.Settings;
                switch (ms.AnalysisMode)
                {
                    case AnalysisMode.SealStrip:
                        _rdoSealStrip.Checked = true;
                        break;
                    case AnalysisMode.Seal:
                        _rdoSeal.Checked = true;
                        break;
                    case AnalysisMode.StripSlug:
                        _rdoSlug.Checked = true;
                        break;
                    // The Strip mode and any mode not listed above both select the Strip button.
                    default:
                        _rdoStrip.Checked = true;
                        break;
                }
            }
            // Sollerio hides the Strip choice. If Strip was selected, the selection moves to
            // SealStrip so the checked button stays visible.
            if (LpaOptions.Sollerio)
            {
                _rdoStrip.Visible = false;
                if (_rdoStrip.Checked)
                {
                    _rdoSealStrip.Checked = true;
                }
            }
        }

        public override void ResetDefaults()
        {
            // Only the mode choice is reset, and its default is SealStrip.
            this._rdoSealStrip.Checked = true;
        }

        protected override void CopySettingsInto(MeasurementsSettings ms)
        {
            // The final else stands for the Seal button, so the mode becomes Seal whenever none of
            // the other three buttons is checked.
            if (this._rdoSealStrip.Checked)
            {
                ms.AnalysisMode = AnalysisMode.SealStrip;
            }
            else if (this._rdoStrip.Checked)
            {
                // Strip here and Seal below both switch off the three seal auto-learn bits.
                // SealStrip and StripSlug leave those bits as they were.
                ms.OtherBits.AutoLearnEnsureNoSeal = false;
                ms.OtherBits.AutoLearnSealPosition = false;
                ms.OtherBits.AutoLearnSealWidth = false;
                ms.AnalysisMode = AnalysisMode.Strip;
            }
            else if (this._rdoSlug.Checked)
            {
                ms.AnalysisMode = AnalysisMode.StripSlug;
            }
            else
            {
                ms.OtherBits.AutoLearnEnsureNoSeal = false;
                ms.OtherBits.AutoLearnSealPosition = false;
                ms.OtherBits.AutoLearnSealWidth = false;
                ms.AnalysisMode = AnalysisMode.Seal;
            }

            // This runs last so the enabled bits are checked against the mode that was just
            // chosen.
            ErrorCheck(ms.EnabledBits, ms.AnalysisMode);
        }

        /// <summary>
        /// Clears enabled bits that conflict with the mode. Seal turns off EnsureNoSeal,
        /// StripLength, WirePosition, WireSplay and WireWidth. Strip turns off EnsureNoSeal,
        /// SealPosition, SealWidth and WirePosition. SealStrip, StripSlug and any other mode return
        /// without changes.
        /// </summary>
        public static void ErrorCheck(EnabledBits eb, AnalysisMode mode)
        {
            switch (mode)
            {
                default:
                    return;
                case AnalysisMode.Seal:
                    eb.EnsureNoSeal = false;
                    eb.StripLength = false;
                    eb.WirePosition = false;
                    eb.WireSplay = false;
                    eb.WireWidth = false;
                    break;
                case AnalysisMode.Strip:
                    eb.EnsureNoSeal = false;
                    eb.SealPosition = false;
                    eb.SealWidth = false;
                    eb.WirePosition = false;
                    break;
            }
        }

        protected override void ApplyWorker(bool spawnThread, bool quietly)
        {
            // Unlike the base worker, this one queues the analysis mode as well as the tolerances.
            // The settings returned by Duplicate() are edited and then written.
            MeasurementsSettings ms = _set.MemoryPeek.Measurements.Settings.Duplicate();
            this.CopySettingsInto(ms);
            ErrorCode code = ErrorCode.None;
            // The error codes from both queued writes are OR-ed together, so a failure in either
            // one keeps ExecuteQueue from running.
            code |= _set.QueueWrite(ms.AnalysisMode);
            code |= _set.QueueWrite((ITolerances)ms);
            if (TriggerErrorOnApply(code) == ErrorCode.None)
            {
                // No snapshot is saved afterwards, because this page has no boxes or checkboxes to
                // track.
                _set.ExecuteQueue(spawnThread);
            }
        }

        protected override void Translate(ResourceManager resources)
        {
            this._rdoSeal.Text = resources.GetString("IR_SealOnly");
            this._rdoSealStrip.Text = resources.GetString("IR_SealStrip");
            this._rdoStrip.Text = resources.GetString("IR_OverLength");
            this._rdoSlug.Text = resources.GetString("IR_PartialStrip");
        }

        protected override void SetBoxesAndCombos(out NumericUpDown[] boxesMinus, out NumericUpDown[] boxesPlus, out CheckBox[] checkboxes)
        {
            // Returning nulls makes the base constructor skip allocating its snapshot arrays.
            boxesMinus = null;
            boxesPlus = null;
            checkboxes = null;
        }
    }
}
