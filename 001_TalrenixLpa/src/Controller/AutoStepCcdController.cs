/*
 * Runs a timed CCD threshold calibration. The user covers the CCD and a countdown ends with a
 * Covered write; the user then uncovers it and a second countdown ends with an Uncovered write.
 * Each write goes out with CcdMode.SetAutomatically through the model's global settings. A
 * one-second timer drives the countdown, and the state field _s and the tick counter are shared
 * between the button handlers and OnTimerTick. In manual mode each step waits for its button,
 * while in automatic mode the tick handler moves straight from cover to uncover. Retrieve copies
 * the device's resulting threshold into CcdValue, and Cancel restores the threshold read when the
 * dialog opened.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Talrenix.Utilities;

namespace Talrenix.Lpa.Controller
{
  public class AutoStepCcdController : Controller
  {
    private Label _imgCover;
    private Label _lblCoverCcd;
    private Label _lblUncoverCcd;
    private Label _imgUncover;
    private Label _lblWaitSeconds;
    private Label _lblCoverNumber;
    private Label _lblUncoverNumber;
    private Button _btnCancel;
    private Button _btnRetrieve;
    private Button _btnCover;
    private Button _btnUncover;
    private Button _btnAuto;
    private NumericUpDown _numSeconds;
    private RadioButton _rdoManual;
    private RadioButton _rdoAutomatic;
    /// <summary>
    /// Tells OnTimerTick which countdown label to update and which parameter to write when the
    /// countdown ends.
    /// </summary>
    private AutoStepCcdController.State _s;
    private int _ccdvalue;
    /// <summary>
    /// Threshold the device had when the dialog opened, or the default if global settings were not
    /// loaded; Cancel compares against it.
    /// </summary>
    private int _oldvalue;
    /// <summary>
    /// Ticks elapsed in the current countdown; it is set to -1 to give the automatic uncover step
    /// one extra tick.
    /// </summary>
    private int _counter;
    private Timer _timer;
    private Image _imageTick;
    private Image _imageCross;

    public int CcdValue
    {
      get
      {
        return _ccdvalue;
      }
    }

    public AutoStepCcdController(LpaModel model, Control parent, Image imgTick, Image imgCross)
      : base(model, parent)
    {
      ReflectionCache.SetFields(this, parent);
      _imageCross = imgCross;
      _imageTick = imgTick;
      _timer = new Timer()
      {
        Interval = 1000
      };
      _timer.Tick += OnTimerTick;
      _model = model;
      _oldvalue = _model.MemoryPeek.GlobalSettings == null ? LpaDefaults.Ccd.CcdThreshold : _model.MemoryPeek.GlobalSettings.Settings.CcdThreshold;
      _btnCover.Click += OnCoverCcd;
      _btnUncover.Click += OnUncoverCcd;
      _btnRetrieve.Click += OnRetrieve;
      _btnCancel.Click += OnCancel;
      _btnAuto.Click += OnAutoStep;
      _rdoAutomatic.CheckedChanged += OnAutoCheckChanged;
      // Stops the timer and clears the on-top flag when the parent goes away, undoing the flag set
      // just below.
      parent.Disposed += (sender, e) =>
      {
        _timer.Enabled = false;
        Flags.AutoCcdDialogOnTop = false;
      };
      Flags.AutoCcdDialogOnTop = true;
      Translate(LpaOps.RM, ResourceManager.CultureInfo);
    }

    private static void Update(Label label, Image image)
    {
      // A null image leaves the label's current image in place.
      if (image == null)
        return;
      label.Image = image;
    }

    private void SetLock(bool value)
    {
      _numSeconds.Enabled = value;
      // While locked, only the mode button that is already checked stays enabled, so the mode
      // cannot change mid-countdown.
      _rdoAutomatic.Enabled = value || _rdoAutomatic.Checked;
      _rdoManual.Enabled = value || _rdoManual.Checked;
      // Uncover is offered only when the uncover step is pending, and Cover only when idle in
      // manual mode.
      _btnUncover.Enabled = value && _s == AutoStepCcdController.State.Uncover;
      _btnCover.Enabled = value && _s == AutoStepCcdController.State.None && _rdoManual.Checked;
    }

    private void OnTimerTick(object sender, EventArgs e)
    {
      int seconds = (int) _numSeconds.Value;
      ++_counter;
      // With 5 seconds, ticks 1 to 5 show 4, 3, 2, 1 and 0, beep at 2 and 1, and the write happens
      // on tick 5.
      int secondsLeft = seconds - _counter;
      if (secondsLeft < 0)
        secondsLeft = 0;
      if (secondsLeft < 3 && secondsLeft != 0)
        System.Media.SystemSounds.Beep.Play();
      switch (_s)
      {
        case AutoStepCcdController.State.Cover:
          _lblCoverNumber.Text = secondsLeft.ToString();
          break;
        case AutoStepCcdController.State.Uncover:
          _lblUncoverNumber.Text = secondsLeft.ToString();
          break;
      }
      if (_counter < seconds)
        return;
      switch (_s)
      {
        case AutoStepCcdController.State.Cover:
          _model.QueueWrite((int)CcdParameter.Covered);
          _model.QueueWrite(CcdMode.SetAutomatically);
          _timer.Enabled = false;
          // If the write fails, Reset returns to None and unlocks the dialog, so the cover step
          // can be tried again.
          if (LpaOps.AnalyzeErrorCode(_model.WriteGlobalSettings(false)) == ErrorCode.None)
          {
            System.Media.SystemSounds.Asterisk.Play();
            Update(_imgCover, _imageTick);
            _btnCover.Enabled = false;
            _btnUncover.Enabled = !_rdoAutomatic.Checked;
          }
          else
          {
            Reset();
            break;
          }
          _timer.Enabled = true;
          // In automatic mode the timer carries on into the uncover step. Starting from -1, the
          // first tick shows the full seconds again, and the write comes after seconds + 1 ticks,
          // for example six ticks for 5 seconds.
          if (_rdoAutomatic.Checked)
          {
            _s = AutoStepCcdController.State.Uncover;
            _counter = -1;
            break;
          }
          else
            break;
        case AutoStepCcdController.State.Uncover:
          _model.QueueWrite((int)CcdParameter.Uncovered);
          _model.QueueWrite(CcdMode.SetAutomatically);
          _timer.Enabled = false;
          if (LpaOps.AnalyzeErrorCode(_model.WriteGlobalSettings(false)) == ErrorCode.None)
          {
            System.Media.SystemSounds.Asterisk.Play();
            Update(_imgUncover, _imageTick);
            _btnRetrieve.Enabled = true;
            // Retrieve is enabled whenever the uncover write succeeds; the auto-step button is
            // re-enabled only in automatic mode.
            _btnAuto.Enabled = _rdoAutomatic.Checked;
          }
          _timer.Enabled = true;
          Reset();
          break;
      }
      // Manual mode stops the timer here, because the next step waits for its button.
      if (_rdoAutomatic.Checked)
        return;
      _timer.Enabled = false;
    }

    private void Reset()
    {
      _s = AutoStepCcdController.State.None;
      _timer.Enabled = false;
      SetLock(true);
    }

    private void OnRetrieve(object sender, EventArgs e)
    {
      // Reads the threshold held in the model's memory; CcdValue stays 0 until this runs.
      _ccdvalue = _model.MemoryPeek.GlobalSettings.Settings.CcdThreshold;
    }

    private void OnCoverCcd(object sender, EventArgs e)
    {
      Update(_imgCover, _imageCross);
      Update(_imgUncover, _imageCross);
      _btnRetrieve.Enabled = false;
      _btnAuto.Enabled = false;
      _s = AutoStepCcdController.State.Cover;
      // With zero seconds the tick handler runs once directly. The counter is never below -1
      // before its increment, so the write happens on that same call.
      if (_numSeconds.Value == 0)
      {
        OnTimerTick(null, null);
      }
      else
      {
        _lblCoverNumber.Text = _numSeconds.Value.ToString();
        _counter = 0;
        SetLock(false);
        _timer.Enabled = true;
      }
    }

    private void OnUncoverCcd(object sender, EventArgs e)
    {
      _s = AutoStepCcdController.State.Uncover;
      if (_numSeconds.Value == 0)
      {
        OnTimerTick(null, null);
      }
      else
      {
        _lblUncoverNumber.Text = _numSeconds.Value.ToString();
        _counter = 0;
        SetLock(false);
        _timer.Enabled = true;
      }
    }

    private void OnCancel(object sender, EventArgs e)
    {
      _timer.Enabled = false;
      _s = AutoStepCcdController.State.None;
      int currentThreshold = _oldvalue;
      if (_model.MemoryPeek.GlobalSettings != null)
        currentThreshold = _model.MemoryPeek.GlobalSettings.Settings.CcdThreshold;
      if (currentThreshold != _oldvalue)
      {
        _model.QueueWrite(_oldvalue);
      }
      else
      {
        _model.QueueWrite((int)CcdParameter.None);
        _model.QueueWrite(CcdMode.SetAutomatically);
      }
      _model.WriteGlobalSettings(true);
    }

    private void OnAutoCheckChanged(object sender, EventArgs e)
    {
      _btnUncover.Enabled = false;
      _btnAuto.Enabled = _rdoAutomatic.Checked;
      _btnCover.Enabled = !_rdoAutomatic.Checked;
    }

    private void OnAutoStep(object sender, EventArgs e)
    {
      // Automatic runs need at least 3 seconds per step; a shorter wait only shows a warning.
      if (_numSeconds.Value >= 3)
        OnCoverCcd(null, null);
      else
        MessageBox.Show(LpaOps.RM.GetString("msg_CcdAutoStepTooBig"), "WireScan.NET", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
    }

    protected override void Translate(ResourceManager resources)
    {
      _btnCancel.Text = resources.GetString("CCD_AS_Cancel");
      _btnRetrieve.Text = resources.GetString("CCD_AS_RetrieveCCD");
      _lblCoverCcd.Text = resources.GetString("CCD_AS_CoverCCD");
      _lblUncoverCcd.Text = resources.GetString("CCD_AS_UncoverCCD");
      _lblWaitSeconds.Text = resources.GetString("CCD_AS_SecondsToWait");
      _rdoManual.Text = resources.GetString("CCD_AS_Manual");
      _rdoAutomatic.Text = resources.GetString("CCD_AS_Automatic");
    }

    /// <summary>
    /// This dialog writes from the timer handler and from Cancel, so the shared refresh, defaults
    /// and apply hooks do nothing here.
    /// </summary>
    public override void RefreshData()
    {
    }

    public override void ResetDefaults()
    {
    }

    public override void Apply(bool spawnThread, bool quietly)
    {
    }

    public override bool HasPrivileges
    {
      get
      {
        return _model.State.CurrentUser.CcdSettings;
      }
    }

    private enum State
    {
      None,
      Cover,
      Uncover,
    }
  }
}
