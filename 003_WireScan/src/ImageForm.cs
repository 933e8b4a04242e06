/*
 * Drives the window for one LpaModel device: one tab per inspection image, plus a dual-view tab
 * when the model runs double inspection. Model events such as connection state, status polls,
 * system messages and raw traffic can arrive on other threads, so their handlers repost themselves
 * to the UI thread before touching controls. Toolbar commands for learn, setup dialogs, profiles,
 * popups and connection choice check the current user's rights, then read from the device on the
 * thread pool and show dialogs through Program.Container. Logging runs by hand (new, append, stop)
 * or by shift, where a 10-second timer builds a dated .lpadb path and raises the private
 * StartNewLogFile event. The disable toggle clears every enabled tolerance bit, and enabling again
 * quietly reloads the stored profile. Window size, toolbar dock and selected tab are written to
 * _model.Registry on close and read back in LoadSettings.
 */
using Talrenix.Communications;
using Talrenix.Imaging;
using Talrenix.Lpa.Controller;
using Talrenix.Lpa.Controls;
using Talrenix.Lpa.Imaging;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Talrenix.PcControls;
using Talrenix.Utilities;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using WireScan.Forms;
using WireScan.Properties;
using WireScan.Settings;

namespace WireScan
{
	public class ImageForm : Form, ITranslatable
	{
		#region Event receipts.

		/// <summary>
		/// Reposts itself with BeginInvoke when raised off the UI thread. Only
		/// SystemMessageResponse objects of type Error are acted on, and other message numbers are
		/// ignored. LearnFailed asks the user whether to retry and, on Yes, queues a learn for just
		/// the set named by the response; LearnFailedCcd only shows its message.
		/// </summary>
		void OnSystemMessageReceived(object sender, ResponseParsedEventArgs e)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new EventHandler<ResponseParsedEventArgs>(OnSystemMessageReceived), new object[] { sender, e });
			}
			else
			{
				SystemMessageResponse r = e.Response as SystemMessageResponse;
				if (r != null && r.Type == MessageType.Error)
				{
					// IndexNumber is used directly as an index into _model.Sets, so a retried
					// learn touches only that one set.
					int setIndex = r.IndexNumber;
					switch (r.MessageNumber)
					{
						case MessageNumber.LearnFailed:
							if (Messages.FailedToLearn() == DialogResult.Yes)
							{
								QueueThread(Comm.Learn, new LpaSet[] { _model.Sets[setIndex] });
							}
							break;
						
						case MessageNumber.LearnFailedCcd:
							Messages.FailedToLearnCcd();
							break;
					}
				}
			}
		}

		#endregion

		/// <summary>
		/// Order matters here. The first image tab must exist before OnDoubleInspectionChanged and
		/// OnTabControlChanged run, because both read TabPages[0].Controls[0]. InitAnonDelegates
		/// must hook Shown before the form is shown, since that hook performs the auto-connect.
		/// Registry values are copied into the public interface properties once, near the end, and
		/// the stored disabled state is applied last.
		/// </summary>
		public ImageForm(LpaModel model)
		{
			InitializeComponent();
            Talrenix.Lpa.Interface.Server.ProfileReceived += OnServerProfileReceived;
            RaiseEvent_StartNewLogFile += new StartNewLogFile(ImageForm_RaiseEvent_StartNewLogFile);
            RaiseEvent_CreateProfileAlert += new CreateProfileAlert(ImageForm_RaiseEvent_CreateProfileAlert);
            _tsComm.DropDownOpening += _tsComm_DropDownOpening;

            // Flips Program.Settings.DualViewTopDown and swaps the button icon to match.
            _tsDualView.Click += ((c, e) =>
            {
                int tCount = _tabControl.TabCount;
                var tCtrl = _tabControl.TabPages[tCount - 1].Controls[0];

                Program.Settings.DualViewTopDown = !Program.Settings.DualViewTopDown;
                if (Program.Settings.DualViewTopDown)
                {
                    _tsDualView.Image = Resources.application_tile_vertical;
                }
                else
                {
                    _tsDualView.Image = Resources.application_tile_horizontal;
                }

                // Runs the tab handler again so the selected tab's controls are placed again after
                // the orientation setting changes; on the dual-view tab this calls
                // MultiView.SetControls once more.
                OnTabControlChanged(null, null);

            });



            _model = model;
			_model.StatusPoll += OnModelStatusPoll;
			_model.ConnectionStateChanged += OnModelConnectionStateChanged;
			_model.ConnectionArgsChanged += OnModelConnectionArgsChanged;
            _model.ProcessErrorOccurred += OnProcessError;
			_model.DoubleInspectionChanged += OnDoubleInspectionChanged;

			_model.SystemMessageReceived += OnSystemMessageReceived;
			_model.State.LogStateChanged += OnLogStateChanged;
            _model.State.RaiseEvent_PathMissing += State_RaiseEvent_PathMissing;
			// Image tab 1 is always created here. OnDoubleInspectionChanged keeps tab 0 and
			// rebuilds only the tabs from index 1 on.
			TabPage tabPage = new TabPage(Program.RM.GetString("image_").ToUpper() + " " + (1));
			tabPage.Parent = _tabControl;
			LpaControl ctrlLpa = GenerateLpaControl(1);
			ctrlLpa.Parent = tabPage;

			// The model is registered with the interface server only when an interface port is
			// configured. OnFormClosing calls Server.Remove in every case.
			if (!string.IsNullOrEmpty(Program.Settings.InterfacePort))
			{
				Talrenix.Lpa.Interface.Server.Add(_model);
			}

			// Both delegates are built once and reused by OnRawDataReceived and OnRawDataSent, so
			// each packet posts the same cached delegate instead of allocating a new one.
			_rawDataReceivedWorker = new MethodInvoker(OnRawDataReceivedInvoked);
			_rawDataSentWorker = new MethodInvoker(OnRawDataSentInvoked);

			// Both traffic indicators start white. Each timer's Tick sets its bullet back to
			// white, so a red or green bullet stays lit for BlinkInterval (250 ms) after the last
			// packet.
			_tsReceive.Image = _bulletWhite;
			_tsTransmit.Image = _bulletWhite;
			_timerReceive.Interval = BlinkInterval;
			_timerReceive.Tick += ((c, e) => _tsReceive.Image = _bulletWhite);
			_timerTransmit.Interval = BlinkInterval;
			_timerTransmit.Tick += ((c, e) => _tsTransmit.Image = _bulletWhite);
			InitAnonDelegates();
			// Called with null arguments to build the second image tab and the dual-view tab when
			// the model is already in double inspection, and to arrange the Learn, Clear and View
			// menus to match.
			OnDoubleInspectionChanged(null, null);
			OnTabControlChanged(null, null);
			OnLogStateChanged(null, null);

			CurrentUser = Program.CurrentUser;

			LoadSettings();
			Translate(Program.RM, ResourceManager.CultureInfo);


			// When LpaOptions.Pawo is set, the Learn button is turned off for the life of the
			// form.
			if (LpaOptions.Pawo)
			{
				_tsLearn.Enabled = false;
			}

            //these are properties created for interface tool
            LogFilePath = model.Registry.LogPath;
            MachineName = model.Registry.MachineName;
            MachineSideID = model.Registry.MachineSideID;
            DefaultPath = model.Registry.DefaultPath;
            AutoLogEnabled = model.Registry.AutoLogEnabled;
            LogStartDate = model.Registry.LogStartDate;
            LogEndDate = model.Registry.LogEndDate;
            ShiftStartTime = Program.Settings.ShiftStartTime;
            ShiftEndTime = Program.Settings.ShiftEndTime;

            // Derives the label from the stored path. For example, "D:\profiles\lineA.lpaprof"
            // gives the index of the last backslash, Remove drops everything up to it, leaving
            // "lineA.lpaprof", and Replace strips the extension, giving "lineA". With no backslash
            // in the stored name, profileName stays empty and no status is set.
            string profileName = "";
            if (!String.IsNullOrEmpty(model.Registry.ProfileFileName))
            {
                var posFile = model.Registry.ProfileFileName.LastIndexOf("\\");
                if (posFile != -1)
                {
                    profileName = model.Registry.ProfileFileName.Remove(0, posFile + 1);
                }
                profileName = profileName.Replace(".lpaprof", "");
                if (!String.IsNullOrEmpty(profileName))
                {
                    SetProfileStatus(profileName);
                }
            }



            // The disable/enable button is shown only when this Program flag is on. The same flag
            // gates the path-missing prompt, profile alerts and auto-logging.
            _tsDisableLPA.Visible = Program._enableUpg45292_H;

            // Restores the disabled state saved in the registry. If DisableLPA reports failure
            // with a profile stored, the stored flag is flipped back to match what was applied.
            if (Program._enableUpg45292_H)
            {
                var isDisabled = _model.Registry.Disabled;

                var disableOK = DisableLPA(isDisabled); //enable or disable LPA based on previous setting. 
                if (!disableOK && !String.IsNullOrEmpty(_model.Registry.ProfileFileName))
                {
                    _model.Registry.Disabled = !_model.Registry.Disabled; //toggle because of error
                }

                // The auto-log timer is created only under the flag, so EnableAutoLogTimer checks
                // for null. Removing the handler before adding it keeps exactly one Tick
                // subscription. The timer starts only when auto-logging is on and a log path is
                // stored.
                _timerAutoLog = new System.Windows.Forms.Timer();
                _timerAutoLog.Tick -= _timerAutoLog_Tick;
                _timerAutoLog.Tick += _timerAutoLog_Tick;
                _timerAutoLog.Interval = AutoLogCheckDate;
                if (AutoLogEnabled && !String.IsNullOrEmpty(LogFilePath))
                {
                    _timerAutoLog.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Asks PortPoller to rescan the ports each time the connection drop-down opens.
        /// </summary>
        private void _tsComm_DropDownOpening(object sender, EventArgs e)
        {
            Talrenix.Communications.PortPoller.CheckForChanges();
        }

        /// <summary>
        /// Runs when the model's state reports a missing log path. The status label switches to the
        /// red path error at once. The posted block then shows a desktop-level warning over and
        /// over. The loop ends only when a login succeeds for a user with LogCreate or LogConfig
        /// rights, and only then is _model.State.PathMissingAck set. A cancelled login or an
        /// unauthorized user brings the warning back.
        /// </summary>
        private void State_RaiseEvent_PathMissing(string filePath)
        {

            if (!Program._enableUpg45292_H)
            {
                return;
            }

            UpdateLogStatus(false, filePath);
            this.BeginInvoke(new MethodInvoker(() => {

                StringBuilder message = new StringBuilder();
                message.Append(Program.RM.GetString("msg_PathMissingError1"));
                message.Append(Environment.NewLine);
                message.Append(Program.RM.GetString("msg_PathMissingError2"));
                message.Append(filePath);
                message.Append(Program.RM.GetString("msg_PathMissingError3"));

                DialogResult dr = DialogResult.Cancel;
                while (dr == DialogResult.Cancel)
                {
                    dr = MessageBox.Show(message.ToString(), "Log File Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                    if (dr == DialogResult.OK)
                    {
                        // Brings the parent window to the foreground before the modal login opens
                        // over it.
                        Program.SetForegroundWindow(this.ParentForm.Handle);
                        if (Program.Login.ShowDialog(this) == DialogResult.OK)
                        {
                            if (!Program.CurrentUser.LogCreate && !Program.CurrentUser.LogConfig)
                            {
                                Messages.Unauthorized();
                                dr = DialogResult.Cancel;  //rerun the messagebox. Can bail out this way too.
                            }
                            else
                            {
                                //user is authorized so let original thread know about it. PathMissingAck is used in layers to address this.
                                _model.State.PathMissingAck = true;
                            }
                        }
                        else
                        {
                            dr = DialogResult.Cancel; //if user cancels logon return to messagebox. This way we run down to elevated rights
                        }
                    }
                }
            }));

        }

        /// <summary>
        /// Builds the EmailData handed to Program.SendEmailProfileAlert. The profile name is the
        /// literal "DISABLED" when disabled, otherwise set 0's ProfileName, and the production
        /// figures come from set 0's counters only. Scrap is fail divided by total. With 950 passes
        /// and 50 fails it is 50 / 1000 = 0.05, shown as "5.00%"; with no parts counted it stays 0
        /// and shows "0.00%".
        /// </summary>
        private void ImageForm_RaiseEvent_CreateProfileAlert(bool disabled, string userName)
        {
            if (!Program._enableUpg45292_H)
            {
                return;
            }

            EmailData mailData = new EmailData();
            mailData.User = userName;
            mailData.MachineName = MachineName;
            mailData.MachineSideID = MachineSideID;
            if (disabled)
            {
                mailData.ProfileName = "DISABLED";   //Don't check local ResourceManger. Not translated
            }
            else
            {
                mailData.ProfileName = _model.Sets[0].ProfileName;
            }
            // TimeStamp is the time of day with fractional seconds. DateStamp is the date at
            // midnight, formatted with the current culture's default DateTime pattern.
            mailData.TimeStamp = DateTime.Now.TimeOfDay.ToString();
            mailData.DateStamp = DateTime.Now.Date.ToString();

            double prodScrap = 0.0;
            int prodTotalPass = _model.Sets[0].Counters.TotalPass;
            int prodTotalFail = _model.Sets[0].Counters.TotalFail;
            int prodTotal = prodTotalPass + prodTotalFail;
            if (prodTotal > 0)
            {
                prodScrap = Convert.ToDouble(prodTotalFail) / prodTotal;
            }

            mailData.ProdTotal = prodTotal.ToString();
            mailData.ProdPass = prodTotalPass.ToString();
            mailData.ProdFail = prodTotalFail.ToString();
            mailData.ProdScrap = string.Format("{0:0.00%}", prodScrap);

            Program.SendEmailProfileAlert(mailData);
        }

        /// <summary>
        /// Acts only while no log is running. If the directory exists, a path that differs from the
        /// stored LogPath is saved and started as a new log, while the same path is appended to.
        /// The status label is updated in both outcomes and shows the path error when the directory
        /// is missing.
        /// </summary>
        private void ImageForm_RaiseEvent_StartNewLogFile(string autoLogPath)
        {
            if (!_model.State.Logging)
            {
                bool isPathValid = IsDirectoryPathValid(autoLogPath);
                if (isPathValid)
                {
                    if (_model.Registry.LogPath != autoLogPath)
                    {
                        _model.Registry.LogPath = autoLogPath;
                        SetToLogging(autoLogPath);
                    }
                    else
                    {
                        if (!String.IsNullOrEmpty(autoLogPath))
                        {
                            AppendLog(autoLogPath);
                        }
                    }
                }
                UpdateLogStatus(isPathValid, autoLogPath);
            }
        }

        /// <summary>
        /// Tests only the directory part of the path. _isPathLostAlert latches, so State.PathError
        /// fires once per loss. For example, if the log folder becomes unreachable, the first call
        /// raises PathError and later calls stay quiet; once the folder exists again the latch
        /// clears, and the next loss alerts again.
        /// </summary>
        public bool IsDirectoryPathValid(string path)
        {
            bool pathValid = System.IO.Directory.Exists(Path.GetDirectoryName(path));
            if (!pathValid && !_isPathLostAlert)
            {
                _isPathLostAlert = true;
                _model.State.PathError(path);
            }
            else if (pathValid)
            {
                _isPathLostAlert = false;
            }
            return pathValid;
        }

        private void UpdateLogStatus(bool isPathValid, string path)
        {
            this.BeginInvoke(new MethodInvoker(() =>
            {
                if (isPathValid)
                {
                    _tsLogStatus.Text = Program.RM.GetString("status_Logging") + ": " + LpaOps.GetFilename(path);
                    _tsLogStatus.ForeColor = SystemColors.ControlText;
                    _tsLogStatus.ToolTipText = path;
                }
                else
                {
                    _tsLogStatus.Text = Program.RM.GetString("status_PathError");
                    _tsLogStatus.ForeColor = Color.Red;
                    _tsLogStatus.ToolTipText = Program.RM.GetString("status_PathErrTip");
                }

            }));
        }

        /// <summary>
        /// Does nothing when _timerAutoLog was never created, which happens when the constructor's
        /// flag is off.
        /// </summary>
        public void EnableAutoLogTimer(bool fEnable)
        {
            if (_timerAutoLog != null)
            {
                _timerAutoLog.Enabled = fEnable;
            }
        }

        #region mod. UPG-45292  

        /// <summary>
        /// Fires every AutoLogCheckDate milliseconds (10 s) while auto-logging is on.
        /// </summary>
        private void _timerAutoLog_Tick(object sender, EventArgs e)
        {
            StartNewAutoLogFile();
        }

        /// <summary>
        /// When IsShiftOver reports the shift has ended, a running log is stopped, and OnLogStop
        /// clears the stored start and end dates. Inside the shift, a new file is requested when no
        /// end date is stored or no log is running. A running log whose end date was cleared is
        /// stopped first so the new file can start. The computed path has the form
        /// DefaultPath\MachineName_MachineSideID_yyyyMMdd.lpadb, and the handler for
        /// StartNewLogFile decides between append and new.
        /// </summary>
        private void StartNewAutoLogFile()
        {
            DateTime startShiftDate;
            if (IsShiftOver(out startShiftDate))
            {
                if (_model.State.Logging)
                {
                    OnLogStop(true, null);
                }
            }
            else
            {
                // LogEndDate is MinValue after OnLogStop or after the auto-log dialog is saved, so
                // either of those forces a fresh file on the next tick.
                if (_model.Registry.LogEndDate == DateTime.MinValue || !_model.State.Logging)
                {
                    if (_model.State.Logging)
                    {
                        OnLogStop(true, null);
                    }
                    // IsShiftOver returns true whenever either time string fails to parse, so this
                    // branch only runs with parseable shift times.
                    DateTime dtEnd, dtStart;
                    if (DateTime.TryParse(Program.Settings.ShiftEndTime, out dtEnd) && DateTime.TryParse(Program.Settings.ShiftStartTime, out dtStart))
                    {
                        // Parsed shift times carry today's date. For an overnight shift from 22:00
                        // to 06:00 the end time is earlier than the start, so the end moves to
                        // 06:00 tomorrow.
                        if (TimeSpan.Compare(dtEnd.TimeOfDay, dtStart.TimeOfDay) < 0)
                        {
                            dtEnd = dtEnd.AddDays(1);
                        }
                    }
                    //pre-set so that if there are multiple timeouts stopped/started log file isn't started multiple times.
                    _model.Registry.LogEndDate = dtEnd;

                    StringBuilder sbPath = new StringBuilder();
                    sbPath.Append(_model.Registry.DefaultPath);
                    sbPath.Append("\\");
                    sbPath.Append(_model.Registry.MachineName);
                    sbPath.Append("_");
                    sbPath.Append(_model.Registry.MachineSideID);
                    // startShiftDate is DateTime.Now from IsShiftOver, so the file name carries
                    // the current calendar day. After midnight in an overnight shift, that is the
                    // new day.
                    sbPath.Append(startShiftDate.ToString("_yyyyMMdd"));
                    sbPath.Append(".lpadb");

                    string logPath = sbPath.ToString();
                    RaiseEvent_StartNewLogFile(logPath);
                }
                // While logging, each tick refreshes the status label from LogFilePath and the
                // model's own path-validity flag. LogFilePath is assigned only in the constructor.
                if (_model.State.Logging)
                {
                    string logPath = this.LogFilePath;
                    bool isPathValid = _model.State.IsPathValid;
                    UpdateLogStatus(isPathValid, logPath);
                }
            }
        }

        /// <summary>
        /// Returns false while now lies inside the shift window and either no end date is stored or
        /// now is still before it. It returns true otherwise, including when either setting fails
        /// to parse. For a day shift from 06:00 to 14:00, 13:59 is inside and 14:00 is outside. For
        /// a night shift from 22:00 to 06:00, 23:00 and 05:00 are inside and 12:00 is outside. When
        /// start equals end, no time falls inside, so the result is always true.
        /// </summary>
        private bool IsShiftOver(out DateTime startDate)
        {
            DateTime dtEnd = _model.Registry.LogEndDate;
            DateTime dtNow = DateTime.Now;
            startDate = dtNow;
            DateTime dtShiftEnd, dtShiftStart;
            if (DateTime.TryParse(Program.Settings.ShiftEndTime, out dtShiftEnd) && DateTime.TryParse(Program.Settings.ShiftStartTime, out dtShiftStart))
            {
                startDate = dtNow;
                bool nextDay = false;
                if (TimeSpan.Compare(dtShiftEnd.TimeOfDay, dtShiftStart.TimeOfDay) < 0)
                {
                    nextDay = true;
                }

                bool isShiftPeriod = false;
                if (!nextDay)
                {
                    // Same-day window: start is inclusive and end is exclusive.
                    if ((TimeSpan.Compare(dtNow.TimeOfDay, dtShiftEnd.TimeOfDay) < 0) && (TimeSpan.Compare(dtNow.TimeOfDay, dtShiftStart.TimeOfDay) >= 0))
                    {
                        isShiftPeriod = true;
                    }
                }
                else
                {
                    // Overnight window: the window wraps past midnight, so either test alone puts
                    // now inside it.
                    if ((TimeSpan.Compare(dtNow.TimeOfDay, dtShiftEnd.TimeOfDay) < 0) || (TimeSpan.Compare(dtNow.TimeOfDay, dtShiftStart.TimeOfDay) >= 0))
                    {
                        isShiftPeriod = true;
                    }
                }

                if (isShiftPeriod)
                {
                    if (dtEnd != DateTime.MinValue)
                    {
                        if (DateTime.Compare(dtNow, dtEnd) < 0)
                        {
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    }
                    return false;
                }
            }
            return true;
        }

        #endregion

        /// <summary>
        /// Only users with AddRemoveDevice may close the window; anyone else gets the close
        /// cancelled and an unauthorized message. On an allowed close the cleanup order is: ask
        /// about future reconnects, leave the interface server, close the popups, stop the auto-log
        /// timer, save the layout into the registry, and only then dispose the model, because
        /// SaveSettings still writes to _model.Registry.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
		{
            if (CurrentUser.AddRemoveDevice)
            {
                // The reconnect question is asked only when connection arguments are set but the
                // model is not connected, and the answer becomes the registry's auto-connect flag.
                if (AskReconnect && _model.ConnectionArgs != null && !_model.Connected)
                {
                    _model.Registry.AC.Enabled = (Messages.ReconnectFuture() == DialogResult.Yes);
                }
                Talrenix.Lpa.Interface.Server.ProfileReceived -= OnServerProfileReceived;
                Talrenix.Lpa.Interface.Server.Remove(_model);
                for (int i = 0; i < _popups.Length; i++)
                {
                    if (_popups[i] != null)
                    {
                        // Passes false as the save argument, as CommOffline does when it hides the
                        // popups.
                        _popups[i].Terminate(false);
                    }
                }

                EnableAutoLogTimer(false);

                this.SaveSettings();
                _model.Dispose();
                base.OnFormClosing(e);
            }
            else
            {
                e.Cancel = true;
                Messages.Unauthorized();
            }
		}

		/// <summary>
		/// Marshals to the UI thread before showing the process-error message.
		/// </summary>
		void OnProcessError(object sender, EventArgs e)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new EventHandler(OnProcessError), new object[] { sender, e });
			}
			else
			{
				Messages.ProcessError();
			}
		}

		/// <summary>
		/// The model's text is also used as the window title in several places, such as CommOffline
		/// and the Name button.
		/// </summary>
		public override string ToString()
		{
			return _model.ToString();
		}

		#region Form controls
		/// <summary>
		/// Sender must be the LpaSet whose measurements were written. Uses a blocking Invoke, so
		/// the writer's thread waits until this finishes. For writes not made in Learn mode, the
		/// profile label is reset and tolerance dragging is re-applied on every set with the
		/// current user's rights. The view check boxes are refreshed after every write.
		/// </summary>
		private void OnTolerancesWritten(object sender, EventArgs e)
		{
			if (InvokeRequired)
			{
				Invoke(new EventHandler(OnTolerancesWritten), new object[] { sender, e });
			}
			else
			{
				LpaSet set = sender as LpaSet;
				if (set.MemoryPeek.Measurements.Settings.ModeFlag != ModeFlags.Learn)
				{
					OnSettingsWritten("msg_ToleranceWritten");
					foreach (LpaSet @set2 in _model.Sets)
					{
						@set2.SetTolerancesDraggable(CurrentUser.Tolerances);
					}
				}
				UpdateViews(set);
			}
		}

		/// <summary>
		/// The re-invoke passes no arguments. The UI-thread branch ignores sender and e, so nothing
		/// is lost.
		/// </summary>
		private void OnCcdSettingsWritten(object sender, EventArgs e)
		{
			if (InvokeRequired)
			{
				Invoke(new EventHandler(OnCcdSettingsWritten));
			}
			else
			{
				OnSettingsWritten("msg_CcdWritten");
			}
		}

		private void OnInterfaceSettingsWritten(object sender, EventArgs e)
		{
			if (InvokeRequired)
			{
				Invoke(new EventHandler(OnInterfaceSettingsWritten));
			}
			else
			{
				OnSettingsWritten("msg_InterfaceWritten");
			}
		}

		/// <summary>
		/// After any settings write, the profile label reads the "none" text, the given message
		/// shows for 5 seconds, and every set's ProfileName is cleared. Runs inline on the UI
		/// thread, otherwise through a blocking Invoke.
		/// </summary>
		private void OnSettingsWritten(string statusbarkey)
		{
			MethodInvoker method = delegate
			{
				this._tsCurrentProfile.Text = string.Format("{0}: {1}", new object[] { Program.RM.GetString("status_CurrentProfile"), Program.RM.GetString("status_CurrentProfileNone") });
				this.NotifyStatusBar(Program.RM.GetString(statusbarkey));
				foreach (LpaSet set in _model.Sets)
				{
					set.ProfileName = null;
				}
			};
			if (InvokeRequired)
			{
				Invoke(method);
			}
			else
			{
				method();
			}
		}

		/// <summary>
		/// Rebuilds every tab after tab 0. It selects tab 0 first, then disposes tab pages from
		/// index 1 until only tab 0 remains; each dispose removes the page and disposes its
		/// LpaControl, whose Disposed handler drops it from _lpas. Double inspection adds image tab
		/// 2 at index 1 and the dual-view tab at index 2, the index that OnTabControlChanged and
		/// OnPopup treat as dual view.
		/// </summary>
		private void OnDoubleInspectionChanged(object sender, EventArgs e)
		{
			if (InvokeRequired)
			{
				Invoke(new EventHandler(OnDoubleInspectionChanged));
			}
			else
			{
				_tabControl.SelectedIndex = 0;
				while (_tabControl.TabCount > 1)
				{
					_tabControl.TabPages[1].Dispose();
				}
				// num counts image tabs: 2 in double inspection, else 1. The loop starts at 1
				// because image tab 1 always exists.
				int num = _model.DoubleInspection ? 2 : 1;
				for (int i = 1; i < num; i++)
				{
					TabPage tabPage = new TabPage(Program.RM.GetString("image_").ToUpper() + " " + (i + 1));
					tabPage.Parent = _tabControl;
					LpaControl control = GenerateLpaControl(i + 1);
					control.Parent = tabPage;
				}

				if (num == 2)
				{
					TabPage tabPage2 = new TabPage(Program.RM.GetString("image_DualView").ToUpper());
					MultiView multiV = new MultiView();
					multiV.Dock = DockStyle.Fill;
					tabPage2.Controls.Add(multiV);
					tabPage2.Parent = _tabControl;
				}
				ReloadPopups();
				// The Insert positions restore the designer order. After Counter2, CounterBoth,
				// Trend2 and TrendBoth are removed, the list is Counter1, separator, Trend1,
				// separator, All. Inserting at 1, 2, 5 and 6 gives Counter1, Counter2,
				// CounterBoth, separator, Trend1, Trend2, TrendBoth, separator, All.
				if (_model.DoubleInspection)
				{
					_tsLearn.DropDownItems.Add(_tsLearnImage2);
					_tsLearn.DropDownItems.Add(_tsLearnBoth);
					_tsClear.DropDownItems.Insert(1, _tsClearCounter2);
					_tsClear.DropDownItems.Insert(2, _tsClearCounterBoth);
					_tsClear.DropDownItems.Insert(5, _tsClearTrend2);
					_tsClear.DropDownItems.Insert(6, _tsClearTrendBoth);
					_tsView.DropDownItems.Add(_tsView1);
					_tsView.DropDownItems.Add(_tsView2);
					_tsView1.DropDownItems.Add(_tsViewSP);
					_tsView1.DropDownItems.Add(_tsViewWP);
					_tsView1.DropDownItems.Add(_tsViewSL);
					_tsView1.DropDownItems.Add(_tsViewWS);
				}
				else
				{
					_tsLearn.DropDownItems.Remove(_tsLearnImage2);
					_tsLearn.DropDownItems.Remove(_tsLearnBoth);
					_tsClear.DropDownItems.Remove(_tsClearCounter2);
					_tsClear.DropDownItems.Remove(_tsClearCounterBoth);
					_tsClear.DropDownItems.Remove(_tsClearTrend2);
					_tsClear.DropDownItems.Remove(_tsClearTrendBoth);
					_tsView.DropDownItems.Remove(_tsView1);
					_tsView.DropDownItems.Remove(_tsView2);
					_tsView.DropDownItems.Add(_tsViewSP);
					_tsView.DropDownItems.Add(_tsViewWP);
					_tsView.DropDownItems.Add(_tsViewSL);
					_tsView.DropDownItems.Add(_tsViewWS);
				}

			}
		}

		/// <summary>
		/// wirenumber is 1-based and picks _model.Sets[wirenumber - 1], so 1 binds set 0. The new
		/// control's scan image and trend graphs are handed to that set, the set's parse and
		/// analysis events are hooked, fonts are set on the image state, and the control is tracked
		/// in _lpas until it is disposed.
		/// </summary>
		private LpaControl GenerateLpaControl(int wirenumber)
		{
			ScanImage image;
			Talrenix.Imaging.TrendGraph[] trends;
			LpaControl control = new LpaControl();
			control.GetControls(out image, out trends);
			LpaSet set = _model.Sets[wirenumber - 1];
			set.InitializeImageAndTrends(image, trends);
			set.DoneParsing += OnDoneParsing;
			set.AnalysisChanged += OnAnalysisChanged;

			ScanImageState ss = set.ScanImage.State as ScanImageState;
			ss.Fonts.Normal = new Font("Verdana", 8, FontStyle.Bold);
			ss.Fonts.Learn = new Font("Verdana", 16, FontStyle.Bold);
			ss.Fonts.Missing = new Font("Verdana", 16, FontStyle.Bold);
			ss.Fonts.Legend = new Font("Verdana", 7.5f, FontStyle.Regular);
			control.Initialize(_model, set);
			control.Dock = DockStyle.Fill;
			control.Disposed += delegate(object sender, EventArgs e)
			{
				_lpas.Remove(sender as LpaControl);
			};
			_lpas.Add(control);
			return control;
		}

		/// <summary>
		/// After each parse, the view check boxes are refreshed from the set's syncer.
		/// </summary>
		private void OnDoneParsing(object sender, ParsedEventArgs e)
		{
			LpaSet set = sender as LpaSet;
			if (set != null)
			{
				UpdateViews(set);
			}
		}
		#endregion

		#region Commmodel control
		/// <summary>
		/// Runs on the UI thread once the connection is up. The write-event handlers are removed
		/// before being added, so repeated reconnects keep a single subscription. The saved tab is
		/// restored unless it is the dual-view tab (2) or beyond the current tab count. Each set's
		/// analysis menus, syncer and tolerance dragging are refreshed. Finally, logging resumes to
		/// the stored file if it exists, through StartNewLogFile when auto-logging is on, otherwise
		/// by appending when the user has LogAppend.
		/// </summary>
		private void CommOnline()
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(CommOnline));
			}
			else
			{
				ConnectEventArgs connArgs = _model.ConnectionArgs;
				if (Program.Settings.UseBgLogger)
				{
					Program.BgLogger.Bind(_model.Connection);
				}

				// Auto-connect is switched on only here, after a connection has actually come up.
				_model.Registry.AC.Enabled = true; //enables auto connect only if we can connect

				_tsPopup.Enabled = true;

				_model.OutputSettingsWritten -= OnInterfaceSettingsWritten;
				_model.OutputSettingsWritten += OnInterfaceSettingsWritten;

				_model.GlobalSettingsWritten -= OnCcdSettingsWritten;
				_model.GlobalSettingsWritten += OnCcdSettingsWritten;

				foreach (LpaSet set in _model.Sets)
				{
					set.MeasurementsWritten -= OnTolerancesWritten;
					set.MeasurementsWritten += OnTolerancesWritten;
				}

				if (_model.Registry.SelectedTabIndex != 2 && _model.Registry.SelectedTabIndex < _tabControl.TabCount)
				{
					SetTab(_model.Registry.SelectedTabIndex);
				}

				CurrentUser = Program.CurrentUser;
				foreach (LpaSet set in _model.Sets)
				{
					OnAnalysisChanged(set, null);
					set.Syncer.SetFrom(set.GetEnabledTolerances());
					set.SetTolerancesDraggable(CurrentUser.Tolerances);
				}
				
				ReloadPopups();

				// Compatibility.Check returns a version string when firmware and software do not
				// match, and null otherwise; only a non-null result shows the warning.
				string compatible = Compatibility.Check(_model);
				if (compatible != null)
				{
					MessageBox.Show(string.Format("There appears to be a firmware/software incompatibility.  Some features may not work properly.  Please use WireScan version {0}.", compatible), "WireScan.NET", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}

				// Auto-logging is forced off when the Program flag is off, whatever the registry
				// says.
				bool isAutoLogEnabled = _model.Registry.AutoLogEnabled;
				if (!Program._enableUpg45292_H)
				{
					isAutoLogEnabled = false;
				}
				this.EnableAutoLogTimer(isAutoLogEnabled);

				string logFile = _model.Registry.LogPath;
				if (!string.IsNullOrEmpty(logFile) && File.Exists(logFile))
				{
					if (_model.Registry.AutoLogEnabled)
					{
						// Goes through the event, so its handler validates the directory and picks
						// new or append.
						this.RaiseEvent_StartNewLogFile.Invoke(logFile);
					}
					else if (Program.CurrentUser.LogAppend)
					{
						AppendLog(logFile);
						UpdateLogStatus(true, logFile);
					}
				}
			}
		}

		/// <summary>
		/// Null arguments mean a disconnect: the form goes offline and auto-connect is turned off.
		/// Otherwise the connection button shows the device's program id when one has been read, or
		/// else the IP address, COM port or "USB-" plus serial number. Its drop-down then holds
		/// only the Disconnect item.
		/// </summary>
		private void OnModelConnectionArgsChanged(object sender, EventArgs e)
		{
			ConnectEventArgs connArgs = _model.ConnectionArgs;
			if (connArgs == null)
			{
				CommOffline();
				_model.Registry.AC.Enabled = false;

			}
			else
			{
				if (_model.MemoryPeek.IdRequest != null)
				{
					this._tsComm.Text = _model.MemoryPeek.IdRequest.ProgramId;
				}
				else
				{
					switch (connArgs.ConnectionType)
					{
						case ConnectionType.Ethernet:
							this._tsComm.Text = connArgs.ConnectionInfo.IPAddress.ToString();
							break;
						case ConnectionType.Serial:
							this._tsComm.Text = connArgs.ConnectionInfo.ComPort;
							break;
						case ConnectionType.USB:
							this._tsComm.Text = "USB-" + connArgs.ConnectionInfo.UsbSerialNumber;
							break;
					}
				}

				this._tsComm.Image = Resources.connect;
				this._tsComm.DropDownItems.Clear();
				this._tsComm.DropDownItems.Add(_tsCommClose);
			}
		}

		/// <summary>
		/// Only Connected and Dropped are handled; other states return at once. Connected runs
		/// CommOnline. Dropped shows a message only for PortInvalid, then clears ConnectionArgs;
		/// OnModelConnectionArgsChanged treats null arguments as going offline when the model
		/// raises ConnectionArgsChanged.
		/// </summary>
		private void OnModelConnectionStateChanged(object sender, ConnectionStateEventArgs e)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new TypedEventHandler<ConnectionStateEventArgs>(OnModelConnectionStateChanged), new object[] { sender, e });
			}
			else
			{
				ConnectionState state = e.ConnectionState;
				ConnectionState connectionState = state;
				if (connectionState != ConnectionState.Connected)
				{
					if (connectionState != ConnectionState.Dropped)
					{
						return;
					}
					ConnectEventArgs connectionArgs = _model.ConnectionArgs;
					ConnectError connectError = e.ConnectError;
					switch (connectError)
					{
						case ConnectError.PortInUse:
						case ConnectError.ReadException:
							break;
						default:
							if (connectError == ConnectError.PortInvalid)
							{
								MessageBox.Show("You have selected a invalid COM port.", "WireScan.NET", MessageBoxButtons.OK, MessageBoxIcon.Hand);
							}
							break;
					}
					_model.ConnectionArgs = null;
				}
				else
				{
					CommOnline();
				}
			}
		}

		/// <summary>
		/// Static, so every ImageForm shares one snapshot of the registered device settings.
		/// RefreshCommOptions replaces it and SetConnectionArgs scans it, both inside a lock on
		/// _tsComm.DropDownItems.
		/// </summary>
		static LpaSettings[] _registrylist = LpaSettings.GetDeviceIds();
		/// <summary>
		/// Last poll status seen. CommOffline resets it to Init so the first poll after
		/// reconnecting hooks the raw-data events again.
		/// </summary>
		PollStatus _previoustatus = PollStatus.Init;

		/// <summary>
		/// On every status change the raw-data handlers are removed and added again on the current
		/// Connection, which keeps one subscription per connection object. An Online status also
		/// posts the title and tolerance refresh to the UI thread.
		/// </summary>
		private void OnModelStatusPoll(object sender, PollStatus status)
		{
			if (_previoustatus != status)
			{
				Connection connection = _model.Connection;
				if (connection != null)
				{
					connection.RawDataReceived -= OnRawDataReceived;
					connection.RawDataSent -= OnRawDataSent;
					connection.RawDataReceived += OnRawDataReceived;
					connection.RawDataSent += OnRawDataSent;
				}
			}
			_previoustatus = status;
			if (status == PollStatus.Online)
			{
				BeginInvoke(new MethodInvoker(PollStatusOnlineInvoked));
			}
		}

		/// <summary>
		/// Device ids of 255 and above get a fixed title prefix followed by the serial number. The
		/// serial comes from the cached device info, and the device is read only when nothing is
		/// cached. Other ids use the model's text. Tolerance dragging is allowed only when the user
		/// has the Tolerances right and the model is connected.
		/// </summary>
		private void PollStatusOnlineInvoked()
		{
			if (_model.MemoryPeek.IdRequest != null)
			{
				this._tsComm.Text = _model.MemoryPeek.IdRequest.ProgramId;
			}
			if (_model.Id >= 255)
			{
				Text = "QPM Client LPA ";
				IDeviceInfo deviceInfo = null;
				if (_model.MemoryPeek.DeviceInfo != null)
				{
					deviceInfo = _model.MemoryPeek.DeviceInfo.DeviceInfo;
				}
				if (deviceInfo == null)
				{
					deviceInfo = _model.ReadDeviceInfo();
				}
				if (deviceInfo != null)
				{
					Text += deviceInfo.SerialNumber;
				}
			}
			else
			{
				Text = _model.ToString();
			}
			LpaUser currentUser = CurrentUser;
			foreach (LpaSet @set in _model.Sets)
			{
				@set.SetTolerancesDraggable(currentUser.Tolerances && _model.Connected);
			}
		}

		/// <summary>
		/// Shared by all instances; the indicator labels switch among these three images.
		/// </summary>
		private static readonly Bitmap _bulletRed = Resources.bullet_red;
		private static readonly Bitmap _bulletGreen = Resources.bullet_green;
		private static readonly Bitmap _bulletWhite = Resources.bullet_white;

		MethodInvoker _rawDataReceivedWorker;
		
		/// <summary>
		/// Stopping and restarting the timer pushes the white reset to 250 ms after the latest
		/// packet, so steady traffic keeps the bullet red.
		/// </summary>
		private void OnRawDataReceivedInvoked()
		{
			//Linux clients have crashed in _timerReceive.Stop(). Other clients didn't have the issue, so just place this stmt. in try/catch.
			try
			{
				this._timerReceive.Stop();
				this._timerReceive.Start();
				this._tsReceive.Image = _bulletRed;
			}
			catch (ObjectDisposedException)
			{ }
		}

		/// <summary>
		/// Raised on the connection's thread; only posts the cached worker to the UI thread.
		/// </summary>
		private void OnRawDataReceived(object sender, BufferEventArgs e)
		{
			BeginInvoke(_rawDataReceivedWorker);
		}

		MethodInvoker _rawDataSentWorker;
		
		private void OnRawDataSentInvoked()
		{
			this._timerTransmit.Stop();
			this._timerTransmit.Start();
			this._tsTransmit.Image = _bulletGreen;
		}

		private void OnRawDataSent(object sender, BufferEventArgs e)
		{
			BeginInvoke(_rawDataSentWorker);
		}
		#endregion

		#region Toolbar event receipts

		/// <summary>
		/// Refused while a manual log is running (a running auto-log does not block it), without
		/// the ProfileLoad right, or when disconnected. After a profile loads successfully, the
		/// disabled flag is cleared, the button shows "Disable", Learn Both is clicked, and a
		/// profile alert is raised for the logged-in user.
		/// </summary>
		public void OnProfileLoad(object sender, EventArgs e)
		{
			if (_model.State.Logging && !_model.Registry.AutoLogEnabled)
			{
				Program.AnalyzeErrorCode(ErrorCode.LoggingEnabled);
			}
			else if (!Program.CurrentUser.ProfileLoad)
			{
				Program.AnalyzeErrorCode(ErrorCode.NotAuthorized);
			}
			else if (!_model.Connected)
			{
				Program.AnalyzeErrorCode(ErrorCode.NotConnected);
			}
			else
			{
				Program.ModifyDialog(Program.OpenFileDialog, DialogType.Profiles, "LPA Profile|*.lpaprof", ".lpaprof");
				Program.OpenFileDialog.InitialDirectory = Program._profilePath;
				if (Program.OpenFileDialog.ShowDialog() == DialogResult.OK)
				{
					string name = Program.OpenFileDialog.FileName;
					if (LoadProfile(name))
                    {
                        _model.Registry.Disabled = false;
                        UpdateDisableButton(false);
                        _tsLearnBoth.PerformClick();
                        string userName = Program.CurrentUser.Username;
                        this.RaiseEvent_CreateProfileAlert.Invoke(false, userName);  //just tell internals programs
					}
				}
			}
		}

        /// <summary>
        /// Interactive load; returns true only when the user confirms the load dialog.
        /// </summary>
        private bool LoadProfile(string profileFile)
		{
            return LoadProfile(profileFile, false);
        }


		/// <summary>
		/// Loads and validates the file first; an invalid profile shows the reason and returns
		/// false. In interactive mode the dialog decides, and cancelling returns false. In quiet
		/// mode the form stays hidden and ApplyProfile runs directly. Its ProfileLoaded event,
		/// subscribed once through the -= and += pair, triggers learning and the alert in
		/// OnProfileLoaded. The quiet path returns true once ApplyProfile returns.
		/// </summary>
		private bool LoadProfile(string profileFile, bool loadQuietly)
		{
			ILpaProfile profile = LpaDbProfile.Load(profileFile);
			ProfileError profileError = LpaOps.ValidProfile(profile);
			if (profileError == ProfileError.Valid)
			{
                using (ProfileLoadForm form = new ProfileLoadForm(_model, profile, profileFile))
				{
					if (!loadQuietly)
					{
						form.StartPosition = FormStartPosition.CenterParent;
						Program.SetIcon(form, Resources.page_green);
						if (form.ShowDialog() == DialogResult.OK)
						{
							SetProfileStatus(form.LoadedFilename);
							_model.Registry.ProfileFileName = profileFile;
							Messages.ProfileLoaded();
							return true;

						}
					}
					else
					{
						ProfileLoaderController controller = form.Controller;
						controller.ProfileLoaded -= OnProfileLoaded;
						controller.ProfileLoaded += OnProfileLoaded;
						form.Visible = false;
						controller.ApplyProfile();
						SetProfileStatus(form.LoadedFilename);
						_model.Registry.ProfileFileName = profileFile;
                        return true;
					}
				}
			}
			else
			{
				Messages.IncompatibleProfile(profileError);
			}
            return false;
		}


        /// <summary>
        /// Called after a quiet load. It posts Learn Both and the profile alert to the UI thread,
        /// naming the user stored in UserNameOverride by ToggleDisableLPA.
        /// </summary>
        private void OnProfileLoaded(object sender, EventArgs e)
        {
            this.BeginInvoke(new MethodInvoker(() =>
            {
                _tsLearnBoth.PerformClick();
                string userName = this.UserNameOverride;
                this.RaiseEvent_CreateProfileAlert.Invoke(false, userName);  //just tell internal programs
            }));
        }


        /// <summary>
        /// For the set the interface server loaded, SetProfileStatus first sets every set's name to
        /// e.Name with ".lpaprof" removed. The matching set is then given e.Name exactly as
        /// received.
        /// </summary>
        private void OnServerProfileReceived(object sender, Talrenix.Lpa.Interface.ProfileReceivedEventArgs e)
		{
			foreach (LpaSet set in _model.Sets)
			{
				if (set == e.Set)
				{
					NotifyStatusBar(Program.RM.GetString("msg_ProfileLoaded"));
					SetProfileStatus(e.Name);
					set.ProfileName = e.Name;
				}
			}
		}

		/// <summary>
		/// Takes an object so it matches WaitCallback and can be re-invoked across threads. The
		/// argument must be a string, and ".lpaprof" is removed: "lineA.lpaprof" becomes "lineA".
		/// Every set's ProfileName is set to the result.
		/// </summary>
		private void SetProfileStatus(object name)
		{
			if (InvokeRequired)
			{
				Invoke(new WaitCallback(SetProfileStatus), new object[] { name });
			}
			else
			{
				string profileName = (name as string).Replace(".lpaprof", "");
				this._tsCurrentProfile.Text = string.Format("{0}: {1}", new object[] { Program.RM.GetString("status_CurrentProfile"), profileName });
				foreach (LpaSet set in _model.Sets)
				{
					set.ProfileName = profileName;
				}
			}
		}

		/// <summary>
		/// Needs the ProfileSave right and a connection. The stored profile path changes only after
		/// LpaDbProfile.Save succeeds; a failed save shows a message and leaves the registry as it
		/// was.
		/// </summary>
		public void OnProfileSave(object sender, EventArgs e)
		{
			if (!Program.CurrentUser.ProfileSave)
			{
				Program.AnalyzeErrorCode(ErrorCode.NotAuthorized);
			}
			else if (!_model.Connected)
			{
				Messages.NoConnection();
			}
			else
			{
				Program.ModifyDialog(Program.SaveFileDialog, DialogType.Profiles, "LPA Profile|*.lpaprof", ".lpaprof");
				if (Program.SaveFileDialog.ShowDialog() == DialogResult.OK)
				{
					if (!LpaDbProfile.Save(Program.SaveFileDialog.FileName, _model))
					{
						Messages.CannotSaveProfile();
						return;
					}
					_model.Registry.ProfileFileName = Program.SaveFileDialog.FileName;
					Messages.ProfileSaved();
				}
			}
		}

		/// <summary>
		/// Setup disables its button first; the Setup branch of QueueThread turns it back on after
		/// its dialog.
		/// </summary>
		internal void Communicate(Comm c)
		{
			if (c == Comm.Setup)
			{
				_tsSetup.Enabled = false;
			}
			QueueThread(c);
		}

		/// <summary>
		/// For Setup and InspectionMode, the target set is set 1 when image tab 2 is selected and
		/// set 0 otherwise, including on the dual-view tab. Every case reads device data on a
		/// thread-pool thread and then hands a settings dialog to ShowDialog. sets is used only by
		/// Learn.
		/// </summary>
		void QueueThread(Comm type, params LpaSet[] sets)
		{
			LpaSet set = _model.Sets[0];
			if (_tabControl.SelectedIndex == 1)
			{
				set = _model.Sets[1];
			}
			switch (type)
			{
				case Comm.Ccd:
					// ErrorCode values are combined with |, so AnalyzeErrorCode gets the union of
					// the global read's failures and every set's failures.
					System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(c =>
					{
						ErrorCode ec = _model.ReadGlobalSettings();
						foreach (LpaSet ss in _model.Sets)
						{
							ec|= ss.ReadMeasurements();
						}
						Program.AnalyzeErrorCode(ec);
						ShowDialog(ControlGenerator.Ccd(_model), _model);
					}));
					break;
				case Comm.Interface:
					System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(c =>
					{
						Program.AnalyzeErrorCode(ErrorCode.None | _model.ReadGlobalSettings() | _model.ReadOutputs());
						ShowDialog(ControlGenerator.Outputs(_model), _model);
					}));
					break;
				case Comm.Inputs:
					System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(c =>
					{
						Program.AnalyzeErrorCode(_model.ReadInputs());
						ShowDialog(ControlGenerator.Inputs(_model), _model);
					}));
					break;
				// Learn mode is queued on the given sets and executed only when no queue step reported
				// an error.
				case Comm.Learn:
					System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(c =>
					{
						ErrorCode ec = ErrorCode.None;
						foreach (LpaSet ss in sets)
						{
							ec |= ss.QueueWrite(ModeFlags.Learn);
						}
						if (Program.AnalyzeErrorCode(ec) == ErrorCode.None)
						{
							foreach (LpaSet ss in sets)
							{
								ss.ExecuteQueue(false);
							}
						}
					}));
					break;
				case Comm.Setup:
					System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(delegate(object c)
					{
                        Program.AnalyzeReadMeasurements(_model);
						// The Setup dialog is posted back to this form's thread. When
						// Program.Container needs no invoke there, the modal dialog runs inline
						// and the Setup button is re-enabled only after it closes.
						this.BeginInvoke(new MethodInvoker(delegate
						{
							ShowDialog(ControlGenerator.Tolerances(_model), _model, set);
							this._tsSetup.Enabled = true;
						}));
					}));
					break;
				case Comm.LearnOptions:
					System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(c =>
					{
                        Program.AnalyzeReadMeasurements(_model);
                        ShowDialog(ControlGenerator.LearnSettings(_model), _model);
					}));
					break;
				case Comm.MachineType:
					System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(c =>
					{
						Program.AnalyzeReadGlobalSettings(_model);
						ShowDialog(ControlGenerator.MachineType(_model), _model);
					}));
					break;
				case Comm.InspectionMode:
					System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(c =>
					{
						Program.AnalyzeReadMeasurements(_model);
						ShowDialog(ControlGenerator.InspectionMode(_model), _model, set);
					}));
					break;
			}
		}

		/// <summary>
		/// Same as the three-argument form, with no selected set.
		/// </summary>
		static void ShowDialog(SettingsControlInfo info, LpaModel model)
		{
			ShowDialog(info, model, null);
		}

		/// <summary>
		/// One shared handler that is attached to every controller in a dialog and removed when the
		/// dialog closes, so repeated dialogs do not pile up subscriptions.
		/// </summary>
		internal static EventHandler<ErrorCodeEventArgs> _onControllerErrorCodeOnApply = delegate(object o, ErrorCodeEventArgs e)
		{
			Program.AnalyzeErrorCode(e.ErrorCode);
		};

		/// <summary>
		/// Runs on Program.Container's thread. It subscribes the error handler, shows the modal
		/// DialogForm for the selected set, and unsubscribes after the dialog closes. From a pool
		/// thread the work is posted with BeginInvoke, so the worker does not wait for the dialog.
		/// </summary>
		static void ShowDialog(SettingsControlInfo info, LpaModel model, LpaSet selectedSet)
		{
			MethodInvoker method = delegate{
			foreach (ILpaController c in info.Controls)
			{
				c.Controller.ErrorCodeOnApply += _onControllerErrorCodeOnApply;
			}
			using (DialogForm form = new DialogForm(info))
			{
				form.StartPosition = FormStartPosition.CenterParent;
				form.BringToFront();
				form.ShowDialog(selectedSet);
			}
			foreach (ILpaController c in info.Controls)
			{
				c.Controller.ErrorCodeOnApply -= _onControllerErrorCodeOnApply;
			}};
			if (Program.Container.InvokeRequired)
			{
				Program.Container.BeginInvoke(method);
			}
			else
			{
				method();
			}
		}

		/// <summary>
		/// One slot per set index, 0 and 1. A slot is null while no popup is shown, and a popup's
		/// Disposed handler sets its slot back to null.
		/// </summary>
		readonly PopupForm[] _popups = new PopupForm[2];
        /// <summary>
        /// Read by OnFormClosing to decide whether to ask about reconnecting later.
        /// </summary>
        internal bool AskReconnect = true;

		/// <summary>
		/// Accepts -1, which leaves no tab selected, up to the last tab index; any other value is
		/// ignored.
		/// </summary>
		internal void SetTab(int index)
		{
			if (index < _tabControl.TabCount && index >= -1)
			{
				_tabControl.SelectedIndex = index;
			}
		}

		/// <summary>
		/// Image tabs call RestoreParents so their image and counters return from the MultiView.
		/// The dual-view tab hands both images and both counter panels to the MultiView. The
		/// selection is saved to the registry on every call, including calls made with null
		/// arguments.
		/// </summary>
		private void OnTabControlChanged(object sender, EventArgs e)
		{
            LpaControl lpa1;
			switch (_tabControl.SelectedIndex)
			{
				case 0: //image tab 1

					lpa1 = (_tabControl.TabPages[0].Controls[0]) as LpaControl;
					lpa1.RestoreParents();
					break;
				case 1: //image tab 2
					LpaControl lpa2 = (_tabControl.TabPages[1].Controls[0]) as LpaControl;
					lpa2.RestoreParents();
					break;
				case 2: //Dualview
					lpa1 = (_tabControl.TabPages[0].Controls[0]) as LpaControl;
					LpaControl lpa2b = (_tabControl.TabPages[1].Controls[0]) as LpaControl;
					MultiView multiV = _tabControl.TabPages[2].Controls[0] as MultiView;
					multiV.SetControls(lpa1.ImageControl, lpa1.CounterParent, lpa2b.ImageControl, lpa2b.CounterParent);
					break;
			}
			_model.Registry.SelectedTabIndex = _tabControl.SelectedIndex;
		}

		/// <summary>
		/// The success message appears only when resetting defaults reports no error.
		/// </summary>
		internal void OnResetDefaults(object sender, EventArgs e)
		{
			ErrorCode ec = _model.ResetDefaults();
			if (Program.AnalyzeErrorCode(ec) == ErrorCode.None)
			{
				Messages.ResetAllSuccess();
			}
		}

		public void SetToolStripFocus()
		{
			_toolCommand.Focus();
			_tsLearn.Select();
		}

		public void SetConnectionFocus()
		{
			_toolStripBottom.Focus();
			_tsComm.Select();
		}

		#endregion

		#region Popup Forms

		/// <summary>
		/// Works as a toggle. The second ShowPopup argument is true only when no popup exists, so a
		/// missing popup is shown and an existing one is closed with saving. Closing a shown popup
		/// needs the HidePopups right. On the dual-view tab both popups are toggled in turn, each
		/// with its own rights check.
		/// </summary>
		private void OnPopup(object sender, EventArgs e)
		{
			int index = _tabControl.SelectedIndex;
			if (index == 2)
			{
				if (_popups[0] != null)
				{
					if (!Program.CurrentUser.HidePopups)
					{
						Messages.Unauthorized();
					}
					else
					{
						ShowPopup(0, _popups[0] == null, true);
					}
				}
				else
				{
					ShowPopup(0, _popups[0] == null, true);
				}
				if (_popups[1] != null)
				{
					if (!Program.CurrentUser.HidePopups)
					{
						Messages.Unauthorized();
					}
					else
					{
						ShowPopup(1, _popups[1] == null, true);
					}
				}
				else
				{
					ShowPopup(1, _popups[1] == null, true);
				}
			}
			else
			{
				if (_popups[index] != null)
				{
					if (!Program.CurrentUser.HidePopups)
					{
						Messages.Unauthorized();
					}
					else
					{
						ShowPopup(index, _popups[index] == null, true);
					}
				}
				else
				{
					ShowPopup(index, _popups[index] == null, true);
				}
			}
		}

		/// <summary>
		/// Showing does nothing when the popup already exists or the registry holds no sets. A new
		/// popup marks UsePopup in the registry, takes its stored location (Point.Empty means none
		/// stored) and size, clears its slot when disposed, and minimizes the main window. Hiding
		/// calls Terminate with the save argument and empties the slot.
		/// </summary>
		private void ShowPopup(int index, bool show, bool save)
		{
			if (show)
			{
				if (_popups[index] == null) //prevent multiple shows
				{
					if (_model.Registry.Sets.Count == 0)
					{
						return;
					}
					_model.Registry.Sets[index].UsePopup = true;
					MiniView view = new MiniView(_model.Sets[index]);
					_popups[index] = new PopupForm(view, _model.Registry.Sets[index], OnMiniViewExpanded, OnPopupLoadProfile);
					if (_model.Registry.Sets[index].PopupLocation != Point.Empty)
					{
						_popups[index].StartPosition = FormStartPosition.Manual;
						_popups[index].Location = _model.Registry.Sets[index].PopupLocation;
					}
					_popups[index].ControlBox = false;
					_popups[index].Size = _model.Registry.Sets[index].PopupSize;
					_popups[index].Disposed += delegate(object sender, EventArgs e)
					{
						for (int i = 0; i < _popups.Length; i++)
						{
							if (sender == _popups[i])
							{
								_popups[i] = null;
							}
						}
					};
					// The existing comment gives the reason; the redraw happens before Show so the
					// first paint already has the background.
					view.RedrawImage(); // Redraw the image to make sure the white background is present.
					_popups[index].Show();
					this.ParentForm.WindowState = FormWindowState.Minimized;
				}
			}
			else if (_popups[index] != null)
			{
				_popups[index].Terminate(save);
				_popups[index] = null;
			}
		}

		/// <summary>
		/// The popup closed is the one showing the expanded view's set.
		/// </summary>
		private void OnMiniViewExpanded(object o, EventArgs e)
		{
			MiniView view = o as MiniView;
			int index = _tabControl.SelectedIndex;
			// Stays -1 when the popup's set is not one of the model's sets, in which case no tab
			// switch and no close happen.
			int setIndex = -1;
			for (int i = 0; i < _model.Sets.Count; i++)
			{
				if (view.LpaSet == _model.Sets[i])
				{
					setIndex = i;
				}
			}
			//Don't switch tabs if on dual view
			if (index != 2 && setIndex >= 0)
			{
				_tabControl.SelectedIndex = setIndex;
			}
			if (setIndex >= 0)
			{
				ShowPopup(setIndex, false, true);
			}
			// Brings this window forward again after the popup has closed.
			this.BringToFront();
		}

		/// <summary>
		/// The popup's window is taken out of topmost while the profile dialogs run, so they are
		/// not covered, and is put back afterward.
		/// </summary>
		private void OnPopupLoadProfile(object o, EventArgs e)
		{
			MiniView view = o as MiniView;
			if (view != null)
			{
				view.ParentForm.TopMost = false;
				OnProfileLoad(o, e);
				view.ParentForm.TopMost = true;
			}
		}
		#endregion

		#region Logging event receipts

		/// <summary>
		/// Needs the LogCreate right and no running log. An existing file at the chosen path is
		/// deleted first, so the new log starts empty.
		/// </summary>
		public void OnLogNew(object sender, EventArgs e)
		{
			if (!Program.CurrentUser.LogCreate)
			{
				Program.AnalyzeErrorCode(ErrorCode.NotAuthorized);
			}
			else if (_model.State.Logging)
			{
				Program.AnalyzeErrorCode(ErrorCode.LoggingEnabled);
			}
			else
			{
				Program.ModifyDialog(Program.SaveFileDialog, DialogType.Logs, "LPA Database Log|*.lpadb", ".lpadb");
				if (Program.SaveFileDialog.ShowDialog() == DialogResult.OK)
				{
					string path = Program.SaveFileDialog.FileName;
					if (File.Exists(path))
					{
						File.Delete(path);
					}
					SetToLogging(path);
                    UpdateLogStatus(true, path);
				}
			}
		}

		/// <summary>
		/// A non-null sender, from the toolbar or the shift timer, and a null sender, from
		/// CommOffline, reach LogStop as true and false. Clearing both stored dates makes the next
		/// auto-log tick start a new file. The current path is removed from Program.Paths.
		/// </summary>
		public void OnLogStop(object sender, EventArgs e)
		{
			_model.LogStop(sender!= null);
			_model.Registry.LogStartDate = DateTime.MinValue;
			_model.Registry.LogEndDate = DateTime.MinValue;
			_tsLogStatus.ToolTipText = "";
			Program.Paths.Remove(_currentlogpath);
		}

		/// <summary>
		/// Same rights and state checks as a new log, but the chosen file is appended to, not
		/// deleted.
		/// </summary>
		public void OnLogAppend(object sender, EventArgs e)
		{
			if (!Program.CurrentUser.LogAppend)
			{
				Program.AnalyzeErrorCode(ErrorCode.NotAuthorized);
			}
			else if (_model.State.Logging)
			{
				Program.AnalyzeErrorCode(ErrorCode.LoggingEnabled);
			}
			else
			{
				Program.ModifyDialog(Program.OpenFileDialog, DialogType.Logs, "LPA Database Log|*.lpadb", ".lpadb");
				if (Program.OpenFileDialog.ShowDialog() == DialogResult.OK)
				{
                    AppendLog(Program.OpenFileDialog.FileName);
					UpdateLogStatus(true, Program.OpenFileDialog.FileName);
				}
			}
		}

		/// <summary>
		/// If LpaOps.CanAppend rejects the file, logging is stopped and the user is told it cannot
		/// be appended to.
		/// </summary>
		public void AppendLog(string path)
		{
			if (LpaOps.CanAppend(_model, path))
			{
				SetToLogging(path);
			}
			else
			{
				_model.LogStop(true);
				Messages.CannotAppend();
			}
		}

		/// <summary>
		/// Creates a logger for the path and starts it on the model. The path is remembered for
		/// OnLogStop and added to Program.Paths only if it is not already there.
		/// </summary>
		public void SetToLogging(string path)
		{
			LpaDbLogger logger = new LpaDbLogger(path, _model);
			_model.LogStart(logger);
			_currentlogpath = path;
			if (!Program.Paths.Contains(path))
			{
				Program.Paths.Add(path);
			}
		}

		public void OnLogOpen(object sender, EventArgs e)
		{
			Program.LogOpen();
		}

		internal void OnLogExporter(object sender, EventArgs e)
		{
			using (LogExporterForm form = new LogExporterForm())
			{
				form.StartPosition = FormStartPosition.CenterParent;
				Program.SetIcon(form, Resources.page_white_copy);
				form.ShowDialog();
			}
		}
		
		/// <summary>
		/// Needs the LogConfig right. The dialog opens with the registry values, and the default
		/// folder falls back to Program._autoLogPath. On OK, the values are saved to the registry
		/// and Program.Settings, and both stored dates are cleared. The timer is then switched to
		/// match, and when auto-logging is on, a check runs at once instead of waiting 10 s.
		/// Turning auto-logging off stops the timer but leaves any running log alone.
		/// </summary>
		public void OnAutoLogging(object sender, EventArgs e)
		{
			if (!Program.CurrentUser.LogConfig)
			{
				Program.AnalyzeErrorCode(ErrorCode.NotAuthorized);
			}
			else
			{
				using (LogConfigForm form = new LogConfigForm())
				{
					form.Text = "Configure Auto Logging for " + Text;

					form.MachineName = _model.Registry.MachineName;
					form.AutoLogginEnabled = _model.Registry.AutoLogEnabled;
					form.MachineSideID = _model.Registry.MachineSideID;

					if (String.IsNullOrEmpty(_model.Registry.DefaultPath))
					{
						form.DefaultPath = Program._autoLogPath;
					}
					else
					{
						form.DefaultPath = _model.Registry.DefaultPath;
					}
					form.ShiftStartTime = Program.Settings.ShiftStartTime;
					form.ShiftEndTime = Program.Settings.ShiftEndTime;

					if (form.ShowDialog() == DialogResult.OK)
					{
						_model.Registry.MachineName = form.MachineName;
						_model.Registry.AutoLogEnabled = form.AutoLogginEnabled;
						_model.Registry.MachineSideID = form.MachineSideID;
						_model.Registry.DefaultPath = form.DefaultPath;
						ShiftStartTime = form.ShiftStartTime;
						ShiftEndTime = form.ShiftEndTime;
						Program.Settings.ShiftStartTime = ShiftStartTime;
						Program.Settings.ShiftEndTime = ShiftEndTime;
						_model.Registry.LogStartDate = DateTime.MinValue;
						_model.Registry.LogEndDate = DateTime.MinValue;

						bool isAutoLogEnabled = _model.Registry.AutoLogEnabled;
						EnableAutoLogTimer(isAutoLogEnabled);
						if (isAutoLogEnabled)
						{
							StartNewAutoLogFile();
						}
					}
				}
			}
		}

		/// <summary>
		/// Only the stopped state resets the label here; while logging, the text comes from
		/// UpdateLogStatus. Start items are enabled only while stopped, and Stop only while
		/// logging.
		/// </summary>
		private void OnLogStateChanged(object sender, EventArgs e)
		{
			if (!_model.State.Logging)
			{
				this._tsLogStatus.Text = Program.RM.GetString("status_Logging") + ": " + Program.RM.GetString("status_LoggingOff");
			}
			this._tsLogStartAppend.Enabled = !(_model.State.Logging);
			this._tsLogStartNew.Enabled = !(_model.State.Logging);
			this._tsStopLog.Enabled = _model.State.Logging;
		}

		#endregion

		/// <summary>
		/// Signature used to re-invoke the two-argument NotifyStatusBar across threads.
		/// </summary>
		private delegate void NotifyStatusBarHandler(string message, int period);

		/// <summary>
		/// Disabling the timer before re-enabling it restarts the countdown, so a new message gets
		/// its full period. A period of 0 or less leaves the text until the next message. With
		/// 5000, the timer's Tick handler clears the text 5 s later.
		/// </summary>
		private void NotifyStatusBar(string message, int period)
		{
			if (InvokeRequired)
			{
				Invoke(new NotifyStatusBarHandler(NotifyStatusBar), new object[] { message, period });
			}
			else
			{
				this._tsStatus.Text = message;
				_statusTimer.Enabled = false;
				_statusTimer.Enabled = period > 0;
				if (_statusTimer.Enabled)
				{
					_statusTimer.Interval = period;
				}
			}
		}

		/// <summary>
		/// Default period of 5000 ms.
		/// </summary>
		private void NotifyStatusBar(string message)
		{
			NotifyStatusBar(message, 5000);
		}

		#region Communications

		/// <summary>
		/// Resets the poll status so the next connection hooks its raw-data events again. It then
		/// stops logging with a null sender, closes both popups without saving, restores the title
		/// and rebuilds the connection menu.
		/// </summary>
		private void CommOffline()
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(CommOffline));
			}
			else
			{
				_previoustatus = PollStatus.Init;
				_tsPopup.Enabled = false;

				OnLogStop(null, null);
				ShowPopup(0, false, false);
				ShowPopup(1, false, false);

				Text = _model.ToString();

				CurrentUser = Program.CurrentUser;

				RefreshCommOptions();
			}
		}

		/// <summary>
		/// Disposing an item removes it from the collection, so the loop ends once the menu is
		/// empty. Ethernet is always listed. USB ports and serial ports follow, each group after a
		/// separator, and only when Program has found some. The shared device list is then reread
		/// under the same lock that SetConnectionArgs uses.
		/// </summary>
		internal void RefreshCommOptions()
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(RefreshCommOptions));
			}
			else
			{
				_tsComm.Text = Program.RM.GetString("status_Connection");
				_tsComm.Image = Resources.disconnect;
				while (this._tsComm.DropDownItems.Count > 0)
				{
					this._tsComm.DropDownItems[0].Dispose();
				}
				ToolStripMenuItem ethernet = new ToolStripMenuItem(Program.RM.GetString("status_ConnectionEthernet"));
				ethernet.Image = Resources.bullet_toggle_plus;
				ethernet.Click += OnCommEthernet;
				this._tsComm.DropDownItems.Add(ethernet);

				IList<FT_DeviceInfo> usbports = Program._usbports;
				if (usbports != null && usbports.Count > 0)
				{
					this._tsComm.DropDownItems.Add(new ToolStripSeparator());
					foreach (FT_DeviceInfo port in usbports)
					{
						ToolStripMenuItem port2 = new ToolStripMenuItem(port.ToString());
						port2.Tag = port;
						port2.Image = Resources.bullet_toggle_plus;
						port2.Click += OnCommUsb;
						this._tsComm.DropDownItems.Add(port2);
					}
				}

				IList<string> comports = Program._comports;
				if (comports != null && comports.Count > 0)
				{
					this._tsComm.DropDownItems.Add(new ToolStripSeparator());
					foreach (string port3 in comports)
					{
						ToolStripMenuItem serial = new ToolStripMenuItem(port3);
						serial.Image = Resources.bullet_toggle_plus;
						serial.Click += OnCommSerial;
						this._tsComm.DropDownItems.Add(serial);
					}
				}

				lock (_tsComm.DropDownItems)
				{
					_registrylist=LpaSettings.GetDeviceIds();
				}
			}
		}

		private void SetConnectionArgs(ConnectEventArgs e)
		{
			SetConnectionArgs(e, false);
		}

		/// <summary>
		/// Auto-connect sets the arguments directly, with no rights check and no conflict check. A
		/// manual choice needs ChangeConnection and is compared with every other registered device
		/// that has an id below 255 and auto-connect on with the same connection type. For example,
		/// another device set to auto-connect on COM4 triggers a warning when COM4 is chosen here;
		/// any answer but Yes leaves the connection unchanged.
		/// </summary>
		private void SetConnectionArgs(ConnectEventArgs e, bool autoconnect)
		{
			if (autoconnect)
			{
				_model.ConnectionArgs = e;
				return;
			}
			if (Program.CurrentUser.ChangeConnection)
			{
				lock (_tsComm.DropDownItems)
				{
					foreach (LpaSettings settings in _registrylist)
					{
						if (settings.Id < 255 && settings.Id != _model.Id && settings.AC.Enabled && settings.AC.ConnectionType == (int)e.ConnectionType)
						{
							if (settings.AC.ComPort == e.ConnectionInfo.ComPort || (settings.AC.IPAddress != null && object.Equals(settings.AC.IPAddress, e.ConnectionInfo.IPAddress)))
							{
								if (MessageBox.Show("The selected connection location is already set for another device.  Are you sure you want to continue?", "WireScan.NET", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation) != DialogResult.Yes)
								{
									return;
								}
							}
						}
					}
				}
				_model.ConnectionArgs = e;
			}
			else
			{
				Messages.Unauthorized();
			}
		}

		/// <summary>
		/// The TCP/IP dialog supplies the arguments; cancelling changes nothing.
		/// </summary>
		private void OnCommEthernet(object sender, EventArgs e)
		{
			if (Program.CurrentUser.ChangeConnection)
			{
				using (TcpIPControl form = new TcpIPControl())
				{
					form.StartPosition = FormStartPosition.CenterScreen;
					if (form.ShowDialog() == DialogResult.OK)
					{
						SetConnectionArgs(form.ConnectionArgs);
					}
				}
			}
			else
			{
				Messages.Unauthorized();
			}
		}

		/// <summary>
		/// The port name is the clicked item's text, the rate is 115 kbaud, and the current
		/// auto-connect flag is carried over.
		/// </summary>
		private void OnCommSerial(object o, EventArgs e)
		{
			if (Program.CurrentUser.ChangeConnection)
			{
				ConnectEventArgs args = new ConnectEventArgs(ConnectionType.Serial, new ConnectionInfo((o as ToolStripDropDownItem).Text, SerialBaudRate.Baud115Kb), _model.Registry.AC.Enabled);
				SetConnectionArgs(args);
			}
			else
			{
				Messages.Unauthorized();
			}
		}

		/// <summary>
		/// The clicked item's Tag holds the FT_DeviceInfo stored by RefreshCommOptions; its serial
		/// number and 460800 baud make up the connection.
		/// </summary>
		private void OnCommUsb(object o, EventArgs e)
		{
			if (Program.CurrentUser.ChangeConnection)
			{
				FT_DeviceInfo port = (FT_DeviceInfo)(o as ToolStripItem).Tag;
				ConnectEventArgs args = new ConnectEventArgs(ConnectionType.USB, new ConnectionInfo(port.SerialNumber, 460800u), _model.Registry.AC.Enabled);
				SetConnectionArgs(args);
			}
			else
			{
				Messages.Unauthorized();
			}
		}

		#endregion

		/// <summary>
		/// Re-invokes synchronously when called off the UI thread. More than two items under View
		/// means the flat single-image menu; otherwise the submenu at WireNumber - 1 belongs to
		/// this set. Of the first four items in that list: item 0 is off in Teflon mode, item 1 is
		/// on only in Peeling mode, and items 2 and 3 are off in the enum's zero mode; MoldMaster
		/// enables all four. The menus are then translated again, because MoldMaster changes their
		/// labels, and the set's enabled tolerances are applied again.
		/// </summary>
		private void OnAnalysisChanged(object o, EventArgs e)
		{
			if (InvokeRequired)
			{
				Invoke(new EventHandler(OnAnalysisChanged), new object[] { o, e });
				return;
			}
			{
				LpaSet @set = o as LpaSet;
				if (@set != null)
				{
					WaitCallback @delegate = delegate(object dropcollection)
					{
						ToolStripItemCollection items = dropcollection as ToolStripItemCollection;
						if (@set.AnalysisMode != AnalysisMode.MoldMaster)
						{
							items[0].Enabled = @set.AnalysisMode != AnalysisMode.Teflon;
							items[1].Enabled = @set.AnalysisMode == AnalysisMode.Peeling;
							items[2].Enabled = @set.AnalysisMode != default(AnalysisMode);
							items[3].Enabled = @set.AnalysisMode != default(AnalysisMode);
						}
						else
						{
							items[0].Enabled = true;
							items[1].Enabled = true;
							items[2].Enabled = true;
							items[3].Enabled = true;
						}
					};
					if (_tsView.DropDownItems.Count > 2)
					{
						@delegate(this._tsView.DropDownItems);
					}
					else
					{
						ToolStripMenuItem toolStripMenuItem = _tsView.DropDownItems[(@set.WireNumber - 1)] as ToolStripMenuItem;
						@delegate(toolStripMenuItem.DropDownItems);
					}
					Translate(Program.RM, Talrenix.Utilities.ResourceManager.CultureInfo);
					@set.Translate(LpaOps.RM, Talrenix.Utilities.ResourceManager.CultureInfo);
					bool[] enabledTolerances = @set.GetEnabledTolerances();
					@set.SetTolerancesEnabled(enabledTolerances);
					return;
				}
			}
		}

		/// <summary>
		/// Copies the set's syncer flags into the check items of its image, and in MoldMaster mode
		/// the splay item is shown unchecked. _setviewignore stays false during these assignments,
		/// so the CheckStateChanged handlers skip IgnoreSync. It is true afterward, so later clicks
		/// by the user set it.
		/// </summary>
		private void UpdateViews(LpaSet set)
		{
			_setviewignore = false;
			if (set.WireNumber == 1)
			{
				_tsViewSP.Checked = set.Syncer.SealPosition;
				_tsViewWP.Checked = set.Syncer.WirePosition;
				_tsViewSL.Checked = set.Syncer.StripLength;

				if (set.AnalysisMode != AnalysisMode.MoldMaster)
				{
					_tsViewWS.Checked = set.Syncer.WireSplay;
				}
				else
				{
					_tsViewWS.Checked = false;
				}
			}
			else
			{
				_tsViewSP2.Checked = set.Syncer.SealPosition;
				_tsViewWP2.Checked = set.Syncer.WirePosition;
				_tsViewSL2.Checked = set.Syncer.StripLength;
				_tsViewWS2.Checked = set.Syncer.WireSplay;

				if (set.AnalysisMode != AnalysisMode.MoldMaster)
				{
					_tsViewWS2.Checked = set.Syncer.WireSplay;
				}
				else
				{
					_tsViewWS2.Checked = false;
				}
			}
			_setviewignore = true;
		}

		private enum ImageSel { LPA1, LPA2, DUALVIEW}

		/// <summary>
		/// Clicks the learn item of each set that exists and is connected, so learning goes through
		/// the same handlers as the menu.
		/// </summary>
		public void LearnInitiate()
		{
			if (_model.Sets.Count > 0)
			{
				if (_model.Sets[0] != null && _model.Sets[0].Connected)
				{
					_tsLearnImage1.PerformClick();
				}
				if (_model.Sets.Count > 1 && _model.Sets[1] != null && _model.Sets[1].Connected)
				{
					_tsLearnImage2.PerformClick();
				}
			}
		}

		/// <summary>
		/// Carries one view toggle to the handler: the set, the syncer index and the new checked
		/// state. The handlers use indices 0, 2, 3 and 4.
		/// </summary>
		private struct ViewIndicatorInfo
		{
			public readonly LpaSet LpaSet;
			public readonly int Index;
			public readonly bool Enabled;

			public ViewIndicatorInfo(LpaSet set, int index, bool enabled)
			{
				this.LpaSet = set;
				this.Index = index;
				this.Enabled = enabled;
			}
		}

		/// <summary>
		/// Hooks the handlers for the toolbar, the timers and Shown. On Shown, a device with
		/// auto-connect enabled rebuilds its connection from the registry and connects without the
		/// rights check; otherwise the form starts offline.
		/// </summary>
		private void InitAnonDelegates()
		{
			_statusTimer.Tick += delegate
			{
				this._tsStatus.Text = "";
			};
			this.Shown += delegate
			{

				if (_model.Registry.AC.Enabled)
				{
                    ConnectionType type = (ConnectionType)_model.Registry.AC.ConnectionType;
					ConnectionInfo info;
					switch (type)
					{
						case ConnectionType.Serial:
							info = new ConnectionInfo(_model.Registry.AC.ComPort, SerialBaudRate.Baud115Kb); // may not have been used yet, do not assume .Baud9600Bd
							break;
						case ConnectionType.Ethernet:
                        case ConnectionType.TelnetClient:
                            info = new ConnectionInfo(IPAddress.Parse(_model.Registry.AC.IPAddress), _model.Registry.AC.TcpPort);
                            info.DeviceNumber = _model.Registry.AC.DeviceNumber;
                            break;
						case ConnectionType.USB:
							info = new ConnectionInfo();                        
							info.UsbSerialNumber = _model.Registry.AC.UsbSerialNumber;
							info.UsbBaudRate = 460800;
							break;
						default:
							info = new ConnectionInfo();
							break;
					}
					SetConnectionArgs(new ConnectEventArgs(type, info, true), true);
				}
				else
				{
					CommOffline();
				}
			};
			// Writes the flag into the set's syncer. IgnoreSync is set only when the change did
			// not come from UpdateViews.
			Action<ViewIndicatorInfo> viewhandler = delegate(ViewIndicatorInfo info)
			{
				info.LpaSet.Syncer[info.Index] = info.Enabled;
				if (_setviewignore)
				{
					info.LpaSet.IgnoreSync = true;
				}
			};
			this._tsViewSP.CheckStateChanged += delegate
			{
				viewhandler.Invoke(new ViewIndicatorInfo(_model.Sets[0], 0, _tsViewSP.Checked));
			};
			this._tsViewWP.CheckStateChanged += delegate
			{
				viewhandler.Invoke(new ViewIndicatorInfo(_model.Sets[0], 2, _tsViewWP.Checked));
			};
			this._tsViewSL.CheckStateChanged += delegate
			{
				viewhandler.Invoke(new ViewIndicatorInfo(_model.Sets[0], 3, _tsViewSL.Checked));
			};
			this._tsViewWS.CheckStateChanged += delegate
			{
				viewhandler.Invoke(new ViewIndicatorInfo(_model.Sets[0], 4, _tsViewWS.Checked));
			};
			this._tsViewSP2.CheckStateChanged += delegate
			{
				viewhandler.Invoke(new ViewIndicatorInfo(_model.Sets[1], 0, _tsViewSP2.Checked));
			};
			this._tsViewWP2.CheckStateChanged += delegate
			{
				viewhandler.Invoke(new ViewIndicatorInfo(_model.Sets[1], 2, _tsViewWP2.Checked));
			};
			this._tsViewSL2.CheckStateChanged += delegate
			{
				viewhandler.Invoke(new ViewIndicatorInfo(_model.Sets[1], 3, _tsViewSL2.Checked));
			};
			this._tsViewWS2.CheckStateChanged += delegate
			{
				viewhandler.Invoke(new ViewIndicatorInfo(_model.Sets[1], 4, _tsViewWS2.Checked));
			};
			this._tsLearnImage1.Click += delegate
			{
				QueueThread(Comm.Learn, new LpaSet[] { _model.Sets[0] });
			};
			this._tsLearnImage2.Click += delegate
			{
				QueueThread(Comm.Learn, new LpaSet[] { _model.Sets[1] });
			};
			this._tsLearnBoth.Click += delegate
			{
				if (_model.Sets.Count > 1)
				{
					QueueThread(Comm.Learn, new LpaSet[] { _model.Sets[0], _model.Sets[1] });
				}
				else
				{
					QueueThread(Comm.Learn, new LpaSet[] { _model.Sets[0] });
				}
			};
			this._tsSetup.Click += delegate
			{
				this._tsSetup.Enabled = false;
				QueueThread(Comm.Setup);
			};
			// Double-click zoom is turned off on every image while the zoom tool runs, and the
			// Zoomer callback turns it back on.
			this._tsZoom.Click += delegate
			{
				foreach (LpaControl lpa in _lpas)
				{
					lpa.SetDoubleClickZoom(false);
				}
				Zoomer.OnMouseDown(this, _model.GetAllControls(), delegate
				{
					foreach (LpaControl lpa in _lpas)
					{
						lpa.SetDoubleClickZoom(true);
					}
				});
			};
			// The name from NameForm is written to the registry whatever button closes the dialog,
			// and the title then shows the model's text again.
			this._tsName.Click += delegate
			{
				using (NameForm form = new NameForm(_model.Registry.Name))
				{
					form.StartPosition = FormStartPosition.CenterParent;
					form.ShowDialog();
					_model.Registry.Name = form.TheName;
					Text = _model.ToString();
				}
			};
			// Clearing the arguments goes through OnModelConnectionArgsChanged, which takes the
			// form offline.
			_tsCommClose.Click += delegate
			{
				if (Program.CurrentUser.ChangeConnection)
				{
					_model.ConnectionArgs = null;
				}
				else
				{
					Messages.Unauthorized();
				}
			};
			// Checks the ClearCountersAndTrends right once, then clears every image control's
			// counters and every set's trends.
			_tsClearAll.Click += delegate
			{
				if (Program.CurrentUser.ClearCountersAndTrends)
				{
					foreach (LpaControl lpa in _lpas)
					{
						lpa.ClearCounters();
					}
					foreach (LpaSet set in _model.Sets)
					{
						set.ClearTrends();
					}
				}
				else
				{
					Messages.Unauthorized();
				}
			};
			// ClearCounters and ClearTrends return false when not allowed, which is reported as
			// NotAuthorized.
			this._tsClearCounter1.Click += delegate
			{
				if (!_lpas[0].ClearCounters())
				{
					Program.AnalyzeErrorCode(ErrorCode.NotAuthorized);
				}
			};
			this._tsClearCounter2.Click += delegate
			{
				if (!this._lpas[1].ClearCounters())
				{
					Program.AnalyzeErrorCode(ErrorCode.NotAuthorized);
				}
			};
			// Tries every control even after a refusal, and reports NotAuthorized once if any
			// refused.
			this._tsClearCounterBoth.Click += delegate
			{
				ErrorCode result = ErrorCode.None;
				for (int i = 0; i < this._lpas.Count; i++)
				{
					if (!this._lpas[i].ClearCounters())
					{
						result = ErrorCode.NotAuthorized;
					}
				}
				Program.AnalyzeErrorCode(result);
			};
			this._tsClearTrend1.Click += delegate
			{
				if (!this._model.Sets[0].ClearTrends())
				{
					Program.AnalyzeErrorCode(ErrorCode.NotAuthorized);
				}
			};
			this._tsClearTrend2.Click += delegate
			{
				if (!_model.Sets[1].ClearTrends())
				{
					Program.AnalyzeErrorCode(ErrorCode.NotAuthorized);
				}
			};
			this._tsClearTrendBoth.Click += delegate
			{
				ErrorCode result = ErrorCode.None;
				for (int i = 0; i < _model.Sets.Count; i++)
				{
					if (!_model.Sets[i].ClearTrends())
					{
						result = ErrorCode.NotAuthorized;
					}
				}
				Program.AnalyzeErrorCode(result);
			};
		}

		/// <summary>
		/// Maps the saved toolbar dock to a panel, with None treated as Left. On Shown the saved
		/// window state is applied, and size and location are restored only for a normal window.
		/// </summary>
		private void LoadSettings()
		{
			switch (_model.Registry.ToolLocation)
			{
				case AnchorStyles.Bottom:
					_toolCommand.Parent = _toolContainer.BottomToolStripPanel;
					break;
				case AnchorStyles.Left:
				case AnchorStyles.None:
					_toolCommand.Parent = _toolContainer.LeftToolStripPanel;
					break;
				case AnchorStyles.Right:
					_toolCommand.Parent = _toolContainer.RightToolStripPanel;
					break;
				case AnchorStyles.Top:
					_toolCommand.Parent = _toolContainer.TopToolStripPanel;
					break;
			}
			Shown += delegate
			{
				WindowState = _model.Registry.WindowState;
				if (WindowState == FormWindowState.Normal)
				{
					this.Width = _model.Registry.Width;
					this.Height = _model.Registry.Height;
					Location = _model.Registry.WindowLocation;
				}
			};
			LoadGlobalSettings();
		}

		/// <summary>
		/// Applies one tolerance display style to every image control.
		/// </summary>
		internal void SetToleranceDisplay(ToleranceDisplayStyle style)
		{
			foreach (LpaControl lpa in _lpas)
			{
				lpa.SetToleranceDisplay(style);
			}
		}

		/// <summary>
		/// Applies the global program settings: tolerance style, the shared fail-message flag, and
		/// the graph type of every set's trends. The tab handler runs again so the current tab's
		/// controls are placed again.
		/// </summary>
		internal void LoadGlobalSettings()
		{
            SetToleranceDisplay(Program.Settings.ToleranceDisplayStyle);
			Program.ShowFailMessage = Program.Settings.ShowFailMessage;
			LpaSet.ShowFailMessage = Program.ShowFailMessage;
			OnTabControlChanged(null, null);
			foreach (LpaSet set in _model.Sets)
			{
				foreach (Talrenix.Imaging.TrendGraph trend in set.Trends)
				{
					trend.TrendGraphType = Program.Settings.TrendGraphType;
				}
			}
		}

		/// <summary>
		/// Mirrors LoadSettings. Any panel other than top, bottom or right is saved as Left. The
		/// selected tab is saved here too.
		/// </summary>
		private void SaveSettings()
		{
			Control parent = this._toolCommand.Parent;
			if (parent == this._toolContainer.TopToolStripPanel)
			{
				_model.Registry.ToolLocation = AnchorStyles.Top;
			}
			else if (parent == this._toolContainer.BottomToolStripPanel)
			{
				_model.Registry.ToolLocation = AnchorStyles.Bottom;
			}
			else if (parent == this._toolContainer.RightToolStripPanel)
			{
				_model.Registry.ToolLocation = AnchorStyles.Right;
			}
			else
			{
				_model.Registry.ToolLocation = AnchorStyles.Left;
			}

			_model.Registry.Width = Width;
			_model.Registry.Height = Height;
			_model.Registry.WindowLocation = Location;
			_model.Registry.WindowState = WindowState;
			_model.Registry.SelectedTabIndex = _tabControl.SelectedIndex;
		}



		/// <summary>
		/// Only acts while connected, and passes false as the save argument. Popup 2 is requested
		/// only when both the model and the registry have a second set and its UsePopup is set.
		/// Asking to hide an absent popup does nothing.
		/// </summary>
		private void ReloadPopups()
		{
			if (!_model.Connected)
			{
				return;
			}
			bool show2 = _model.Sets.Count > 1 && _model.Registry.Sets.Count > 1 && _model.Registry.Sets[1].UsePopup;
			ShowPopup(1, show2, false);
			if (_model.Registry.Sets.Count > 0)
			{
				ShowPopup(0, _model.Registry.Sets[0].UsePopup, false);
			}
		}

		/// <summary>
		/// Double-clicking the bottom strip builds the context menu once Program.CheckSecretCounter
		/// allows it. The handler then unhooks itself, so the menu is built only once.
		/// </summary>
		private void OnSecretOptions(object sender, EventArgs e)
		{
			ToolStrip ts = sender as ToolStrip;
			if (ts.ContextMenuStrip == null && Program.CheckSecretCounter())
			{
				ts.ContextMenuStrip = new ContextMenuStrip();

				ToolStripMenuItem tsi = new ToolStripMenuItem("Memory Reader ...");
				tsi.Image = Resources.magnifier;
				tsi.Click += ((c, m) =>
				{
					Program.GenerateMemoryReader(_model).Show();
				});
				ts.ContextMenuStrip.Items.Add(tsi);


				tsi = new ToolStripMenuItem("Dynamic Memory Reader ...");
				tsi.Image = Resources.magnifier;
				tsi.Click += ((c, r) =>
				  {
					  new MemoryViewerForm() { StartPosition = FormStartPosition.CenterParent, TopMost = true }.Show();
				  });
				ts.ContextMenuStrip.Items.Add(tsi);

				// Sets the scan image's profile point count for every set to 128 or 256 and
				// invalidates it so it redraws.
				tsi = new ToolStripMenuItem("Width Window");
				tsi.DropDownItems.Add("128");
				tsi.DropDownItems[0].Click += ((c, s) =>
				{
					foreach (LpaSet set in _model.Sets)
					{
						(set.ScanImage.State as ScanImageState).ScanUnits.ProfilePoints = 128;
						set.ScanImage.Invalidate();
					}
				});
				tsi.DropDownItems.Add("256");
				tsi.DropDownItems[1].Click += ((c, y) =>
				{
					foreach (LpaSet set in _model.Sets)
					{
						(set.ScanImage.State as ScanImageState).ScanUnits.ProfilePoints = 256;
						set.ScanImage.Invalidate();
					}
				});
				ts.ContextMenuStrip.Items.Add(tsi);

				// A check item; its checked state turns conductor colouring on or off for every
				// set's scan image.
				tsi = new ToolStripMenuItem("Color conductor");
				tsi.CheckOnClick = true;
				tsi.Click += ((o, ee) =>
				{
					ToolStripMenuItem tsii = o as ToolStripMenuItem;
					foreach (LpaSet set in _model.Sets)
					{
						set.ScanImage.ColorConductor = tsii.Checked;
					}
				});
				ts.ContextMenuStrip.Items.Add(tsi);

				ts.DoubleClick -= OnSecretOptions;
			}
		}

		/// <summary>
		/// Translates every image control, the toolbar and the tab titles, where index 2 is the
		/// dual-view tab. An image tab whose set runs MoldMaster gets the other labels for strip
		/// length, seal position and wire position. The profile label keeps the text after its
		/// first colon: for "Current Profile: lineA" that is " lineA". The log label is kept only
		/// if it names a .lpadb file; any other text, the path error included, becomes the "off"
		/// text.
		/// </summary>
		public void Translate(ResourceManager resources, CultureInfo culture)
		{
			foreach (LpaControl lpa in _lpas)
			{
				lpa.Translate(resources, culture);
			}
			// toolbar
			this._tsTransmit.Text = resources.GetString("status_Transmit");
			this._tsReceive.Text = resources.GetString("status_Receive");
			if (!_model.Connected)
			{
				this._tsComm.Text = resources.GetString("status_Connection");
			}
			for (int i = 0; i < _tabControl.TabCount; i++)
			{
				_tabControl.TabPages[i].Text = (i == 2 ? resources.GetString("image_DualView") : resources.GetString("image_")+ " " + (i + 1)).ToUpper();
			}
			_tsLearn.Text = resources.GetString("command_Learn");
			_tsLearnBoth.Text = resources.GetString("command_LearnBoth");
			_tsLearnImage1.Text = resources.GetString("image_") + " 1";
			_tsLearnImage2.Text = resources.GetString("image_") + " 2";
			_tsProfile.Text = resources.GetString("command_Profile");
			_tsProfileLoad.Text = resources.GetString("command_ProfileLoad");
			_tsProfileSave.Text = resources.GetString("command_ProfileSave");
			_tsView.Text = resources.GetString("command_View");
			this._tsView1.Text = resources.GetString("image_") + " 1";
			this._tsView2.Text = resources.GetString("image_") + " 2";
			this._tsViewSL.Text = resources.GetString("i_SL");
			this._tsViewSP.Text = resources.GetString("i_SP");
			this._tsViewWP.Text = resources.GetString("i_WP");
			this._tsViewWS.Text = resources.GetString("i_WS");
			this._tsViewWW.Text = resources.GetString("i_WW");
			this._tsViewSL2.Text = resources.GetString("i_SL");
			this._tsViewSP2.Text = resources.GetString("i_SP");
			this._tsViewWP2.Text = resources.GetString("i_WP");
			this._tsViewWS2.Text = resources.GetString("i_WS");
			this._tsViewWW2.Text = resources.GetString("i_WW");
			if ((_tabControl.TabPages[0].Controls[0] as LpaControl).GetLPASet().AnalysisMode == AnalysisMode.MoldMaster)
			{
				_tsViewSL.Text = resources.GetString("i_PSL");
				_tsViewSP.Text = resources.GetString("i_PSP");
				_tsViewWP.Text = resources.GetString("i_PEP");
			}
			if (_tabControl.TabCount > 1 && (_tabControl.TabPages[1].Controls[0] as LpaControl).GetLPASet().AnalysisMode == AnalysisMode.MoldMaster)
			{
				_tsViewSL2.Text = resources.GetString("i_PSL");
				_tsViewSP2.Text = resources.GetString("i_PSP");
				_tsViewWP2.Text = resources.GetString("i_PEP");
			}
			this._tsSetup.Text = resources.GetString("command_Setup");

			this._tsClear.Text = resources.GetString("command_Clear");
			this._tsClearAll.Text = resources.GetString("command_ClearAll");
			this._tsClearCounter1.Text = resources.GetString("command_ClearCounters") + " 1";
			this._tsClearCounter2.Text = resources.GetString("command_ClearCounters") + " 2";
			this._tsClearCounterBoth.Text = resources.GetString("command_ClearBothCounters");
			this._tsClearTrend1.Text = resources.GetString("command_ClearTrends") + " 1";
			this._tsClearTrend2.Text = resources.GetString("command_ClearTrends") + " 2";
			this._tsClearTrendBoth.Text = resources.GetString("command_ClearBothTrends");

			this._tsZoom.Text = resources.GetString("command_Zoom");
			this._lblLogging.Text = resources.GetString("command_Logging");
			this._tsLogStartAppend.Text = resources.GetString("command_LoggingStartAppend");
			this._tsLogStartNew.Text = resources.GetString("command_LoggingStartNew");
			this._tsLogStartOpen.Text = resources.GetString("command_LoggingStartOpen");
			this._tsStartLog.Text = resources.GetString("command_LoggingStart");
			this._tsStopLog.Text = resources.GetString("command_LoggingStop");
			this._tsPopup.Text = resources.GetString("command_Popup");
			this._tsName.Text = resources.GetString("command_Name");
			this._tsCommClose.Text = resources.GetString("statis_ConnectionDisconnect");
			// profile
			if (!string.IsNullOrEmpty(_tsCurrentProfile.Text))
			{
				string[] profileNumParts = _tsCurrentProfile.Text.Split(':'); 
				_tsCurrentProfile.Text = string.Format("{0}: {1}", Program.RM.GetString("status_CurrentProfile"), profileNumParts[1]);
			}
			else
			{
				this._tsCurrentProfile.Text = string.Format("{0}: {1}", Program.RM.GetString("status_CurrentProfile"), Program.RM.GetString("status_CurrentProfileNone"));
			}
			
			// logging
			if (_tsLogStatus.Text.IndexOf(".lpadb") > -1)
			{
				string[] logFileParts = _tsLogStatus.Text.Split(':');
				_tsLogStatus.Text = string.Format("{0}: {1}", Program.RM.GetString("status_Logging"), logFileParts[1]);
			}
			else
			{
				this._tsLogStatus.Text = Program.RM.GetString("status_Logging") + ": " + Program.RM.GetString("status_LoggingOff");
			}
		}

		/// <summary>
		/// imgCount 0 means a user action: a login is required, and the user must have EnableLPA,
		/// whose name is kept in UserNameOverride. Any other value reuses that stored name and does
		/// nothing when there is none. A stored profile is required. The Disabled flag is flipped,
		/// applied, and flipped back if applying fails; disabling raises the profile alert. The
		/// current user then returns to the default user.
		/// </summary>
		public void ToggleDisableLPA(int imgCount)
		{
			if (imgCount == 0)
			{
				if (Program.Login.ShowDialog() == DialogResult.OK)
				{
					if (!Program.CurrentUser.EnableLPA)
					{
						Messages.Unauthorized();
						UserNameOverride = "";
						return;
					}
					UserNameOverride = Program.CurrentUser.Username;
				}
				else
				{
					return;
				}
			}
			else
			{
				if (string.IsNullOrEmpty(UserNameOverride))
				{
					return;
				}
			}

			if (String.IsNullOrEmpty(_model.Registry.ProfileFileName))
			{
				Messages.ProfileNotFound();
				return;
			}

			_model.Registry.Disabled = !_model.Registry.Disabled;
			bool isDisabled = _model.Registry.Disabled;

			var disableOK = DisableLPA(isDisabled);
			if (!disableOK)
			{
				_model.Registry.Disabled = !_model.Registry.Disabled;  //toggle because of error
			}

			if (_model.Registry.Disabled)
			{
				string userName = this.UserNameOverride;
				this.RaiseEvent_CreateProfileAlert.Invoke(true, userName);  //just tell internals programs
			}

			Program.CurrentUser = Program.UserDatabase.DefaultUser;

            // A connected device that was just disabled goes through CommOnline again.
            if (_model.Connected && _model.Registry.Disabled) 
            {
                //from previous logic: Let LPA to resend tolerance settings
                this.CommOnline();
            }
        }

        private void _tsDisableLPA_Click(object sender, EventArgs e)
        {
            ToggleDisableLPA(0);
        }

        /// <summary>
        /// Disabling clears every enabled-measurement bit on each set that has measurements, marks
        /// the set to be ignored temporarily, and applies the change; it always returns true.
        /// Enabling needs a stored profile, otherwise it returns false. Before the first call,
        /// initLoad is false, so the first enable only sets initLoad and returns true without
        /// reloading. Later enables reload the profile quietly and return false if that load fails.
        /// </summary>
        private bool DisableLPA(bool disable)
        {
            if (disable)
            {
                _baseControllers = ControlGenerator.Tolerances(_model).Controls;
                foreach (ILpaController controller in _baseControllers)
                {
                    int products = controller.Controller.LpaModel.Sets.Count;
                    for (int i = 0; i < products; i++)
                    {
                        if (controller.Controller.LpaModel.Sets[i].MemoryPeek.Measurements != null)
                        {
                            controller.Controller.LpaModel.Sets[i].MemoryPeek.Measurements.Settings.EnabledBits.SealPosition = false;
                            controller.Controller.LpaModel.Sets[i].MemoryPeek.Measurements.Settings.EnabledBits.SealWidth = false;
                            controller.Controller.LpaModel.Sets[i].MemoryPeek.Measurements.Settings.EnabledBits.SlugWidth = false;
                            controller.Controller.LpaModel.Sets[i].MemoryPeek.Measurements.Settings.EnabledBits.StripLength = false;
                            controller.Controller.LpaModel.Sets[i].MemoryPeek.Measurements.Settings.EnabledBits.WirePosition = false;
                            controller.Controller.LpaModel.Sets[i].MemoryPeek.Measurements.Settings.EnabledBits.WireSplay = false;
                            controller.Controller.LpaModel.Sets[i].MemoryPeek.Measurements.Settings.EnabledBits.WireWidth = false;
                            controller.Controller.LpaModel.Sets[i].TempIgnore = true;
                            controller.Controller.Apply(false, true);
                        }
                    }
                }
                _tsDisableLPA.Text = Program.RM.GetString("command_Enable");

                string path = Application.StartupPath + @"\resources\tick.png";
                _tsDisableLPA.Image = Image.FromFile(path);
                initLoad = true;
                return true;
            }
            else
            {
                string profile = _model.Registry.ProfileFileName;
                if (!String.IsNullOrEmpty(profile))
                {
                    if (initLoad)
                    {
                        _model.Sets[0].TempIgnore = true;
                        if (_model.Sets.Count > 1)
                        {
                            _model.Sets[1].TempIgnore = true;
                        }
                        bool success = LoadProfile(profile, true);
                        if (!success)
                        {
                            return false;
                        }
                        _tsDisableLPA.Text = Program.RM.GetString("command_Disable");
                        string path = Application.StartupPath + @"\resources\cross.png";
                        _tsDisableLPA.Image = Image.FromFile(path);
                    }
                    initLoad = true;
                    return true;
                }

            }
            return false;
        }

        /// <summary>
        /// Posted to the UI thread. The label and icon match DisableLPA's: "Enable" with a tick
        /// when disabled, "Disable" with a cross otherwise.
        /// </summary>
        private void UpdateDisableButton(bool disabled)
        {
            this.BeginInvoke(new MethodInvoker(() =>
            {
                string path;
                if (disabled)
                {
                    _tsDisableLPA.Text = Program.RM.GetString("command_Enable");
                    path = Application.StartupPath + @"\resources\tick.png";
                    _tsDisableLPA.Image = Image.FromFile(path);
                }
                else
                {
                    _tsDisableLPA.Text = Program.RM.GetString("command_Disable");
                    path = Application.StartupPath + @"\resources\cross.png";
                    _tsDisableLPA.Image = Image.FromFile(path);
                }
            }));

        }

        /// <summary>
        /// Disposes the designer component container when it exists, then the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a status strip and a bottom strip with traffic, connection, log and
        /// profile labels, the left command toolbar, and the tab control. The menu order here is
        /// the baseline that OnDoubleInspectionChanged inserts into and removes from. _tsCommClose
        /// is not placed on any strip here; OnModelConnectionArgsChanged adds it to the connection
        /// menu.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageForm));
            ToolStripSeparator toolStripMenuItem1;
            ToolStripSeparator toolStripSeparator4;
            ToolStripSeparator toolStripSeparator1;
            ToolStripSeparator toolStripSeparator2;
            ToolStripSeparator toolStripMenuItem2;
            _tsDisableLPA = new ToolStripButton();
            _tsStatus = new ToolStripLabel();
            _toolStripBottom = new ToolStrip();
            _tsTransmit = new ToolStripLabel();
            _tsReceive = new ToolStripLabel();
            _tsComm = new ToolStripDropDownButton();
            _tsLogStatus = new ToolStripLabel();
            _tsCurrentProfile = new ToolStripLabel();
            _toolCommand = new ToolStrip();
            _tsLearn = new ToolStripDropDownButton();
            _tsLearnImage1 = new ToolStripMenuItem();
            _tsLearnImage2 = new ToolStripMenuItem();
            _tsLearnBoth = new ToolStripMenuItem();
            _tsProfile = new ToolStripDropDownButton();
            _tsProfileLoad = new ToolStripMenuItem();
            _tsProfileSave = new ToolStripMenuItem();
            _tsSetup = new ToolStripButton();
            _tsView = new ToolStripDropDownButton();
            _tsView1 = new ToolStripMenuItem();
            _tsViewSP = new ToolStripMenuItem();
            _tsViewWP = new ToolStripMenuItem();
            _tsViewWW = new ToolStripMenuItem();
            _tsViewSL = new ToolStripMenuItem();
            _tsViewWS = new ToolStripMenuItem();
            _tsView2 = new ToolStripMenuItem();
            _tsViewSP2 = new ToolStripMenuItem();
            _tsViewWP2 = new ToolStripMenuItem();
            _tsViewWW2 = new ToolStripMenuItem();
            _tsViewSL2 = new ToolStripMenuItem();
            _tsViewWS2 = new ToolStripMenuItem();
            _tsClear = new ToolStripDropDownButton();
            _tsClearCounter1 = new ToolStripMenuItem();
            _tsClearCounter2 = new ToolStripMenuItem();
            _tsClearCounterBoth = new ToolStripMenuItem();
            _tsClearTrend1 = new ToolStripMenuItem();
            _tsClearTrend2 = new ToolStripMenuItem();
            _tsClearTrendBoth = new ToolStripMenuItem();
            _tsClearAll = new ToolStripMenuItem();
            _tsZoom = new ToolStripButton();
            _tsName = new ToolStripButton();
            _lblLogging = new ToolStripLabel();
            _tsStartLog = new ToolStripDropDownButton();
            _tsLogStartNew = new ToolStripMenuItem();
            _tsLogStartAppend = new ToolStripMenuItem();
            _tsLogStartOpen = new ToolStripMenuItem();
            _tsStopLog = new ToolStripButton();
            _tsPopup = new ToolStripButton();
            _tsDualView = new ToolStripButton();
            _toolContainer = new ToolStripContainer();
            _tabControl = new TabControl();
            _tsCommClose = new ToolStripMenuItem();
            toolStripSeparator4 = new ToolStripSeparator();
            toolStripSeparator1 = new ToolStripSeparator();
            toolStripSeparator2 = new ToolStripSeparator();
            toolStripMenuItem1 = new ToolStripSeparator();
            toolStripMenuItem2 = new ToolStripSeparator();
            ToolStripSeparator toolStripSeparator3 = new ToolStripSeparator();
            ToolStrip toolStrip2 = new ToolStrip();
            ToolStripSeparator toolStripSeparator5 = new ToolStripSeparator();
            toolStrip2.SuspendLayout();
            _toolStripBottom.SuspendLayout();
            _toolCommand.SuspendLayout();
            _toolContainer.BottomToolStripPanel.SuspendLayout();
            _toolContainer.ContentPanel.SuspendLayout();
            _toolContainer.LeftToolStripPanel.SuspendLayout();
            _toolContainer.SuspendLayout();
            SuspendLayout();
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripMenuItem1
            // 
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            toolStripMenuItem1.Size = new System.Drawing.Size(177, 6);
            // 
            // toolStripMenuItem2
            // 
            toolStripMenuItem2.Name = "toolStripMenuItem2";
            toolStripMenuItem2.Size = new System.Drawing.Size(177, 6);
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new System.Drawing.Size(86, 6);
            // 
            // toolStrip2
            // 
            toolStrip2.Dock = DockStyle.None;
            toolStrip2.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip2.Items.AddRange(new ToolStripItem[] {
            this._tsStatus});
            toolStrip2.Location = new System.Drawing.Point(0, 0);
            toolStrip2.Name = "toolStrip2";
            toolStrip2.Size = new System.Drawing.Size(658, 25);
            toolStrip2.Stretch = true;
            toolStrip2.TabIndex = 1;
            // 
            // _tsStatus
            // 
            _tsStatus.Name = "_tsStatus";
            _tsStatus.Size = new System.Drawing.Size(0, 22);
            // 
            // toolStripSeparator5
            // 
            toolStripSeparator5.Name = "toolStripSeparator5";
            toolStripSeparator5.Size = new System.Drawing.Size(86, 6);
            // 
            // _toolStripBottom
            // 
            _toolStripBottom.Dock = DockStyle.None;
            _toolStripBottom.GripStyle = ToolStripGripStyle.Hidden;
            _toolStripBottom.Items.AddRange(new ToolStripItem[] {
            this._tsTransmit,
            this._tsReceive,
            toolStripSeparator4,
            this._tsComm,
            toolStripSeparator2,
            this._tsLogStatus,
            toolStripSeparator1,
            this._tsCurrentProfile});
            _toolStripBottom.Location = new System.Drawing.Point(0, 25);
            _toolStripBottom.Name = "_toolStripBottom";
            _toolStripBottom.Size = new System.Drawing.Size(658, 25);
            _toolStripBottom.Stretch = true;
            _toolStripBottom.TabIndex = 0;
            _toolStripBottom.DoubleClick += OnSecretOptions;
            // 
            // _tsTransmit
            // 
            _tsTransmit.Name = "_tsTransmit";
            _tsTransmit.Size = new System.Drawing.Size(54, 22);
            _tsTransmit.Text = "Transmit";
            // 
            // _tsReceive
            // 
            _tsReceive.Name = "_tsReceive";
            _tsReceive.Size = new System.Drawing.Size(47, 22);
            _tsReceive.Text = "Receive";
            // 
            // _tsComm
            // 
            _tsComm.Image = global::WireScan.Properties.Resources.disconnect;
            _tsComm.ImageTransparentColor = System.Drawing.Color.Magenta;
            _tsComm.Name = "_tsComm";
            _tsComm.Size = new System.Drawing.Size(98, 22);
            _tsComm.Text = "Connection";
            // 
            // _tsLogStatus
            // 
            _tsLogStatus.Image = global::WireScan.Properties.Resources.book_go;
            _tsLogStatus.Name = "_tsLogStatus";
            _tsLogStatus.Size = new System.Drawing.Size(90, 22);
            _tsLogStatus.Text = "Logging: Off";
            // 
            // _tsCurrentProfile
            // 
            _tsCurrentProfile.Image = global::WireScan.Properties.Resources.page_green;
            _tsCurrentProfile.Name = "_tsCurrentProfile";
            _tsCurrentProfile.Size = new System.Drawing.Size(135, 22);
            _tsCurrentProfile.Text = "Current Profile: None";
            // 
            // _toolCommand
            // 
            _toolCommand.Dock = DockStyle.None;
            _toolCommand.Items.AddRange(new ToolStripItem[] {
            this._tsLearn,
            this._tsProfile,
            this._tsSetup,
            this._tsView,
            this._tsClear,
            this._tsZoom,
            this._tsName,
            toolStripSeparator3,
            this._lblLogging,
            this._tsStartLog,
            this._tsStopLog,
            toolStripSeparator5,
            this._tsPopup,
            this._tsDualView,
            this._tsDisableLPA});
            _toolCommand.Location = new System.Drawing.Point(0, 0);
            _toolCommand.Name = "_toolCommand";
            _toolCommand.Size = new System.Drawing.Size(88, 426);
            _toolCommand.Stretch = true;
            _toolCommand.TabIndex = 0;
            _toolCommand.TabStop = true;
            _toolCommand.Text = "toolStrip1";
            // 
            // _tsLearn
            // 
            _tsLearn.DropDownItems.AddRange(new ToolStripItem[] {
            this._tsLearnImage1,
            this._tsLearnImage2,
            this._tsLearnBoth});
            _tsLearn.Font = new Font("Trebuchet MS", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            _tsLearn.Image = global::WireScan.Properties.Resources.lightning;
            _tsLearn.ImageAlign = ContentAlignment.MiddleLeft;
            _tsLearn.ImageTransparentColor = System.Drawing.Color.Magenta;
            _tsLearn.Name = "_tsLearn";
            _tsLearn.Size = new System.Drawing.Size(86, 26);
            _tsLearn.Text = "Learn";
            _tsLearn.TextAlign = ContentAlignment.MiddleRight;
            // 
            // _tsLearnImage1
            // 
            _tsLearnImage1.Image = global::WireScan.Properties.Resources.lightning_go;
            _tsLearnImage1.Name = "_tsLearnImage1";
            _tsLearnImage1.ShortcutKeys = (Keys.Control | Keys.D1);
            _tsLearnImage1.Size = new System.Drawing.Size(187, 26);
            _tsLearnImage1.Text = "Image 1";
            // 
            // _tsLearnImage2
            // 
            _tsLearnImage2.Image = global::WireScan.Properties.Resources.lightning_go;
            _tsLearnImage2.Name = "_tsLearnImage2";
            _tsLearnImage2.ShortcutKeys = (Keys.Control | Keys.D2);
            _tsLearnImage2.Size = new System.Drawing.Size(187, 26);
            _tsLearnImage2.Text = "Image 2";
            // 
            // _tsLearnBoth
            // 
            _tsLearnBoth.Image = global::WireScan.Properties.Resources.lightning_go;
            _tsLearnBoth.Name = "_tsLearnBoth";
            _tsLearnBoth.ShortcutKeys = (Keys.F3 | Keys.Shift);
            _tsLearnBoth.Size = new System.Drawing.Size(187, 26);
            _tsLearnBoth.Text = "Both";
            // 
            // _tsProfile
            // 
            _tsProfile.DropDownItems.AddRange(new ToolStripItem[] {
            this._tsProfileLoad,
            this._tsProfileSave});
            _tsProfile.Font = new Font("Trebuchet MS", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            _tsProfile.Image = global::WireScan.Properties.Resources.page_green;
            _tsProfile.ImageAlign = ContentAlignment.MiddleLeft;
            _tsProfile.ImageTransparentColor = System.Drawing.Color.Magenta;
            _tsProfile.Name = "_tsProfile";
            _tsProfile.Size = new System.Drawing.Size(86, 26);
            _tsProfile.Text = "Profile";
            _tsProfile.TextAlign = ContentAlignment.MiddleRight;
            // 
            // _tsProfileLoad
            // 
            _tsProfileLoad.Image = global::WireScan.Properties.Resources.page_go;
            _tsProfileLoad.Name = "_tsProfileLoad";
            _tsProfileLoad.Size = new System.Drawing.Size(137, 26);
            _tsProfileLoad.Text = "Load ...";
            _tsProfileLoad.Click += OnProfileLoad;
            // 
            // _tsProfileSave
            // 
            _tsProfileSave.Image = global::WireScan.Properties.Resources.page_save;
            _tsProfileSave.Name = "_tsProfileSave";
            _tsProfileSave.Size = new System.Drawing.Size(137, 26);
            _tsProfileSave.Text = "Save ...";
            _tsProfileSave.Click += OnProfileSave;
            // 
            // _tsSetup
            // 
            _tsSetup.Font = new Font("Trebuchet MS", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            _tsSetup.Image = global::WireScan.Properties.Resources.wrench_orange;
            _tsSetup.ImageAlign = ContentAlignment.MiddleLeft;
            _tsSetup.ImageTransparentColor = System.Drawing.Color.Magenta;
            _tsSetup.Name = "_tsSetup";
            _tsSetup.Size = new System.Drawing.Size(86, 26);
            _tsSetup.Text = "Setup";
            _tsSetup.TextAlign = ContentAlignment.MiddleRight;
            // 
            // _tsView
            // 
            _tsView.DropDownItems.AddRange(new ToolStripItem[] {
            this._tsView1,
            this._tsView2});
            _tsView.Font = new Font("Trebuchet MS", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            _tsView.Image = global::WireScan.Properties.Resources.chart_line_edit;
            _tsView.ImageAlign = ContentAlignment.MiddleLeft;
            _tsView.ImageTransparentColor = System.Drawing.Color.Magenta;
            _tsView.Name = "_tsView";
            _tsView.Size = new System.Drawing.Size(86, 26);
            _tsView.Text = "View";
            _tsView.TextAlign = ContentAlignment.MiddleRight;
            // 
            // _tsView1
            // 
            _tsView1.DropDownItems.AddRange(new ToolStripItem[] {
            this._tsViewSP,
            this._tsViewWP,
            this._tsViewWW,
            this._tsViewSL,
            this._tsViewWS});
            _tsView1.Image = global::WireScan.Properties.Resources.chart_line;
            _tsView1.Name = "_tsView1";
            _tsView1.Size = new System.Drawing.Size(135, 26);
            _tsView1.Text = "Image 1";
            // 
            // _tsViewSP
            // 
            _tsViewSP.Checked = true;
            _tsViewSP.CheckOnClick = true;
            _tsViewSP.CheckState = CheckState.Checked;
            _tsViewSP.Name = "_tsViewSP";
            _tsViewSP.Size = new System.Drawing.Size(223, 26);
            _tsViewSP.Text = "Seal position";
            // 
            // _tsViewWP
            // 
            _tsViewWP.Checked = true;
            _tsViewWP.CheckOnClick = true;
            _tsViewWP.CheckState = CheckState.Checked;
            _tsViewWP.Name = "_tsViewWP";
            _tsViewWP.Size = new System.Drawing.Size(223, 26);
            _tsViewWP.Text = "Wire position";
            // 
            // _tsViewWW
            // 
            _tsViewWW.Checked = true;
            _tsViewWW.CheckOnClick = true;
            _tsViewWW.CheckState = CheckState.Checked;
            _tsViewWW.Name = "_tsViewWW";
            _tsViewWW.Size = new System.Drawing.Size(223, 26);
            _tsViewWW.Text = "Conductor diameter";
            // 
            // _tsViewSL
            // 
            _tsViewSL.Checked = true;
            _tsViewSL.CheckOnClick = true;
            _tsViewSL.CheckState = CheckState.Checked;
            _tsViewSL.Name = "_tsViewSL";
            _tsViewSL.Size = new System.Drawing.Size(223, 26);
            _tsViewSL.Text = "Strip length";
            // 
            // _tsViewWS
            // 
            _tsViewWS.Checked = true;
            _tsViewWS.CheckOnClick = true;
            _tsViewWS.CheckState = CheckState.Checked;
            _tsViewWS.Name = "_tsViewWS";
            _tsViewWS.Size = new System.Drawing.Size(223, 26);
            _tsViewWS.Text = "Wire splay";
            // 
            // _tsView2
            // 
            _tsView2.DropDownItems.AddRange(new ToolStripItem[] {
            this._tsViewSP2,
            this._tsViewWP2,
            this._tsViewWW2,
            this._tsViewSL2,
            this._tsViewWS2});
            _tsView2.Image = global::WireScan.Properties.Resources.chart_line;
            _tsView2.Name = "_tsView2";
            _tsView2.Size = new System.Drawing.Size(135, 26);
            _tsView2.Text = "Image 2";
            // 
            // _tsViewSP2
            // 
            _tsViewSP2.Checked = true;
            _tsViewSP2.CheckOnClick = true;
            _tsViewSP2.CheckState = CheckState.Checked;
            _tsViewSP2.Name = "_tsViewSP2";
            _tsViewSP2.Size = new System.Drawing.Size(223, 26);
            _tsViewSP2.Text = "Seal position";
            // 
            // _tsViewWP2
            // 
            _tsViewWP2.Checked = true;
            _tsViewWP2.CheckOnClick = true;
            _tsViewWP2.CheckState = CheckState.Checked;
            _tsViewWP2.Name = "_tsViewWP2";
            _tsViewWP2.Size = new System.Drawing.Size(223, 26);
            _tsViewWP2.Text = "Wire position";
            // 
            // _tsViewWW2
            // 
            _tsViewWW2.Checked = true;
            _tsViewWW2.CheckOnClick = true;
            _tsViewWW2.CheckState = CheckState.Checked;
            _tsViewWW2.Name = "_tsViewWW2";
            _tsViewWW2.Size = new System.Drawing.Size(223, 26);
            _tsViewWW2.Text = "Conductor diameter";
            // 
            // _tsViewSL2
            // 
            _tsViewSL2.Checked = true;
            _tsViewSL2.CheckOnClick = true;
            _tsViewSL2.CheckState = CheckState.Checked;
            _tsViewSL2.Name = "_tsViewSL2";
            _tsViewSL2.Size = new System.Drawing.Size(223, 26);
            _tsViewSL2.Text = "Strip length";
            // 
            // _tsViewWS2
            // 
            _tsViewWS2.Checked = true;
            _tsViewWS2.CheckOnClick = true;
            _tsViewWS2.CheckState = CheckState.Checked;
            _tsViewWS2.Name = "_tsViewWS2";
            _tsViewWS2.Size = new System.Drawing.Size(223, 26);
            _tsViewWS2.Text = "Wire splay";
            // 
            // _tsClear
            // 
            _tsClear.DropDownItems.AddRange(new ToolStripItem[] {
            this._tsClearCounter1,
            this._tsClearCounter2,
            this._tsClearCounterBoth,
            toolStripMenuItem1,
            this._tsClearTrend1,
            this._tsClearTrend2,
            this._tsClearTrendBoth,
            toolStripMenuItem2,
            this._tsClearAll});
            _tsClear.Font = new Font("Trebuchet MS", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            _tsClear.Image = global::WireScan.Properties.Resources.chart_bar;
            _tsClear.ImageAlign = ContentAlignment.MiddleLeft;
            _tsClear.ImageTransparentColor = System.Drawing.Color.Magenta;
            _tsClear.Name = "_tsClear";
            _tsClear.Size = new System.Drawing.Size(86, 26);
            _tsClear.Text = "Clear";
            _tsClear.TextAlign = ContentAlignment.MiddleRight;
            // 
            // _tsClearCounter1
            // 
            _tsClearCounter1.Image = global::WireScan.Properties.Resources.chart_bar_delete;
            _tsClearCounter1.Name = "_tsClearCounter1";
            _tsClearCounter1.Size = new System.Drawing.Size(180, 26);
            _tsClearCounter1.Text = "Counters 1";
            // 
            // _tsClearCounter2
            // 
            _tsClearCounter2.Image = global::WireScan.Properties.Resources.chart_bar_delete;
            _tsClearCounter2.Name = "_tsClearCounter2";
            _tsClearCounter2.Size = new System.Drawing.Size(180, 26);
            _tsClearCounter2.Text = "Counters 2";
            // 
            // _tsClearCounterBoth
            // 
            _tsClearCounterBoth.Image = global::WireScan.Properties.Resources.chart_bar_delete;
            _tsClearCounterBoth.Name = "_tsClearCounterBoth";
            _tsClearCounterBoth.Size = new System.Drawing.Size(180, 26);
            _tsClearCounterBoth.Text = "Both Counters";
            // 
            // _tsClearTrend1
            // 
            _tsClearTrend1.Image = global::WireScan.Properties.Resources.chart_curve;
            _tsClearTrend1.Name = "_tsClearTrend1";
            _tsClearTrend1.Size = new System.Drawing.Size(180, 26);
            _tsClearTrend1.Text = "Trends 1";
            // 
            // _tsClearTrend2
            // 
            _tsClearTrend2.Image = global::WireScan.Properties.Resources.chart_curve;
            _tsClearTrend2.Name = "_tsClearTrend2";
            _tsClearTrend2.Size = new System.Drawing.Size(180, 26);
            _tsClearTrend2.Text = "Trends 2";
            // 
            // _tsClearTrendBoth
            // 
            _tsClearTrendBoth.Image = global::WireScan.Properties.Resources.chart_curve;
            _tsClearTrendBoth.Name = "_tsClearTrendBoth";
            _tsClearTrendBoth.Size = new System.Drawing.Size(180, 26);
            _tsClearTrendBoth.Text = "Both Trends";
            // 
            // _tsClearAll
            // 
            _tsClearAll.Image = global::WireScan.Properties.Resources.bomb;
            _tsClearAll.Name = "_tsClearAll";
            _tsClearAll.Size = new System.Drawing.Size(180, 26);
            _tsClearAll.Text = "All";
            // 
            // _tsZoom
            // 
            _tsZoom.Font = new Font("Trebuchet MS", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            _tsZoom.Image = global::WireScan.Properties.Resources.magnifier;
            _tsZoom.ImageAlign = ContentAlignment.MiddleLeft;
            _tsZoom.ImageTransparentColor = System.Drawing.Color.Magenta;
            _tsZoom.Name = "_tsZoom";
            _tsZoom.Size = new System.Drawing.Size(86, 26);
            _tsZoom.Text = "Zoom";
            _tsZoom.TextAlign = ContentAlignment.MiddleRight;
            // 
            // _tsName
            // 
            _tsName.Font = new Font("Trebuchet MS", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            _tsName.Image = global::WireScan.Properties.Resources.font;
            _tsName.ImageAlign = ContentAlignment.MiddleLeft;
            _tsName.ImageTransparentColor = System.Drawing.Color.Magenta;
            _tsName.Name = "_tsName";
            _tsName.Size = new System.Drawing.Size(86, 26);
            _tsName.Text = "Name";
            _tsName.TextAlign = ContentAlignment.MiddleRight;
            // 
            // _lblLogging
            // 
            _lblLogging.Font = new Font("Trebuchet MS", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            _lblLogging.Name = "_lblLogging";
            _lblLogging.Size = new System.Drawing.Size(86, 22);
            _lblLogging.Text = "Logging";
            _lblLogging.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // _tsStartLog
            // 
            _tsStartLog.DropDownItems.AddRange(new ToolStripItem[] {
            this._tsLogStartNew,
            this._tsLogStartAppend,
            this._tsLogStartOpen});
            _tsStartLog.Font = new Font("Trebuchet MS", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            _tsStartLog.Image = global::WireScan.Properties.Resources.control_play_blue;
            _tsStartLog.ImageAlign = ContentAlignment.MiddleLeft;
            _tsStartLog.ImageTransparentColor = System.Drawing.Color.Magenta;
            _tsStartLog.Name = "_tsStartLog";
            _tsStartLog.Size = new System.Drawing.Size(86, 26);
            _tsStartLog.Text = "Start";
            _tsStartLog.TextAlign = ContentAlignment.MiddleRight;
            // 
            // _tsLogStartNew
            // 
            _tsLogStartNew.Image = global::WireScan.Properties.Resources.book_add;
            _tsLogStartNew.Name = "_tsLogStartNew";
            _tsLogStartNew.Size = new System.Drawing.Size(156, 26);
            _tsLogStartNew.Text = "New ...";
            _tsLogStartNew.Click += OnLogNew;
            // 
            // _tsLogStartAppend
            // 
            _tsLogStartAppend.Image = global::WireScan.Properties.Resources.book_link;
            _tsLogStartAppend.Name = "_tsLogStartAppend";
            _tsLogStartAppend.Size = new System.Drawing.Size(156, 26);
            _tsLogStartAppend.Text = "Append ...";
            _tsLogStartAppend.Click += OnLogAppend;
            // 
            // _tsLogStartOpen
            // 
            _tsLogStartOpen.Image = global::WireScan.Properties.Resources.book_open;
            _tsLogStartOpen.Name = "_tsLogStartOpen";
            _tsLogStartOpen.Size = new System.Drawing.Size(156, 26);
            _tsLogStartOpen.Text = "Open ...";
            _tsLogStartOpen.Click += OnLogOpen;
            // 
            // _tsStopLog
            // 
            _tsStopLog.Font = new Font("Trebuchet MS", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            _tsStopLog.Image = global::WireScan.Properties.Resources.control_stop_blue;
            _tsStopLog.ImageAlign = ContentAlignment.MiddleLeft;
            _tsStopLog.ImageTransparentColor = System.Drawing.Color.Magenta;
            _tsStopLog.Name = "_tsStopLog";
            _tsStopLog.Size = new System.Drawing.Size(86, 26);
            _tsStopLog.Text = "Stop";
            _tsStopLog.TextAlign = ContentAlignment.MiddleRight;
            _tsStopLog.Click += OnLogStop;
            // 
            // _tsPopup
            // 
            _tsPopup.Enabled = false;
            _tsPopup.Font = new Font("Trebuchet MS", 12F);
            _tsPopup.Image = global::WireScan.Properties.Resources.application_cascade;
            _tsPopup.ImageAlign = ContentAlignment.MiddleLeft;
            _tsPopup.ImageTransparentColor = System.Drawing.Color.Magenta;
            _tsPopup.Name = "_tsPopup";
            _tsPopup.Size = new System.Drawing.Size(86, 26);
            _tsPopup.Text = "Popup";
            _tsPopup.TextAlign = ContentAlignment.MiddleRight;
            _tsPopup.Click += OnPopup;
            // 
            // _tsDualView
            // 
            _tsDualView.Font = new Font("Trebuchet MS", 12F);
            _tsDualView.Image = global::WireScan.Properties.Resources.application_tile_horizontal;
            _tsDualView.ImageAlign = ContentAlignment.MiddleLeft;
            _tsDualView.ImageTransparentColor = System.Drawing.Color.Magenta;
            _tsDualView.Name = "_tsDualView";
            _tsDualView.Size = new System.Drawing.Size(86, 26);
            _tsDualView.Text = "H/V";
            _tsDualView.TextAlign = ContentAlignment.MiddleRight;
            // 
            // _tsDisableLPA
            // 
            _tsDisableLPA.Font = new Font("Trebuchet MS", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            _tsDisableLPA.Image = global::WireScan.Properties.Resources.cross;
            _tsDisableLPA.ImageAlign = ContentAlignment.MiddleLeft;
            _tsDisableLPA.ImageTransparentColor = System.Drawing.Color.Magenta;
            _tsDisableLPA.Name = "_tsDisableLPA";
            _tsDisableLPA.Size = new System.Drawing.Size(86, 26);
            _tsDisableLPA.Text = "Disable";
            _tsDisableLPA.TextAlign = ContentAlignment.MiddleRight;
            _tsDisableLPA.ToolTipText = "Disable/Enable Toggle";
            _tsDisableLPA.Click += _tsDisableLPA_Click;
            // 
            // _toolContainer
            // 
            // 
            // _toolContainer.BottomToolStripPanel
            // 
            _toolContainer.BottomToolStripPanel.Controls.Add(toolStrip2);
            _toolContainer.BottomToolStripPanel.Controls.Add(_toolStripBottom);
            // 
            // _toolContainer.ContentPanel
            // 
            _toolContainer.ContentPanel.Controls.Add(_tabControl);
            _toolContainer.ContentPanel.Size = new System.Drawing.Size(570, 426);
            _toolContainer.Dock = DockStyle.Fill;
            // 
            // _toolContainer.LeftToolStripPanel
            // 
            _toolContainer.LeftToolStripPanel.Controls.Add(_toolCommand);
            _toolContainer.Location = new System.Drawing.Point(0, 0);
            _toolContainer.Name = "_toolContainer";
            _toolContainer.Size = new System.Drawing.Size(658, 501);
            _toolContainer.TabIndex = 0;
            _toolContainer.Text = "toolStripContainer2";
            // 
            // _tabControl
            // 
            _tabControl.Dock = DockStyle.Fill;
            _tabControl.Font = new Font("Trebuchet MS", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            _tabControl.HotTrack = true;
            _tabControl.Location = new System.Drawing.Point(0, 0);
            _tabControl.Multiline = true;
            _tabControl.Name = "_tabControl";
            _tabControl.Padding = new System.Drawing.Point(20, 3);
            _tabControl.SelectedIndex = 0;
            _tabControl.Size = new System.Drawing.Size(570, 426);
            _tabControl.TabIndex = 0;
            _tabControl.SelectedIndexChanged += OnTabControlChanged;
            // 
            // _tsCommClose
            // 
            _tsCommClose.Image = global::WireScan.Properties.Resources.disconnect;
            _tsCommClose.Name = "_tsCommClose";
            _tsCommClose.Size = new System.Drawing.Size(111, 22);
            _tsCommClose.Text = "Disconnect";
            // 
            // ImageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new System.Drawing.Size(658, 501);
            Controls.Add(_toolContainer);
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(320, 240);
            Name = "ImageForm";
            toolStrip2.ResumeLayout(false);
            toolStrip2.PerformLayout();
            _toolStripBottom.ResumeLayout(false);
            _toolStripBottom.PerformLayout();
            _toolCommand.ResumeLayout(false);
            _toolCommand.PerformLayout();
            _toolContainer.BottomToolStripPanel.ResumeLayout(false);
            _toolContainer.BottomToolStripPanel.PerformLayout();
            _toolContainer.ContentPanel.ResumeLayout(false);
            _toolContainer.LeftToolStripPanel.ResumeLayout(false);
            _toolContainer.LeftToolStripPanel.PerformLayout();
            _toolContainer.ResumeLayout(false);
            _toolContainer.PerformLayout();
            ResumeLayout(false);

		}

		#region Private values

        /// <summary>
        /// Forwards to the model's state, so reading or setting the user here reads or changes the
        /// model's current user.
        /// </summary>
        public LpaUser CurrentUser
        {
            get
            {
                return _model.State.CurrentUser;
            }
            set
            {
                _model.State.CurrentUser = value;
            }
        }

        public LpaModel LpaModel
        {
            get
            {
                return _model;
            }
        }

        #region interface properties

        /// <summary>
        /// These interface values are copied from the registry in the constructor. LogFilePath is
        /// assigned only there, while the shift times are also updated by OnAutoLogging.
        /// </summary>
        public string LogFilePath { get; set; }

        public string MachineName { get; set; }

        public string MachineSideID { get; set; }

        public string DefaultPath { get; set; }

        public bool AutoLogEnabled { get; set; }

        public DateTime LogStartDate { get; set; }

        public DateTime LogEndDate { get; set; }

        public string ShiftStartTime { get; set; }

        public string ShiftEndTime { get; set; }

        /// <summary>
        /// Name of the user who last passed the disable/enable login. Alerts raised after a quiet
        /// profile load report this name.
        /// </summary>
        public string UserNameOverride { get; set; }


        #endregion

        /// <summary>
        /// Raised when a profile loads, interactively or quietly, with false, and when the device
        /// is disabled, with true. The constructor's handler turns it into an e-mail alert.
        /// </summary>
        public delegate void CreateProfileAlert(bool disabled, string userName);
        /// <summary>
        /// Raised by StartNewAutoLogFile and CommOnline. The constructor's handler chooses between
        /// starting a new log file and appending.
        /// </summary>
        private delegate void StartNewLogFile(string autoLogPath);

        private event StartNewLogFile RaiseEvent_StartNewLogFile;
        public event CreateProfileAlert RaiseEvent_CreateProfileAlert;

	    readonly LpaModel _model;
        /// <summary>
        /// Latch set when a missing directory is reported and cleared when the directory exists
        /// again, so each loss is reported once.
        /// </summary>
        bool _isPathLostAlert = false;
		/// <summary>
		/// Image controls currently alive, in creation order, so index 0 is image 1; a control
		/// removes itself when disposed.
		/// </summary>
		readonly List<LpaControl> _lpas = new List<LpaControl>();
		readonly System.Windows.Forms.Timer _statusTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Null unless the constructor's Program flag is on.
        /// </summary>
        System.Windows.Forms.Timer _timerAutoLog;
        readonly System.Windows.Forms.Timer _timerTransmit = new System.Windows.Forms.Timer();
		readonly System.Windows.Forms.Timer _timerReceive = new System.Windows.Forms.Timer();
		/// <summary>
		/// Milliseconds a traffic bullet stays coloured after the last packet.
		/// </summary>
		const int BlinkInterval = 250;
        /// <summary>
        /// False while UpdateViews sets check boxes, so the view handler skips IgnoreSync for those
        /// changes.
        /// </summary>
        bool _setviewignore = false;
        /// <summary>
        /// Path of the log last started, removed from Program.Paths by OnLogStop.
        /// </summary>
        private string _currentlogpath;
        /// <summary>
        /// Auto-log check period: 10 * 1000 = 10,000 ms.
        /// </summary>
        const int AutoLogCheckDate = 10 * 1000;

        private System.ComponentModel.IContainer components;
        private TabControl _tabControl;
        private ToolStripButton _tsZoom;
        private ToolStripDropDownButton _tsView;
        private ToolStripButton _tsStopLog;
        private ToolStripLabel _lblLogging;
        private ToolStripLabel _tsLogStatus;
        private ToolStripDropDownButton _tsProfile;
        private ToolStripMenuItem _tsProfileLoad;
        private ToolStripMenuItem _tsProfileSave;
        private ToolStripDropDownButton _tsComm;
        private ToolStripMenuItem _tsCommClose;
        private ToolStripDropDownButton _tsClear;
        private ToolStripMenuItem _tsClearCounter1;
        private ToolStripMenuItem _tsClearCounter2;
        private ToolStripMenuItem _tsClearCounterBoth;
        private ToolStripMenuItem _tsClearTrend1;
        private ToolStripMenuItem _tsClearTrend2;
        private ToolStripMenuItem _tsClearTrendBoth;
        private ToolStripMenuItem _tsClearAll;
        private ToolStripDropDownButton _tsLearn;
        private ToolStripLabel _tsTransmit;
        private ToolStripLabel _tsReceive;
        private ToolStripContainer _toolContainer;
        private ToolStripDropDownButton _tsStartLog;
        private ToolStripMenuItem _tsLogStartNew;
        private ToolStripMenuItem _tsLogStartAppend;
        private ToolStripMenuItem _tsLogStartOpen;
        private ToolStripLabel _tsCurrentProfile;
        private ToolStripLabel _tsStatus;
        private ToolStripMenuItem _tsView2;
        private ToolStripMenuItem _tsView1;
        private ToolStripMenuItem _tsViewSL;
        private ToolStripMenuItem _tsViewWS;
        private ToolStripMenuItem _tsViewWP;
        private ToolStripMenuItem _tsViewSP;
        private ToolStripMenuItem _tsViewWW;
        private ToolStripMenuItem _tsViewSL2;
        private ToolStripMenuItem _tsViewWW2;
        private ToolStripMenuItem _tsViewWP2;
        private ToolStripMenuItem _tsViewSP2;
        private ToolStripMenuItem _tsViewWS2;
        private ToolStrip _toolCommand;
        private ToolStripButton _tsPopup;
        private ToolStripButton _tsSetup;
        private ToolStripButton _tsDualView;
        private ToolStripButton _tsName;
        private ToolStripMenuItem _tsLearnBoth;
        private ToolStripMenuItem _tsLearnImage1;
        private ToolStripMenuItem _tsLearnImage2;
        private ToolStripButton _tsDisableLPA;
        private ToolStrip _toolStripBottom;

        /// <summary>
        /// Values for the profile alert, all already formatted as strings by the CreateProfileAlert
        /// handler.
        /// </summary>
        public class EmailData
        {
            public string User;
            public string TimeStamp;
            public string DateStamp;
            public string ProfileName;
            public string MachineName;
            public string MachineSideID;
            public string ProdTotal;
            public string ProdPass;
            public string ProdFail;
            public string ProdScrap;
        }

        #endregion
        /// <summary>
        /// Tolerance controllers from the most recent disable.
        /// </summary>
        private Talrenix.Lpa.Controller.ILpaController[] _baseControllers;

        /// <summary>
        /// False until DisableLPA first runs. While false, enabling skips the quiet profile reload.
        /// </summary>
        bool initLoad;
	}
}
