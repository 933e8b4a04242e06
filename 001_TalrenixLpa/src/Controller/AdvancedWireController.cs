/*
 * Edits a set's advanced wire-measurement settings: the variation filter, the seal and strip
 * variation limits, the seal width threshold, and whether seal/strip variation is automatic or
 * manual. RefreshData loads the set's measurement settings into the controls. ResetDefaults loads
 * defaults without writing anything. Apply queues two writes on the set and runs the queue only if
 * neither queuing step reported an error. The filter is stored as a count of 0.125 mm steps and
 * shown in millimetres, so reads multiply by 0.125 and Apply divides by it.
 */
using System;
using System.Windows.Forms;
using Talrenix.Communications;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Talrenix.Utilities;

namespace Talrenix.Lpa.Controller
{
  public class AdvancedWireController : Controller
  {
    private RadioButton _rdoAutoManual;
    private RadioButton _rdoAutoVariation;
    private NumericUpDown _numVF;
    private NumericUpDown _numSealVL;
    private NumericUpDown _numStripVL;
    private NumericUpDown _numSealWidthThreshold;
    private Label _lblVariationLimitSeal;
    private Label _lblVariationLimitStrip;
    private Label _lblVariationFilter;
    private Label _lblSealWidthThreshold;

    public AdvancedWireController(LpaSet set, Control parent)
      : base(set, parent, true)
    {
      // The filter box runs from 1 to 80 mm in 0.125 mm steps, which Apply turns into 8 to 640
      // filter steps.
      SetNumbericUpDown(_numVF, 0.125M, 1M, 80M, 3);
      SetNumbericUpDown(_numSealVL, 1M, 1M, LpaLimits.VariationLimitMax, 0);
      SetNumbericUpDown(_numStripVL, 1M, 1M, LpaLimits.VariationLimitMax, 0);
      SetNumbericUpDown(_numSealWidthThreshold, 1M, LpaLimits.SealWidthThresholdMin, LpaLimits.SealWidthThresholdMax, 0);
      // Both radio buttons share one handler, so flipping either one updates the strip limit's
      // visibility and the seal limit's label.
      _rdoAutoManual.CheckedChanged += OnAutoManualChanged;
      _rdoAutoVariation.CheckedChanged += OnAutoManualChanged;
      ResetMsgKey = "adv_MsgDefaults";
      Translate(LpaOps.RM, ResourceManager.CultureInfo);
    }

    public override bool HasPrivileges
    {
      get
      {
        return LpaModel.State.CurrentUser.Tolerances;
      }
    }

    protected override void Translate(ResourceManager resources)
    {
      _lblVariationLimitSeal.Text = _rdoAutoVariation.Checked ? resources.GetString("adv_SealVariationLimit") + " (%)" : resources.GetString("adv_VariationLimit") + " (%)";
      _lblVariationFilter.Text = resources.GetString("adv_VariationFilter");
      // With the Sollerio option the filter label carries no millimetre unit, as AddTolerances
      // also does for its items.
      if (!LpaOptions.Sollerio)
        _lblVariationFilter.Text += " (mm)";
      _lblVariationLimitStrip.Text = resources.GetString("adv_StripVariationLimit") + " (%)";
      _lblSealWidthThreshold.Text = resources.GetString("adv_SealOrientation") + " (%)";
      _rdoAutoManual.Text = resources.GetString("adv_Manual");
      _rdoAutoVariation.Text = resources.GetString("adv_SealStripVariation");
    }

    public override void RefreshData()
    {
      LpaSetMemory memoryPeek = _set.MemoryPeek;
      if (memoryPeek.Measurements == null)
        return;
      MeasurementsSettings settings = memoryPeek.Measurements.Settings;
      // Stored values above the limits are clamped before display, because assigning a
      // NumericUpDown a value beyond its Maximum throws.
      if (settings.VariationFilter > LpaLimits.VariationFilterMax)
        settings.VariationFilter = LpaLimits.VariationFilterMax;
      if (settings.SealVariationLimit > LpaLimits.VariationLimitMax)
        settings.SealVariationLimit = LpaLimits.VariationLimitMax;
      if (settings.StripVariationLimit > LpaLimits.VariationLimitMax)
        settings.StripVariationLimit = LpaLimits.VariationLimitMax;
      _numSealVL.Value = settings.SealVariationLimit;
      _numStripVL.Value = settings.StripVariationLimit;
      // The seal width threshold is clamped at both ends rather than replaced by a default.
      _numSealWidthThreshold.Value = Math.Max(LpaLimits.SealWidthThresholdMin, Math.Min(LpaLimits.SealWidthThresholdMax, settings.SealWidthThreshold));
      // Steps become millimetres here; a result outside 1 to 80 mm, such as 4 steps giving 0.5 mm,
      // shows as 1.250 mm instead.
      SetValue(_numVF, settings.VariationFilter * 0.125M, 1.250M);
      // Setting Checked fires OnAutoManualChanged, which brings the strip limit controls and the
      // seal label in line with the stored mode.
      _rdoAutoManual.Checked = !settings.OtherBits.SealStripVariation;
      _rdoAutoVariation.Checked = settings.OtherBits.SealStripVariation;
      bool isSealStrip = settings.AnalysisMode == AnalysisMode.SealStrip;
      // The manual/automatic choice only shows in SealStrip mode, and the seal limit is hidden in
      // Strip mode.
      _rdoAutoManual.Visible = isSealStrip;
      _rdoAutoVariation.Visible = isSealStrip;
      _numSealVL.Visible = settings.AnalysisMode != AnalysisMode.Strip;
      _lblVariationLimitSeal.Visible = settings.AnalysisMode != AnalysisMode.Strip;
    }

    public override void ResetDefaults()
    {
      // The default of 10 filter steps is 1.250 mm.
      _numVF.Value = LpaDefaults.Setup.Advanced.VariationFilter * 0.125M;
      _numSealVL.Value = LpaDefaults.Setup.Advanced.SealVariationLimit;
      _numStripVL.Value = LpaDefaults.Setup.Advanced.StripVariationLimit;
      _numSealWidthThreshold.Value = LpaDefaults.Setup.Advanced.SealWidthThreshold;
      // Checking this button also triggers OnAutoManualChanged; nothing reaches the device until
      // Apply.
      _rdoAutoVariation.Checked = true;
    }

    public override void Apply(bool spawnThread, bool quietly)
    {
      // The non-short-circuit ORs run both QueueWrite calls and merge their codes, so an error
      // from either leaves ec non-None. The filter converts back to steps here, for example 1.375
      // mm / 0.125 = 11.
      ErrorCode ec = ErrorCode.None | _set.QueueWrite(_rdoAutoVariation.Checked, (int) _numSealVL.Value, (int) _numStripVL.Value, (int) (_numVF.Value / 0.125M)) | _set.QueueWrite((int) _numSealWidthThreshold.Value);
      if (TriggerErrorOnApply(ec) != ErrorCode.None)
        return;
      // The queue runs only once both writes are queued without error.
      _set.ExecuteQueue(spawnThread);
    }

    private void OnAutoManualChanged(object sender, EventArgs e)
    {
      _numStripVL.Visible = _rdoAutoVariation.Checked;
      _lblVariationLimitStrip.Visible = _rdoAutoVariation.Checked;
      // This uses the same label choice as Translate, so the seal limit label matches the mode as
      // soon as the mode changes.
      _lblVariationLimitSeal.Text = _rdoAutoVariation.Checked ? LpaOps.RM.GetString("adv_SealVariationLimit") + " (%)" : LpaOps.RM.GetString("adv_VariationLimit") + " (%)";
    }
  }
}
