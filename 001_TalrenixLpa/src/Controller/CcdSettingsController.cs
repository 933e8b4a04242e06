/*
 * Edits the device's CCD threshold. RefreshData shows the threshold from global settings, and
 * ResetDefaults puts the default value in the box. Apply queues the value on the model and writes
 * global settings only if queuing raised no error.
 */
using System;
using System.Windows.Forms;
using Talrenix.Communications;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Talrenix.Utilities;

namespace Talrenix.Lpa.Controller
{
  public class CcdSettingsController : Controller
  {
    private Label _lblThreshold;
    private NumericUpDown _numCcd;
    private Button _btnAutoStepCcd;

    public CcdSettingsController(LpaModel model, Control parent)
      : base(model, parent)
    {
      SetNumbericUpDown(_numCcd, 1M, LpaLimits.ThresholdMin, LpaLimits.ThresholdMax, 0);
      // The auto-step button follows the user's CCD privilege as it stands when the controller is
      // built.
      _btnAutoStepCcd.Enabled = HasPrivileges;
      ResetMsgKey = "CCD_MsgDefaults";
      Translate(LpaOps.RM, ResourceManager.CultureInfo);
    }

    public override bool HasPrivileges
    {
      get
      {
        return LpaModel.State.CurrentUser.CcdSettings;
      }
    }

    protected override void Translate(ResourceManager resources)
    {
      _lblThreshold.Text = resources.GetString("CCD_CCDThreshold");
      _btnAutoStepCcd.Text = resources.GetString("CCD_AutoStepCCD");
    }

    public override void RefreshData()
    {
      LpaMemory memoryPeek = _model.MemoryPeek;
      if (memoryPeek.GlobalSettings == null)
        return;
      GlobalSettings settings = memoryPeek.GlobalSettings.Settings;
      _numCcd.Value = settings.CcdThreshold;
    }

    public override void ResetDefaults()
    {
      _numCcd.Value = LpaDefaults.Ccd.CcdThreshold;
    }

    public override void Apply(bool spawnThread, bool quietly)
    {
      if (TriggerErrorOnApply(_model.QueueWrite((int) _numCcd.Value)) != ErrorCode.None)
        return;
      _model.WriteGlobalSettings(spawnThread);
    }

    protected override void OnDefaults(object sender, EventArgs e)
    {
      // Unlike the base handler, this restores defaults only after the user answers Yes; the
      // device is written only on a later Apply.
      if (MessageBox.Show(LpaOps.RM.GetString("CCD_MsgDefaults"), "WireScan.NET", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
        return;
      ResetDefaults();
    }
  }
}
