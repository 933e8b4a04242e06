/*
 * Runs one device window. The constructor builds an LpaControl tab for image 1, and
 * OnDoubleInspectionChanged adds image 2 and a dual-view tab when DoubleInspection is set. It also
 * subscribes to the model's poll, connection, error, message and log-state events and copies
 * registry values into properties. The Shown handler from InitAnonDelegates sets the saved
 * ConnectionArgs; an Online report then runs CommOnline, which hooks the settings-written events
 * and restores the tab, popups and logging. Settings dialogs read the device on the thread pool
 * through QueueThread, and ShowDialog moves each dialog onto Program.Container's UI thread. A
 * ten-second timer compares the clock with the shift times to open, append to or stop shift log
 * files, and ToggleDisableLPA either clears measurement bits or reloads the saved profile.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Talrenix.Lpa.Library;
using Talrenix.Communications;
using Talrenix.Utilities;
using Talrenix.Lpa.Controller;
using System.Collections.Generic;
using WireScan.Settings;
using Talrenix.PcControls;
using System.Globalization;
using System.Threading;
using Talrenix.Lpa.Interface;
using System.Text;
using System.Net;
using Talrenix.Imaging;
using Talrenix.Lpa.Imaging;
using Talrenix.Lpa.Protocol;
using Talrenix.Lpa.Controls;

namespace WireScan
{
	public partial class ImageForm : Form, ITranslatable
	{
        /// <summary>
        /// Milliseconds an indicator stays lit. Each raw-data event stops and restarts its timer,
        /// so steady traffic keeps the bullet coloured, and 250 ms of silence lets the tick set it
        /// back to white.
        /// </summary>
        private const int BlinkInterval = 250;
        /// <summary>
        /// Interval of _timerAutoLog in milliseconds (10 * 1000 = 10 s). Every tick re-checks the
        /// shift in StartNewAutoLogFile, so a shift start or end is noticed up to ten seconds late.
        /// </summary>
        private const int AutoLogCheckDate = (10 * 1000); // 10 seconds;
        
        /// <summary>
        /// Filled by DisableLPA(true) with the controllers from ControlGenerator.Tolerances. Their
        /// models' sets get their measurement bits cleared and are applied one by one.
        /// </summary>
        private ILpaController[] _baseControllers;

        /// <summary>
        /// Built once in the constructor. OnRawDataReceived and OnRawDataSent only queue these with
        /// BeginInvoke, so no new delegate is created for each buffer.
        /// </summary>
        private MethodInvoker _rawDataReceivedWorker;
        private MethodInvoker _rawDataSentWorker;

        /// <summary>
        /// Subscribed in the constructor to ImageForm_RaiseEvent_StartNewLogFile. Raising it runs
        /// that handler at once on the caller's thread, and the handler ignores the request while
        /// the model is logging.
        /// </summary>
        private event StartNewLogFile RaiseEvent_StartNewLogFile;
        /// <summary>
        /// Subscribed in the constructor to ImageForm_RaiseEvent_CreateProfileAlert. It is raised
        /// after an interactive profile load, after a quiet reload finishes, and when
        /// ToggleDisableLPA leaves the window disabled.
        /// </summary>
        public event CreateProfileAlert RaiseEvent_CreateProfileAlert;

        public delegate void CreateProfileAlert(bool disabled, string userName);
        private delegate void NotifyStatusBarHandler(string message, int period);
        private delegate void StartNewLogFile(string autoLogPath);
        
        /// <summary>
        /// Tab indices, also used as slots in _popups and Registry.Sets. DUALVIEW (2) exists as a
        /// tab only when DoubleInspection adds the second image.
        /// </summary>
        private enum ImageSel
        {
            LPA1 = 0,
            LPA2,
            DUALVIEW
        }

        /// <summary>
        /// Flat string record filled by ImageForm_RaiseEvent_CreateProfileAlert and handed to
        /// Program.SendEmailProfileAlert; every count is already formatted as text.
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

        /// <summary>
        /// Argument bundle for the viewhandler action in InitAnonDelegates: which set, which
        /// tolerance index of its Syncer, and the new checked state of the View menu item.
        /// </summary>
        private struct ViewIndicatorInfo
        {
            public readonly LpaSet LpaSet;
            public readonly int Index;
            public readonly bool Enabled;

            public ViewIndicatorInfo(LpaSet set, int index, bool enabled)
            {
                LpaSet = set;
                Index = index;
                Enabled = enabled;
            }
        }

        private LpaModel _model;

        /// <summary>
        /// Latch for IsDirectoryPathValid, so that _model.State.PathError is called once per loss
        /// of the directory instead of on every ten-second tick; it is cleared as soon as the
        /// directory exists again.
        /// </summary>
        private bool _isPathLostAlert;

        /// <summary>
        /// False until the first DisableLPA call with a profile path, or the first disable. Only
        /// when it is true does enabling reload the profile, so the startup enable does not reload.
        /// </summary>
        private bool initLoad;
                
        /// <summary>
        /// Every LpaControl made by GenerateLpaControl, in creation order. Each control's Disposed
        /// handler removes it, so disposing tab 2 in OnDoubleInspectionChanged keeps the list in
        /// step with the live tabs.
        /// </summary>
        private List<LpaControl> _lpas = new List<LpaControl>();

        /// <summary>
        /// Static, so all windows share one bitmap per colour for the transmit and receive
        /// indicators instead of loading them per form.
        /// </summary>
        private static Bitmap _bulletRed = Properties.Resources.bullet_red;
        private static Bitmap _bulletGreen = Properties.Resources.bullet_green;
        private static Bitmap _bulletWhite = Properties.Resources.bullet_white;

        private System.Windows.Forms.Timer _timerTransmit = new System.Windows.Forms.Timer();
        private System.Windows.Forms.Timer _timerReceive = new System.Windows.Forms.Timer();
        /// <summary>
        /// Created only when Program._enableUpg45292_H is set; otherwise it stays null and
        /// EnableAutoLogTimer does nothing.
        /// </summary>
        private System.Windows.Forms.Timer _timerAutoLog;

        /// <summary>
        /// Static snapshot shared by all windows. SetConnectionArgs scans it for another device
        /// already set to the same port or address, and RefreshCommOptions replaces it under the
        /// same lock on _tsComm.DropDownItems.
        /// </summary>
        private static LpaSettings[] _registrylist = LpaSettings.GetDeviceIds();

        /// <summary>
        /// Two slots indexed by ImageSel.LPA1 and LPA2; null means no popup. ShowPopup fills a
        /// slot, and the popup's Disposed handler or a hide clears it.
        /// </summary>
        private PopupForm[] _popups = new PopupForm[2];

        /// <summary>
        /// Last PollStatus seen. A change re-hooks the raw-data handlers on the current connection;
        /// CommOffline resets it to None, so the first poll after a reconnect hooks them again.
        /// </summary>
        private PollStatus _previoustatus;

        /// <summary>
        /// When true, closing a window whose connection arguments are set but not connected asks
        /// whether Registry.AC.Enabled should stay on for the next start.
        /// </summary>
        internal bool AskReconnect = true;
        /// <summary>
        /// Set by the first authorized close; a later close request skips the cleanup and goes
        /// straight to the base handler.
        /// </summary>
        private bool _closed;

        /// <summary>
        /// Stored in _model.State rather than on the form. The constructor, CommOnline and
        /// CommOffline copy Program.CurrentUser in, and OnFormClosing checks its AddRemoveDevice
        /// right.
        /// </summary>
        public LpaUser CurrentUser
        {
            get { return _model.State.CurrentUser; }
            set { _model.State.CurrentUser = value; }
        }

        public LpaModel LpaModel
        {
            get { return _model; }
        }

        /// <summary>
        /// These are snapshots taken in the constructor and by OnAutoLogging. The auto-log code
        /// reads _model.Registry and Program.Settings directly, while the alert email uses
        /// MachineName and MachineSideID from here.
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
        /// User name recorded by ToggleDisableLPA after a successful login with the EnableLPA
        /// right. It is set to an empty string when the user lacks that right, and OnProfileLoaded
        /// reports it in its alert.
        /// </summary>
        public string UserNameOverride { get; set; }

		/// <summary>
		/// The order of steps matters. Controls must exist before handlers are hooked, tab 1 must
		/// exist before OnTabControlChanged and Translate read TabPages[0].Controls[0], and the
		/// model must be stored before any handler touches _model.
		/// </summary>
		public ImageForm(LpaModel model)
		{
			InitializeComponent();
            
            // A static event that outlives this form; OnFormClosing removes the handler again
            // before Server.Remove.
            Server.ProfileReceived += OnServerProfileReceived;
            
            RaiseEvent_StartNewLogFile += ImageForm_RaiseEvent_StartNewLogFile;
            RaiseEvent_CreateProfileAlert += new CreateProfileAlert(ImageForm_RaiseEvent_CreateProfileAlert);
            
            _tsComm.DropDownOpening += _tsComm_DropDownOpening;
            // Flips the stored DualViewTopDown flag, shows the matching tile icon and reruns
            // OnTabControlChanged, so an open dual view is laid out again with the new
            // orientation.
            _tsDualView.Click += delegate(Object senderObject, EventArgs evargs)
            {
                Program.Settings.DualViewTopDown = !Program.Settings.DualViewTopDown;
                if (Program.Settings.DualViewTopDown)
                {
                    _tsDualView.Image = Properties.Resources.application_tile_vertical;
                }
                else
                {
                    _tsDualView.Image = Properties.Resources.application_tile_horizontal;
                }
                OnTabControlChanged(null, null);
            };
            
            _model = model;
            _model.StatusPoll += OnModelStatusPoll;
            _model.ConnectionStateChanged += OnModelConnectionStateChanged;
            _model.ConnectionArgsChanged += new EventHandler(OnModelConnectionArgsChanged);
            _model.ProcessErrorOccurred += OnProcessError;
            _model.DoubleInspectionChanged += new EventHandler(OnDoubleInspectionChanged);
            _model.SystemMessageReceived += new EventHandler<ResponseParsedEventArgs>(OnSystemMessageReceived);
            _model.State.LogStateChanged += OnLogStateChanged;

            _model.State.RaiseEvent_PathMissing += State_RaiseEvent_PathMissing;    

            // Tab 1 is made here and never removed. OnDoubleInspectionChanged disposes only pages
            // from index 1 on, so TabPages[0] always holds image 1's LpaControl.
            TabPage tabpage = new TabPage(Program.RM.GetString("image_").ToUpper() + " 1");
            tabpage.Parent = _tabControl;
            LpaControl lpa = GenerateLpaControl(1);
            lpa.Parent = tabpage;

            // The model joins Server only when an interface port is configured, while
            // OnFormClosing calls Server.Remove in every case.
            if (!string.IsNullOrEmpty(Program.Settings.InterfacePort))
            {
                Server.Add(model);
            }

            _rawDataReceivedWorker = new MethodInvoker(OnRawDataReceivedInvoked);
            _rawDataSentWorker = new MethodInvoker(OnRawDataSentInvoked);

            // Both indicators start white. Each timer tick sets its bullet white again, so a
            // bullet stays coloured only while traffic keeps restarting the timer.
            _tsReceive.Image = _bulletWhite;
            _tsTransmit.Image = _bulletWhite;
            _timerReceive.Interval = BlinkInterval;
            _timerReceive.Tick += delegate(Object senderObject, EventArgs evargs)
                                  {
                                      _tsReceive.Image = _bulletWhite;
                                  };
            _timerTransmit.Interval = BlinkInterval;
            _timerTransmit.Tick += delegate(Object senderObject, EventArgs evargs)
                                   {
                                       _tsTransmit.Image = _bulletWhite;
                                   };

            // Hooks the menu click and View check handlers, the status-text timer, and a Shown
            // handler that builds ConnectionArgs from Registry.AC when Registry.AC.Enabled is set,
            // or else calls CommOffline.
            InitAnonDelegates();

            // Brings the UI in line with the model before the window shows: adds tab 2 and the
            // dual view when needed, lays out the selected tab, and sets the logging buttons from
            // State.Logging.
            OnDoubleInspectionChanged(null, null);
            OnTabControlChanged(null, null);
            OnLogStateChanged(null, null);
            
            CurrentUser = Program.CurrentUser;

            // Puts the command strip in the panel saved in the registry, hooks the restore of
            // window size and position on Shown, and applies the global tolerance display, fail
            // message and trend settings.
            LoadSettings();

            // Runs after the tabs exist because it renames every tab page and reads TabPages[0]
            // and, if present, TabPages[1] to pick the strip-slug labels.
            Translate(Program.RM, ResourceManager.CultureInfo);

            if (LpaOptions.Pawo)
            {
                _tsLearn.Enabled = false;
            }

            LogFilePath = model.Registry.LogPath;
            MachineName = model.Registry.MachineName;
            MachineSideID = model.Registry.MachineSideID;
            DefaultPath = model.Registry.DefaultPath;
            AutoLogEnabled = model.Registry.AutoLogEnabled;
            LogStartDate = model.Registry.LogStartDate;
            LogEndDate = model.Registry.LogEndDate;
            ShiftStartTime = Program.Settings.ShiftStartTime;
            ShiftEndTime = Program.Settings.ShiftEndTime;

            // Example: "C:\profiles\wire.lpaprof" has its last separator at index 11, Remove(0,
            // 12) leaves "wire.lpaprof", and the Replace below turns it into "wire".
            string profileName = "";
            if (!string.IsNullOrEmpty(model.Registry.ProfileFileName))
            {
                // Without a backslash or slash, profileName stays empty and no profile status is shown.
                int lastBackSlash = model.Registry.ProfileFileName.LastIndexOfAny(new char[] { '\\', '/' });
                if (lastBackSlash != -1)
                {
                    profileName = model.Registry.ProfileFileName.Remove(0, (lastBackSlash + 1));
                }

                // Strip out file extension
                profileName = profileName.Replace(".lpaprof", "");

                if (!string.IsNullOrEmpty(profileName))
                {
                    SetProfileStatus(profileName);
                }
            }

            // The Disable/Enable button and the auto-log timer exist only when
            // Program._enableUpg45292_H is set.
            _tsDisableLPA.Visible = Program._enableUpg45292_H;
            if (Program._enableUpg45292_H)
            {
                // Applies the saved disabled state. DisableLPA(true) clears every measurement
                // enable bit and shows the Enable button, while DisableLPA(false) at startup only
                // sets initLoad because initLoad is still false.
                bool isDisabled = _model.Registry.Disabled;
                if (!DisableLPA(isDisabled))
                {
                    _model.Registry.Disabled = !_model.Registry.Disabled;
                }

                // The timer is created even when auto-logging is off, so EnableAutoLogTimer from
                // CommOnline or OnAutoLogging can start it later. Removing the handler before
                // adding it keeps exactly one subscription.
                _timerAutoLog = new System.Windows.Forms.Timer();
                _timerAutoLog.Tick -= _timerAutoLog_Tick;
                _timerAutoLog.Tick += _timerAutoLog_Tick;
                _timerAutoLog.Interval = AutoLogCheckDate;
                // Starts checking at once only when auto-logging is on and a log path is recorded.
                // CommOnline sets the timer again from Registry.AutoLogEnabled after each connect,
                // whatever the path.
                if (AutoLogEnabled && !string.IsNullOrEmpty(LogFilePath))
                {
                    _timerAutoLog.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Refreshes the known port lists just before the connection menu drops down, so the items
        /// that RefreshCommOptions builds reflect the current ports.
        /// </summary>
        private void _tsComm_DropDownOpening(object sender, EventArgs e)
        {
            PortPoller.CheckForChanges();
        }

        /// <summary>
        /// Called by the model state when the log path is missing. The status bar turns to the red
        /// path error, and a warning loop then runs until an authorized user acknowledges.
        /// </summary>
        private void State_RaiseEvent_PathMissing(string filePath)
        {
            if (Program._enableUpg45292_H)
            {
                UpdateLogStatus(false, filePath);

                // Queued with BeginInvoke, so the caller returns at once instead of waiting on the
                // modal loop below.
                this.BeginInvoke(new MethodInvoker(delegate
                {
                    StringBuilder msg = new StringBuilder();
                    msg.Append(Program.RM.GetString("msg_PathMissingError1"));
                    msg.Append(System.Environment.NewLine);
                    msg.Append(Program.RM.GetString("msg_PathMissingError2"));
                    msg.Append(filePath);
                    msg.Append(Program.RM.GetString("msg_PathMissingError3"));

                    // The result starts as Cancel to enter the loop. The box offers only OK, and a
                    // refused login or a user without LogCreate or LogConfig resets the result to
                    // Cancel, so the warning shows again. Only an authorized login sets
                    // PathMissingAck and ends the loop.
                    DialogResult result = DialogResult.Cancel;
                    while (result == DialogResult.Cancel)
                    {
                        result = MessageBox.Show(msg.ToString(), "Log File Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                        if (result == DialogResult.OK)
                        {
                            // Brings the parent window forward so that the login dialog opened
                            // next is not hidden behind other windows.
                            Program.SetForegroundWindow(this.ParentForm.Handle);
                            if (Program.Login.ShowDialog(this) == DialogResult.OK)
                            {
                                if (!Program.CurrentUser.LogCreate &&
                                    !Program.CurrentUser.LogConfig)
                                {
                                    Messages.Unauthorized();
                                    result = DialogResult.Cancel;
                                }
                                else
                                {
                                    _model.State.PathMissingAck = true;
                                }
                            }
                            else
                            {
                                result = DialogResult.Cancel;
                            }
                        }
                    }
                }));
            }
        }

        /// <summary>
        /// Builds the alert from set 0 only. For example, 90 passes and 10 fails give total 100 and
        /// scrap 10/100 = 0.1, formatted "{0:0.00%}" as "10.00%". A total of 0 skips the division
        /// and reports "0.00%".
        /// </summary>
        private void ImageForm_RaiseEvent_CreateProfileAlert(bool disabled, string userName)
        {
            if (Program._enableUpg45292_H)
            {
                EmailData data = new EmailData();
                data.User = userName;
                data.MachineName = MachineName;
                data.MachineSideID = MachineSideID;
                
                if (disabled)
                {
                    // When disabled, the literal "DISABLED" replaces the profile name, so the
                    // alert shows the state rather than the profile.
                    data.ProfileName = "DISABLED";
                }
                else
                {
                    data.ProfileName = _model.Sets[0].ProfileName;
                }

                // Both stamps use the current culture's default format; Date keeps a midnight time
                // part, so DateStamp's text also carries a zero time.
                data.TimeStamp = DateTime.Now.TimeOfDay.ToString();
                data.DateStamp = DateTime.Now.Date.ToString();

                double scrap = 0;
                int total_pass = _model.Sets[0].Counters.TotalPass;
                int total_fail = _model.Sets[0].Counters.TotalFail;
                int total = total_pass + total_fail;
                
                if (total > 0)
                {
                    scrap = (double)total_fail / (double)total;

                }

                data.ProdTotal = total.ToString();
                data.ProdPass = total_pass.ToString();
                data.ProdFail = total_fail.ToString();
                data.ProdScrap = string.Format("{0:0.00%}", scrap);

                Program.SendEmailProfileAlert(data);
            }
        }

        /// <summary>
        /// Does nothing while a log is running. With a valid directory, a path that differs from
        /// Registry.LogPath is stored and a new log starts there, and the same non-empty path is
        /// appended to. The status bar shows the result either way.
        /// </summary>
        private void ImageForm_RaiseEvent_StartNewLogFile(string autoLogPath)
        {
            if (!_model.State.Logging)
            {
                // Check to see if valid path
                bool isPathValid = IsDirectoryPathValid(autoLogPath);

                if (isPathValid)
                {
                    // On a reconnect CommOnline passes Registry.LogPath itself, so this comparison
                    // is false and the existing file is appended to rather than replaced.
                    if (_model.Registry.LogPath != autoLogPath)
                    {
                        _model.Registry.LogPath = autoLogPath;
                        SetToLogging(autoLogPath);
                    }
                    else if (!string.IsNullOrEmpty(autoLogPath))
                    {
                        AppendLog(autoLogPath);
                    }
                }

                UpdateLogStatus(isPathValid, autoLogPath);
            }
        }

        /// <summary>
        /// Checks only that the containing directory exists, not the file. For example,
        /// "D:\logs\a.lpadb" tests "D:\logs". The first failure calls _model.State.PathError once,
        /// guarded by _isPathLostAlert.
        /// </summary>
        public bool IsDirectoryPathValid(string path)
        {
            string dirPath = System.IO.Path.GetDirectoryName(path);
            bool isPathValid = (System.IO.Directory.Exists(dirPath));

            if (!isPathValid && !_isPathLostAlert)
            {
                _isPathLostAlert = true;
                _model.State.PathError(path);
            }
            else if (isPathValid)
            {
                _isPathLostAlert = false;
            }

            return isPathValid;
        }

        /// <summary>
        /// Can be called from any thread because the label update is queued with BeginInvoke. A
        /// valid path shows only the file name, with the full path in the tooltip, and an invalid
        /// one shows the red path-error text.
        /// </summary>
        private void UpdateLogStatus(bool isPathValid, string path)
        {

            this.BeginInvoke(new MethodInvoker(delegate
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
        /// No-op when _timerAutoLog was never created because Program._enableUpg45292_H is off.
        /// </summary>
        public void EnableAutoLogTimer(bool fEnable)
        {
            if (_timerAutoLog != null)
            {
                _timerAutoLog.Enabled = fEnable;
            }
        }

        private void _timerAutoLog_Tick(object sender, EventArgs e)
        {
            StartNewAutoLogFile();
        }

        /// <summary>
        /// Called by each timer tick and by OnAutoLogging. Outside the shift, or past the recorded
        /// end, a running log is stopped with a null sender. Inside the shift with no end date
        /// recorded or no log running, a new file name is built and StartNewLogFile is raised.
        /// </summary>
        private void StartNewAutoLogFile()
        {
            DateTime logStartDate;
            bool shiftOver = IsShiftOver(out logStartDate);

            if (shiftOver)
            {
                if (_model.State.Logging)
                {
                    // A null sender makes OnLogStop pass false to _model.LogStop, which keeps the
                    // shift log bound, as that method's comment explains.
                    OnLogStop(true, null);
                }
            }
            else
            {
                // A MinValue end date means no shift log was started yet, or OnLogStop or
                // OnAutoLogging cleared it. Either that or a stopped log starts a fresh one.
                if ((_model.Registry.LogEndDate == DateTime.MinValue) ||
                        !_model.State.Logging)
                {
                    // The handler of RaiseEvent_StartNewLogFile ignores requests while logging, so
                    // a running log has to be stopped before the new file is requested.
                    if (_model.State.Logging)
                    {
                        OnLogStop(true, null);
                    }
                    // This is a new log
                    DateTime endDate;
                    DateTime shiftstart;
                    // Example: a shift from 22:00 to 06:00 started at 22:30. endDate parses as
                    // 06:00 today, 06:00 is earlier than 22:00, so one day is added and the log
                    // ends at 06:00 tomorrow. For 06:00 to 14:00 the end stays today at 14:00.
                    if (DateTime.TryParse(Program.Settings.ShiftEndTime, out endDate) &&
                        DateTime.TryParse(Program.Settings.ShiftStartTime, out shiftstart) &&
                        System.TimeSpan.Compare(endDate.TimeOfDay, shiftstart.TimeOfDay) < 0)
                    {
                        endDate = endDate.AddDays(1);
                    }

                    // IsShiftOver compares the clock with this value on later ticks, and reaching
                    // it ends the log.
                    _model.Registry.LogEndDate = endDate;

                    // Build filename using: Line_MDS_yyyyMMdd.lpadb
                    System.Text.StringBuilder filename = new System.Text.StringBuilder();
                    // logStartDate is the moment IsShiftOver ran, so the name carries the day the
                    // file was opened, not the day the shift began.
                    filename.Append(_model.Registry.DefaultPath);
                    filename.Append(System.IO.Path.DirectorySeparatorChar);
                    filename.Append(_model.Registry.MachineName);
                    filename.Append("_");
                    filename.Append(_model.Registry.MachineSideID);
                    filename.Append(logStartDate.ToString("_yyyyMMdd"));
                    filename.Append(".lpadb");

                    string autologpath = filename.ToString();

                    // Raised directly on the timer's thread. The handler checks the directory and
                    // then starts a new file, or appends when the path equals Registry.LogPath.
                    RaiseEvent_StartNewLogFile(autologpath);
                }

                // Refreshes the status label every tick from State.IsPathValid, so a directory
                // that disappears mid-shift turns the label red.
                if (_model.State.Logging)
                {
                    // Check to see if valid path
                    string path = _model.Registry.LogPath;
                    bool isFileValid = _model.State.IsPathValid;

                    UpdateLogStatus(isFileValid, path);
                }
            }
        }

        /// <summary>
        /// Returns false only when the clock is inside the shift and either no end date is recorded
        /// or the clock is before it. A failed parse of either shift time returns true. startDate
        /// is always set to the current time.
        /// </summary>
        private bool IsShiftOver(out DateTime startDate)
        {
            DateTime endDate = _model.Registry.LogEndDate;
            DateTime now = DateTime.Now;

            startDate = now;

            DateTime shiftEndTime;
            DateTime shiftStartTime;
            if (DateTime.TryParse(Program.Settings.ShiftEndTime, out shiftEndTime) && 
                DateTime.TryParse(Program.Settings.ShiftStartTime, out shiftStartTime))
            {
                startDate = now;

                // Check for shift that crosses day boundaries
                bool crossDayBoundry = false;
                // An end time earlier than the start time means the shift runs past midnight, for
                // example 22:00 to 06:00.
                if (System.TimeSpan.Compare(shiftEndTime.TimeOfDay, shiftStartTime.TimeOfDay) < 0)
                {
                    crossDayBoundry = true;
                }

                bool isInsideShift = false;
                if (!crossDayBoundry)
                {
                    // Same-day shift, start inclusive and end exclusive. With 06:00 to 14:00,
                    // 06:00 and 13:59 are inside, while 14:00 and 05:59 are outside.
                    if ((System.TimeSpan.Compare(now.TimeOfDay, shiftEndTime.TimeOfDay) < 0) &&
                        (System.TimeSpan.Compare(now.TimeOfDay, shiftStartTime.TimeOfDay) >= 0))
                    {
                        isInsideShift = true;
                    }
                    else
                    {
                        isInsideShift = false;
                    }
                }
                else if ((System.TimeSpan.Compare(now.TimeOfDay, shiftEndTime.TimeOfDay) < 0) ||
                         (System.TimeSpan.Compare(now.TimeOfDay, shiftStartTime.TimeOfDay) >= 0))
                {                    
                    isInsideShift = true;
                }
                else
                {
                    isInsideShift = false;
                }

                if (isInsideShift)
                {
                    // A recorded end date wins over the shift times: once now reaches it, the
                    // method returns true even if the time of day is still inside the shift.
                    if (endDate != DateTime.MinValue)
                    {
                        if (DateTime.Compare(now, endDate) < 0)
                        {
                            // Keep appending log
                            return false;
                        }
                    }
                    else
                    {
                        // No end date yet means no shift log was started, so the caller goes on
                        // and starts one.
                        return false;
                    }
                }
            }

            return true;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Mono's Application.Exit raises closing twice for an MDI child (through its parent and
            // on its own); the window is put away only once.
            if (_closed)
            {
                base.OnFormClosing(e);
                return;
            }
            // Only users with AddRemoveDevice may close the window; anyone else gets the close
            // cancelled and an unauthorized message.
            if (CurrentUser.AddRemoveDevice)
            {
                _closed = true;
                if (AskReconnect)
                {
                    // Asks only when arguments are set but the device is not connected. The answer
                    // becomes Registry.AC.Enabled, which the Shown handler checks before
                    // connecting on the next start.
                    if (_model.ConnectionArgs != null && !_model.Connected)
                    {
                        _model.Registry.AC.Enabled = Messages.ReconnectFuture() == DialogResult.Yes;
                    }
                }

                Server.ProfileReceived -= OnServerProfileReceived;
                Server.Remove(_model);

                // Each open popup is closed with false passed to Terminate, the same as
                // CommOffline's calls through ShowPopup.
                for (int i = 0; i < _popups.Length; ++i)
                {
                    if (_popups[i] != null)
                    {
                        _popups[i].Terminate(false);
                    }
                }

                EnableAutoLogTimer(false);
                  
                // SaveSettings writes window and tool-strip layout into _model.Registry, so it has
                // to run before the model is disposed.
                SaveSettings();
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
        /// Re-queues itself on the UI thread with BeginInvoke, so the raiser does not wait on the
        /// message box.
        /// </summary>
        private void OnProcessError(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(OnProcessError), new object[] {sender, e});
            }
            else
            {
                Messages.ProcessError();
            }
        }

        public override string ToString()
        {
            return _model.ToString();
        }

        /// <summary>
        /// Accepts -1, which TabControl treats as no selection, up to TabCount - 1; any other index
        /// is ignored.
        /// </summary>
        internal void SetTab(int index)
        {
            if (index < _tabControl.TabCount && index >= -1)
            {
                _tabControl.SelectedIndex = index;
            }
        }

        internal void SetToleranceDisplay(ToleranceDisplayStyle style)
        {
            foreach (LpaControl lpa in _lpas)
            {
                lpa.SetToleranceDisplay(style);
            }
        }

        #region Events

        /// <summary>
        /// Runs on the UI thread, blocking the raiser through Invoke. Writes made in learning mode
        /// skip the "written" notice and the draggable refresh, but the View menu checks are always
        /// updated from the set.
        /// </summary>
        private void OnTolerancesWritten(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                Invoke(new EventHandler(OnTolerancesWritten), new object[] { sender, e });
                return;
            }

            // The sender is expected to be the LpaSet whose measurements were written, since
            // CommOnline subscribes this handler on each set.
            LpaSet set = sender as LpaSet;

            if (set.MemoryPeek.Measurements.Settings.ModeFlag != ModeFlags.Learning)
            {
                OnSettingsWritten("msg_ToleranceWritten");
                
                foreach (LpaSet lpaset in _model.Sets)
                {
                    lpaset.SetTolerancesDraggable(CurrentUser.Tolerances);
                }
            }

            UpdateViews(set);              
        }
                
        private void OnCcdSettingsWritten(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                Invoke(new EventHandler(OnCcdSettingsWritten));
                return;
            }
            
            OnSettingsWritten("msg_CcdWritten");
        }

        private void OnInterfaceSettingsWritten(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                Invoke(new EventHandler(OnInterfaceSettingsWritten));
                return;
            }

            OnSettingsWritten("msg_InterfaceWritten");
        }

        /// <summary>
        /// Any write of device settings clears the profile label and every set's ProfileName, so
        /// the window no longer names a profile, and shows the notice for five seconds.
        /// </summary>
        private void OnSettingsWritten(string statusbarkey)
        { 
            MethodInvoker cbDelegate = new MethodInvoker(delegate 
            {
                _tsCurrentProfile.Text = Program.RM.GetString("status_CurrentProfile") + ": " + Program.RM.GetString("status_CurrentProfileNone");
                NotifyStatusBar(Program.RM.GetString(statusbarkey));

                foreach (LpaSet lpaset in _model.Sets)
                {
                    lpaset.ProfileName = null;
                }
            });
            
            if (InvokeRequired)
            {
                Invoke(cbDelegate);
            }
            else
            {
                cbDelegate();
            }
        }

        /// <summary>
        /// Rebuilds every tab after the first. Tab 0 is selected first, and each disposed page
        /// leaves the collection, so the while loop ends when only image 1 remains. Disposing a
        /// page disposes its LpaControl, whose Disposed handler removes it from _lpas.
        /// </summary>
        private void OnDoubleInspectionChanged(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                Invoke(new EventHandler(OnDoubleInspectionChanged));
                return;
            }

            _tabControl.SelectedIndex = 0;

            while (_tabControl.TabCount > 1)
            {
                _tabControl.TabPages[1].Dispose();
            }

            // With DoubleInspection, imageCount is 2: the loop builds "IMAGE 2" for set index 1,
            // and the dual-view page lands at index 2, matching ImageSel.DUALVIEW.
            int imageCount = ((_model.DoubleInspection) ? 2 : 1);

            for (int i = 1; i < imageCount; ++i)
            {
                TabPage tabpage = new TabPage(Program.RM.GetString("image_").ToUpper() + " " + (i + 1));
                tabpage.Parent = _tabControl;
                LpaControl lpa = GenerateLpaControl(i + 1);
                lpa.Parent = tabpage;
            }

            if (imageCount == 2)
            {
                TabPage tabpage = new TabPage(Program.RM.GetString("image_DualView").ToUpper());
                // The MultiView starts empty; OnTabControlChanged hands it both images and
                // counters when the dual-view tab is selected.
                MultiView multiview = new MultiView();
                multiview.Dock = DockStyle.Fill;
                tabpage.Controls.Add(multiview);
                tabpage.Parent = _tabControl;                
            }

            // Popups are reopened for the new set count, and ReloadPopups does nothing while
            // disconnected.
            ReloadPopups();

            // Starting from the single-image menu (Counters 1, sep, Trends 1, sep, All), inserting
            // at 1, 2, 5 and 6 gives Counters 1, 2, Both, sep, Trends 1, 2, Both, sep, All again.
            if (_model.DoubleInspection)
            {
                _tsLearn.DropDownItems.Add(_tsLearnImage2);
                _tsLearn.DropDownItems.Add(_tsLearnBoth);

                _tsClear.DropDownItems.Insert(1, _tsClearCounter2);
                _tsClear.DropDownItems.Insert(2, _tsClearCounterBoth);
                _tsClear.DropDownItems.Insert(5, _tsClearTrend2);
                _tsClear.DropDownItems.Insert(6, _tsClearTrendBoth);

                // Dual mode nests the view items under Image 1 and Image 2. OnAnalysisChanged
                // tells the two layouts apart by _tsView holding more than two items.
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

                // Single mode moves the four items straight under View, since adding an item to
                // another collection takes it from its old one.
                _tsView.DropDownItems.Add(_tsViewSP);
                _tsView.DropDownItems.Add(_tsViewWP);
                _tsView.DropDownItems.Add(_tsViewSL);
                _tsView.DropDownItems.Add(_tsViewWS);
            }
        }

        /// <summary>
        /// wirenumber is 1-based, so 1 uses _model.Sets[0]. The set gets this control's scan image
        /// and trend graphs, its parse and analysis events are hooked, and the control is
        /// registered in _lpas.
        /// </summary>
        private LpaControl GenerateLpaControl(int wirenumber)
        {
            ScanImage scanImage;
            TrendGraph[] trendGraphs;

            LpaControl lpa = new LpaControl();

            lpa.GetControls(out scanImage, out trendGraphs);

            LpaSet lpaset = _model.Sets[wirenumber - 1];
            lpaset.InitializeImageAndTrends(scanImage, trendGraphs);
            lpaset.DoneParsing += OnDoneParsing;
            lpaset.AnalysisChanged += OnAnalysisChanged;

            ScanImageState state = lpaset.ScanImage.State as ScanImageState;

            // Fresh fonts are given to the scan image state of every control built, for normal
            // text, learn and missing messages, and the legend.
            state.Fonts.Normal = new Font("Verdana", 8, FontStyle.Bold);
            state.Fonts.Learn = new Font("Verdana", 16, FontStyle.Bold);
            state.Fonts.Missing = new Font("Verdana", 16, FontStyle.Bold);
            state.Fonts.Legend = new Font("Verdana", 7.5F, FontStyle.Regular);

            lpa.Initialize(_model, lpaset);
            lpa.Dock = DockStyle.Fill;
            // Keeps _lpas limited to live controls; menu handlers index it directly, for example
            // _lpas[1] for Counters 2.
            lpa.Disposed += delegate(Object sender, EventArgs e)
                            {
                                _lpas.Remove(sender as LpaControl);
                            };
            _lpas.Add(lpa);

            return lpa;
        }

        /// <summary>
        /// Runs for each parsed result of a set and refreshes that set's View menu checks from its
        /// Syncer.
        /// </summary>
        private void OnDoneParsing(object sender, ParsedEventArgs e)
        {
            LpaSet lpa = sender as LpaSet;

            if (lpa != null)
            {
                UpdateViews(lpa);
            }
        }
        
        /// <summary>
        /// Runs on the UI thread, re-queuing itself with BeginInvoke if needed. It binds the
        /// background logger, enables auto-connect and popups, hooks settings-written events once,
        /// restores the saved tab, refreshes each set's tolerances, reloads popups, checks firmware
        /// compatibility and resumes logging.
        /// </summary>
        private void CommOnline()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(CommOnline));
                return;
            }

            if (Program.Settings.UseBgLogger)
            {
                Program.BgLogger.Bind(_model.Connection);
            }
           
            _model.Registry.AC.Enabled = true;
            _tsPopup.Enabled = true;

            // Make sure we are only attached to the written events once
            _model.OutputSettingsWritten -= OnInterfaceSettingsWritten;
            _model.OutputSettingsWritten += OnInterfaceSettingsWritten;
            _model.GlobalSettingsWritten -= OnCcdSettingsWritten;
            _model.GlobalSettingsWritten += OnCcdSettingsWritten;

            foreach(LpaSet lpaset in _model.Sets)
            {
                lpaset.MeasurementsWritten -= OnTolerancesWritten;
                lpaset.MeasurementsWritten += OnTolerancesWritten;
            }

            // The dual-view tab is never restored on connect, and a saved index beyond the current
            // tab count is ignored.
            if ((_model.Registry.SelectedTabIndex != (int)ImageSel.DUALVIEW) &&
                (_model.Registry.SelectedTabIndex < _tabControl.TabCount))
            {
                SetTab(_model.Registry.SelectedTabIndex);
            }
            CurrentUser = Program.CurrentUser;
            // For each set this refreshes the View menu enable states, copies the enabled
            // tolerances into the Syncer, and allows dragging only if the user holds the
            // Tolerances right.
            foreach(LpaSet lpaset in _model.Sets)
            {
                OnAnalysisChanged(lpaset, null);
                lpaset.Syncer.SetFrom(lpaset.GetEnabledTolerances());
                lpaset.SetTolerancesDraggable(CurrentUser.Tolerances);
            }
            ReloadPopups();
            
            // Returns null when firmware and software match, or else the minimum version to show
            // in the notice.
            string minVersion = Compatibility.Check(_model);
            
            if (minVersion != null)
            {
                MessageBox.Show(String.Format("There appears to be a firmware/software incompatibility.  Some features may not work properly.  Please use WireScan version {0}.", minVersion), "WireScan.NET", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // The auto-log timer follows the registry flag, but only when
            // Program._enableUpg45292_H is set; otherwise it is stopped.
            bool autoLogEnabled = _model.Registry.AutoLogEnabled;

            if (!Program._enableUpg45292_H)
            {
                autoLogEnabled = false;
            }

            EnableAutoLogTimer(autoLogEnabled);

            string logFilePath = _model.Registry.LogPath;
            
            // Resumes logging only into a file that still exists. With auto-logging, the handler
            // sees the same path as Registry.LogPath and appends, and otherwise a user with
            // LogAppend appends directly.
            if (!string.IsNullOrEmpty(logFilePath) && System.IO.File.Exists(logFilePath))
            {
                if (_model.Registry.AutoLogEnabled)
                {
                    RaiseEvent_StartNewLogFile(logFilePath);
                }
                else if(Program.CurrentUser.LogAppend)
                {
                    AppendLog(logFilePath);

                    UpdateLogStatus(true, logFilePath);
                }
            }
        }

        /// <summary>
        /// A null argument set means the connection was dropped: the UI goes offline and
        /// Registry.AC.Enabled is cleared. Otherwise the status item shows the device's program id
        /// if known, or else the COM port, IP address or "USB-" plus the serial number.
        /// </summary>
        private void OnModelConnectionArgsChanged(object sender, EventArgs e)
        {
            ConnectEventArgs args = _model.ConnectionArgs;

            if (args == null)
            {
                CommOffline();
                _model.Registry.AC.Enabled = false;
                return;
            }

            if (_model.MemoryPeek.IdRequest != null)
            {
                _tsComm.Text = _model.MemoryPeek.IdRequest.ProgramId;
            }
            else
            {
                switch(args.ConnectionType)
                {
                    case ConnectionType.Serial:
                        _tsComm.Text = args.ConnectionInfo.ComPort;
                        break;
                    case ConnectionType.Tcp:
                        _tsComm.Text = args.ConnectionInfo.IPAddress.ToString();
                        break;
                    case ConnectionType.Usb:
                        _tsComm.Text = "USB-" + args.ConnectionInfo.UsbSerialNumber;
                        break;
                }
            }
            
            _tsComm.Image = Properties.Resources.connect;
            // While connected, the connection menu holds only Disconnect; RefreshCommOptions
            // rebuilds the port list when the window goes offline.
            _tsComm.DropDownItems.Clear();
            _tsComm.DropDownItems.Add(_tsCommClose);
        }

        /// <summary>
        /// Queued onto the UI thread if needed. Offline shows a message only for NullPort, with
        /// CommFailure and NotFound silent, and then clears ConnectionArgs; Online runs CommOnline.
        /// </summary>
        private void OnModelConnectionStateChanged(object sender, ConnectionStateEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new TypedEventHandler<ConnectionStateEventArgs>(OnModelConnectionStateChanged), new object[] { sender, e });
            }
            else if(e.ConnectionState == ConnectionState.Offline)
            {
                ConnectEventArgs args = _model.ConnectionArgs;
                
                switch(e.ConnectError)
                {
                    case ConnectError.CommFailure:
                        break;
                    case ConnectError.NotFound:
                        break;
                    case ConnectError.NullPort:
                        MessageBox.Show("You have selected a invalid COM port.", "WireScan.NET", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                }

                _model.ConnectionArgs = null;
            }
            else if(e.ConnectionState == ConnectionState.Online)
            {
                CommOnline();
            }
        }

        /// <summary>
        /// On any change of poll status the raw-data handlers are re-hooked on the current
        /// connection. Removing each before adding leaves exactly one subscription even when the
        /// connection object is the same.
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

            // Each successful poll queues the title and tolerance-drag refresh onto the UI thread.
            if (status == PollStatus.Success)
            {
                BeginInvoke(new MethodInvoker(PollStatusOnlineInvoked));
            }
        }

        /// <summary>
        /// Ids of 255 or more get the title "QPM Client LPA " plus the serial number, taken from
        /// the memory-peek cache or else read from the device. Lower ids use the model's ToString.
        /// </summary>
        private void PollStatusOnlineInvoked()
        {
            if (_model.MemoryPeek.IdRequest != null)
            {
                _tsComm.Text = _model.MemoryPeek.IdRequest.ProgramId;
            }

            if (_model.Id >= 255)
            {
                this.Text = "QPM Client LPA ";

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
                    this.Text += deviceInfo.SerialNumber;
                }
            }
            else
            {
                this.Text = _model.ToString();
            }

            LpaUser user = CurrentUser;

            foreach (LpaSet set in _model.Sets)
            {
                // Dragging tolerances needs both the user's Tolerances right and a live
                // connection.
                set.SetTolerancesDraggable(user.Tolerances && _model.Connected);
            }
        }
        
        /// <summary>
        /// Restarting the timer keeps the red bullet lit for a full BlinkInterval after the last
        /// buffer. A call queued before the form's parts were disposed is swallowed by the
        /// ObjectDisposedException catch.
        /// </summary>
        private void OnRawDataReceivedInvoked()
        {
            try
            {
                _timerReceive.Stop();
                _timerReceive.Start();
                _tsReceive.Image = _bulletRed;
            }
            catch (ObjectDisposedException) { }
        }

        private void OnRawDataReceived(object sender, BufferEventArgs e)
        {
            BeginInvoke(_rawDataReceivedWorker);
        }

        private void OnRawDataSentInvoked()
        {
            _timerTransmit.Stop();
            _timerTransmit.Start();
            _tsTransmit.Image = _bulletGreen;
        }

        private void OnRawDataSent(object sender, BufferEventArgs e)
        {
            BeginInvoke(_rawDataSentWorker);
        }

        /// <summary>
        /// Checks run in this order: logging, which blocks a load unless auto-logging is on, then
        /// the ProfileLoad right, then the connection. A successful load clears the disabled state,
        /// shows the Disable button, relearns both images and sends an alert for the current user.
        /// </summary>
        public void OnProfileLoad(object sender, EventArgs e)
        {
            if (_model.State.Logging)
            {
                if(!_model.Registry.AutoLogEnabled)
                {
                    // Not allowed to load profile while logging
                    Program.AnalyzeErrorCode(ErrorCode.LogMode);
                    return;
                }
            }

            if (!Program.CurrentUser.ProfileLoad)
            {
                Program.AnalyzeErrorCode(ErrorCode.Unauthorized);
                return;
            }

            if (!_model.Connected)
            {
                Program.AnalyzeErrorCode(ErrorCode.NoConnection);
                return;
            }                                  

            // Sets the shared open dialog to the profile filter and extension before showing it
            // from the profile folder.
            Program.ModifyDialog(Program.OpenFileDialog, DialogType.Profiles, "LPA Profile|*.lpaprof", ".lpaprof");

            Program.OpenFileDialog.InitialDirectory = Program._profilePath;

            if (Program.OpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                string profileFile = Program.OpenFileDialog.FileName;
                if (LoadProfile(profileFile))
                {
                    _model.Registry.Disabled = false;
                    UpdateDisableButton(false);
                    // PerformClick runs the Learn Both handler, which queues a learn for set 0
                    // and, if present, set 1.
                    _tsLearnBoth.PerformClick();

                    RaiseEvent_CreateProfileAlert(false, Program.CurrentUser.Username);
                }
            }
        }

        private bool LoadProfile(string profileFile)
        {
            return LoadProfile(profileFile, false);
        }

        /// <summary>
        /// A file that doesn't load or fails validation shows a message and returns false.
        /// Interactively, only an OK in the load dialog records the profile and returns true.
        /// Quietly, the dialog stays hidden, the controller applies the profile directly, and the
        /// method returns true without waiting for ProfileLoaded.
        /// </summary>
        private bool LoadProfile(string profileFile, bool loadQuietly)
        {
            ILpaProfile profile = LpaDbProfile.Load(profileFile);
            if (profile == null)
            {
                Messages.InvalidProfile();
                return false;
            }

            ProfileError error = LpaOps.ValidProfile(profile);
            if (error == ProfileError.None)
            {
                using (ProfileLoadForm loadForm = new ProfileLoadForm(_model, profile, profileFile))
                {
                    if (!loadQuietly)
                    {
                        loadForm.StartPosition = FormStartPosition.CenterParent;
                        Program.SetIcon(loadForm, Properties.Resources.page_green);
                        if (loadForm.ShowDialog() == DialogResult.OK)
                        {
                            SetProfileStatus(loadForm.LoadedFilename);
                            _model.Registry.ProfileFileName = profileFile;
                            Messages.ProfileLoaded();
                            return true;
                        }
                    }
                    else
                    {
                        ProfileLoaderController controller = loadForm.Controller;
                        // Removing before adding keeps one OnProfileLoaded subscription on the
                        // controller even if it was hooked before.
                        controller.ProfileLoaded -= new EventHandler(OnProfileLoaded);
                        controller.ProfileLoaded += new EventHandler(OnProfileLoaded);
                        loadForm.Visible = false;
                        controller.ApplyProfile();

                        SetProfileStatus(loadForm.LoadedFilename);
                        _model.Registry.ProfileFileName = profileFile;
                        return true;
                    }
                }
            }
            else
            {
                Messages.IncompatibleProfile(error);
            }

            return false;
        }

        /// <summary>
        /// Runs after a quiet reload from DisableLPA: relearns both images on the UI thread and
        /// sends an alert naming UserNameOverride, the user who enabled the window.
        /// </summary>
        private void OnProfileLoaded(object sender, EventArgs e)
        {
            this.BeginInvoke(new MethodInvoker(delegate
            {
                _tsLearnBoth.PerformClick();

                RaiseEvent_CreateProfileAlert(false, UserNameOverride);
            }));
        }

        // Callback for when a profile is sent from an external server
        private void OnServerProfileReceived(object sender, ProfileReceivedEventArgs e)
        {            
            // Matches the set by reference. SetProfileStatus first names every set without the
            // extension, and then the matching set gets e.Name as received.
            foreach (LpaSet lpa in _model.Sets)
            {
                if (lpa == e.Set)
                {
                    NotifyStatusBar(Program.RM.GetString("msg_ProfileLoaded"));
                    SetProfileStatus(e.Name);
                    lpa.ProfileName = e.Name;                         
                }
            }
        }

        /// <summary>
        /// Takes any object and uses its ToString. Every ".lpaprof" is removed, so "wire.lpaprof"
        /// becomes "wire". Off the UI thread the update runs through Invoke, which waits for it to
        /// finish.
        /// </summary>
        private void SetProfileStatus(object name)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate
                {
                    string nameWithoutExtension = name.ToString().Replace(".lpaprof", "");
                    
                    _tsCurrentProfile.Text = Program.RM.GetString("status_CurrentProfile") +
                        ": " + nameWithoutExtension;
                    foreach (LpaSet lpa in _model.Sets)
                    {
                        lpa.ProfileName = nameWithoutExtension;
                    }
                }));                
            }
            else
            {
                string nameWithoutExtension = name.ToString().Replace(".lpaprof", "");
                
                _tsCurrentProfile.Text = Program.RM.GetString("status_CurrentProfile") +
                    ": " + nameWithoutExtension;
                foreach (LpaSet lpa in _model.Sets)
                {
                    lpa.ProfileName = nameWithoutExtension;
                }                
            }
        }

        /// <summary>
        /// Requires the ProfileSave right and a connection. A failed save shows a message and
        /// leaves Registry.ProfileFileName unchanged; a success records the saved path.
        /// </summary>
        public void OnProfileSave(object sender, EventArgs e)
        {
            if (!Program.CurrentUser.ProfileSave)
            {
                Program.AnalyzeErrorCode(ErrorCode.Unauthorized);
                return;
            }

            if (!_model.Connected)
            {
                Messages.NoConnection();
                return;
            }                     

            Program.ModifyDialog(Program.SaveFileDialog, DialogType.Profiles, "LPA Profile|*.lpaprof", ".lpaprof");

            if (Program.SaveFileDialog.ShowDialog() == DialogResult.OK)
            {
                if (!LpaDbProfile.Save(Program.SaveFileDialog.FileName,  _model))
                {
                    Messages.CannotSaveProfile();
                    return;
                }
                _model.Registry.ProfileFileName = Program.SaveFileDialog.FileName;
                this.Invoke(new MethodInvoker(delegate
                {
                    Messages.ProfileSaved();
                }));
            }
        }

        /// <summary>
        /// Setup disables its button until the worker in QueueThread has read the measurements and
        /// shown the dialog, which blocks repeated clicks.
        /// </summary>
        internal void Communicate(Comm c)
        {
            if (c == Comm.Setup)
            {
                _tsSetup.Enabled = false;
            }

            QueueThread(c, null);
        }

        /// <summary>
        /// Picks set 1 only when the Image 2 tab is selected and set 0 otherwise, dual view
        /// included. Each case reads the device on the thread pool, reports combined errors, and
        /// then shows its dialog through ShowDialog.
        /// </summary>
        private void QueueThread(Comm type, params LpaSet[] sets)
        {            
            LpaSet selectedSet = _model.Sets[0];

            if (_tabControl.SelectedIndex == (int)ImageSel.LPA2)
            {
                selectedSet = _model.Sets[1];
            }

            switch(type)
            {
                case Comm.Ccd:
                    ThreadPool.QueueUserWorkItem(delegate
                    {
                        ErrorCode errorCode = _model.ReadGlobalSettings();

                        foreach (LpaSet lpaset in _model.Sets)
                        {
                            // Error codes are OR-ed together, so a failure in the global read or
                            // any set's measurements reaches AnalyzeErrorCode in one report.
                            errorCode |= lpaset.ReadMeasurements();
                        }

                        Program.AnalyzeErrorCode(errorCode);

                        ShowDialog(ControlGenerator.Ccd(_model), _model);
                    }); 
                    break;
                case Comm.Interface:
                    ThreadPool.QueueUserWorkItem(delegate
                    {
                        ErrorCode errorCode = ErrorCode.None;
                        errorCode |= _model.ReadGlobalSettings();
                        errorCode |= _model.ReadOutputs();
                        Program.AnalyzeErrorCode(errorCode);
                        ShowDialog(ControlGenerator.Outputs(_model), _model);
                    });
                    break;
                case Comm.Inputs:
                    ThreadPool.QueueUserWorkItem(delegate
                    {
                        ErrorCode errorCode = _model.ReadInputs();
                        Program.AnalyzeErrorCode(errorCode);
                        ShowDialog(ControlGenerator.Inputs(_model), _model);
                    });
                    break;
                case Comm.Learn:
                    ThreadPool.QueueUserWorkItem(delegate
                    {
                        ErrorCode errorCode = ErrorCode.None;

                        foreach (LpaSet lpaset in sets)
                        {
                            errorCode |=  lpaset.QueueWrite(ModeFlags.Learning);
                        }

                        // Two phases: every set's learning write is queued first, and the queues
                        // run only if none failed, so one bad set stops the learn for all given
                        // sets.
                        if (Program.AnalyzeErrorCode(errorCode) == ErrorCode.None)
                        {
                            foreach (LpaSet lpaset in sets)
                            {
                                lpaset.ExecuteQueue(false);
                            }    
                        }                         
                    });
                    break;
                case Comm.Setup:
                    ThreadPool.QueueUserWorkItem(delegate
                    {
                        Program.AnalyzeReadMeasurements(_model);

                        // The dialog and the re-enabling of Setup are queued onto this form's UI
                        // thread, because _tsSetup must not be touched from the pool thread.
                        BeginInvoke(new MethodInvoker(delegate
                        {
                            ShowDialog(ControlGenerator.Tolerances(_model), _model, selectedSet);
                            _tsSetup.Enabled = true;
                        }));
                    });
                    break;
                case Comm.LearnOptions:
                    ThreadPool.QueueUserWorkItem(delegate
                    {
                        Program.AnalyzeReadMeasurements(_model);

                        ShowDialog(ControlGenerator.LearnSettings(_model), _model);
                    }); 
                    break;
                case Comm.MachineType:
                    ThreadPool.QueueUserWorkItem(delegate
                    {
                        Program.AnalyzeReadGlobalSettings(_model);

                        ShowDialog(ControlGenerator.MachineType(_model), _model);
                    }); 
                    break;
                case Comm.InspectionMode:
                    ThreadPool.QueueUserWorkItem(delegate
                    {
                        Program.AnalyzeReadMeasurements(_model);
                        ShowDialog(ControlGenerator.InspectionMode(_model), _model, selectedSet);
                    });
                    break;

            }
        }

        /// <summary>
        /// Re-queued onto the UI thread with BeginInvoke if needed. Only error-type system messages
        /// act: a failed learn offers a relearn of the set the device names, and a failed CCD learn
        /// shows its message.
        /// </summary>
        private void OnSystemMessageReceived(object sender, ResponseParsedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new EventHandler<ResponseParsedEventArgs>(OnSystemMessageReceived), new Object[] { sender, e });
                return;
            }

            SystemMessageResponse response = e.Response as SystemMessageResponse;

            if ((response != null) && (response.Type == MessageType.Error))
            {
                int setIndex = response.IndexNumber;

                switch (response.MessageNumber)
                {
                    case MessageNumber.FailedToLearn:
                        if (Messages.FailedToLearn() == DialogResult.Yes)
                        {
                            // The device's set index picks which set to relearn.
                            QueueThread(Comm.Learn, _model.Sets[setIndex]);
                        }
                        break;
                    case MessageNumber.FailedToLearnCcd:
                        Messages.FailedToLearnCcd();
                        break;
                }
            }
        }

        private static void ShowDialog(SettingsControlInfo info, LpaModel model)
        {
            ShowDialog(info, model, null);
        }

        /// <summary>
        /// The shared error handler is hooked on each controller only while the modal dialog is
        /// open and removed after, so repeated dialogs don't stack handlers. Off
        /// Program.Container's thread the whole block is queued with BeginInvoke, and the calling
        /// worker returns at once.
        /// </summary>
        private static void ShowDialog(SettingsControlInfo info, LpaModel model, LpaSet selectedSet)
        {
            MethodInvoker show = delegate
            {
                foreach (ILpaController controller in info.Controls)
                {
                    controller.Controller.ErrorCodeOnApply += _onControllerErrorCodeOnApply;
                }

                using (DialogForm form = new DialogForm(info))
                {
                    form.StartPosition = FormStartPosition.CenterParent;
                    form.BringToFront();
                    form.ShowDialog(selectedSet);
                }

                foreach (ILpaController controller in info.Controls)
                {
                    controller.Controller.ErrorCodeOnApply -= _onControllerErrorCodeOnApply;
                }
            };

            if (Program.Container.InvokeRequired)
            {
                Program.Container.BeginInvoke(show);
            }
            else
            {
                show();
            }
        }

        /// <summary>
        /// One static instance, so the same delegate that ShowDialog adds can be removed again with
        /// -=.
        /// </summary>
        internal static EventHandler<ErrorCodeEventArgs> _onControllerErrorCodeOnApply = new EventHandler<ErrorCodeEventArgs>((Object o, ErrorCodeEventArgs e) => { Program.AnalyzeErrorCode(e.ErrorCode); });

        private void SetConnectionArgs(ConnectEventArgs e)
        {
            SetConnectionArgs(e, false);
        }

        /// <summary>
        /// Auto-connect skips the rights check and the conflict check. Otherwise the user needs
        /// ChangeConnection, and each other registered device with an id below 255 whose
        /// Registry.AC.Enabled is set and whose connection type matches is checked for the same COM
        /// port or IP address. Any answer but Yes cancels.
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
                // Locks the same object that RefreshCommOptions holds while it replaces
                // _registrylist, so the scan does not see a half-replaced list.
                lock (_tsComm.DropDownItems)
                {
                    foreach (LpaSettings settings in _registrylist)
                    {
                        if ((settings.Id < 255) && (settings.Id != _model.Id) &&
                            settings.AC.Enabled && settings.AC.ConnectionType == (int)e.ConnectionType)
                        {
                            // && binds tighter than ||, so a match is a COM port match or an IP
                            // match. For example, another device enabled on serial "COM3"
                            // conflicts when this window picks COM3.
                            if (settings.AC.ComPort != null && settings.AC.ComPort == e.ConnectionInfo.ComPort ||
                                settings.AC.IPAddress != null && e.ConnectionInfo.IPAddress != null &&
                                settings.AC.IPAddress == e.ConnectionInfo.IPAddress.ToString())
                            {
                                if (MessageBox.Show("The selected connection location is already set for another device.  Are you sure you want to continue?", "WireScan.NET", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning) != DialogResult.Yes)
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

        private void OnCommSerial(object o, EventArgs e)
        {
            if (Program.CurrentUser.ChangeConnection)
            {
                // The port name is the clicked menu item's text, the speed is fixed at 115200
                // baud, and the third argument carries the current Registry.AC.Enabled value.
                ConnectEventArgs args = new ConnectEventArgs(ConnectionType.Serial,
                    new ConnectionInfo((o as ToolStripDropDownItem).Text, SerialBaudRate.Baud115200), _model.Registry.AC.Enabled);

                SetConnectionArgs(args);
            }
            else
            {
                Messages.Unauthorized();
            }
        }

        private void OnCommUsb(object o, EventArgs e)
        {
            if (Program.CurrentUser.ChangeConnection)
            {
                // The Tag is the FT_DeviceInfo that RefreshCommOptions stored on each USB item;
                // 460800 is the same USB rate the Shown handler uses.
                FT_DeviceInfo deviceInfo = (FT_DeviceInfo)((o as ToolStripItem).Tag);
                ConnectEventArgs args = new ConnectEventArgs(ConnectionType.Usb,
                    new ConnectionInfo(deviceInfo.SerialNumber, 460800), _model.Registry.AC.Enabled);

                SetConnectionArgs(args);
            }
            else
            {
                Messages.Unauthorized();
            }
        }

        /// <summary>
        /// Image tabs take back their own image and counters, which the dual view may have moved
        /// into the MultiView. Dual view moves both images and counters into the MultiView. The
        /// selected index, including -1, is stored in the registry.
        /// </summary>
        private void OnTabControlChanged(object sender, EventArgs e)
        {
            switch (_tabControl.SelectedIndex)
            {
                case (int)ImageSel.LPA1:
                    // Force graph control to redraw.
                    LpaControl lpa = _tabControl.TabPages[0].Controls[0] as LpaControl;
                    lpa.RestoreParents();
                    break;
                case (int)ImageSel.LPA2:
                    LpaControl lpa2 = _tabControl.TabPages[1].Controls[0] as LpaControl;
                    lpa2.RestoreParents();
                    break;
                case (int)ImageSel.DUALVIEW:
                    LpaControl lpa3 = _tabControl.TabPages[0].Controls[0] as LpaControl;
                    LpaControl lpa4 = _tabControl.TabPages[1].Controls[0] as LpaControl;
                    MultiView view = _tabControl.TabPages[2].Controls[0] as MultiView;
                    view.SetControls(lpa3.ImageControl, lpa3.CounterParent,
                        lpa4.ImageControl, lpa4.CounterParent);
                    break;
            }
            _model.Registry.SelectedTabIndex = _tabControl.SelectedIndex;
        }

        /// <summary>
        /// Shows the success message only when resetting defaults returns no error;
        /// AnalyzeErrorCode reports any other code.
        /// </summary>
        internal void OnResetDefaults(object sender, EventArgs e)
        {
            if (Program.AnalyzeErrorCode(_model.ResetDefaults()) == ErrorCode.None)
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

        /// <summary>
        /// Toggles popups: ShowPopup gets true when the slot is empty and false when a popup is
        /// open, which closes it with save set. Closing an open popup needs HidePopups. In dual
        /// view both slots are toggled in turn.
        /// </summary>
        private void OnPopup(object sender, EventArgs e)
        {
            int index = _tabControl.SelectedIndex;

            if (index == (int)ImageSel.DUALVIEW)
            {
                if (_popups[(int)ImageSel.LPA1] != null)
                {
                    if (!Program.CurrentUser.HidePopups)
                    {
                        Messages.Unauthorized();
                    }
                    else
                    {
                        ShowPopup((int)ImageSel.LPA1, (_popups[(int)ImageSel.LPA1] == null), true);
                    }
                }
                else
                {
                    ShowPopup((int)ImageSel.LPA1, (_popups[(int)ImageSel.LPA1] == null), true);
                }
                if (_popups[(int)ImageSel.LPA2] != null)
                {
                    if (!Program.CurrentUser.HidePopups)
                    {
                        Messages.Unauthorized();
                        return;
                    }
                    ShowPopup((int)ImageSel.LPA2, (_popups[(int)ImageSel.LPA2] == null), true);
                }
                else
                {
                    ShowPopup((int)ImageSel.LPA2, (_popups[(int)ImageSel.LPA2] == null), true);
                }
            }
            else
            {
                if (_popups[index] != null)
                {
                    if (!Program.CurrentUser.HidePopups)
                    {
                        Messages.Unauthorized();
                        return;
                    }
                    ShowPopup(index, (_popups[index] == null), true);
                }
                else
                {
                    ShowPopup(index, (_popups[index] == null), true);
                }
            }
        }

        /// <summary>
        /// When showing, an open popup or a registry with no sets stops it. The registry's saved
        /// location is used unless it is Point.Empty, and the saved size always. When hiding, the
        /// popup is terminated with the given save flag and its slot cleared.
        /// </summary>
        private void ShowPopup(int index, bool show, bool save)
        {
            if (show)
            {
                if (_popups[index] != null)
                {
                    return;
                }

                if (_model.Registry.Sets.Count == 0)
                {
                    return;
                }

                // Recorded so ReloadPopups reopens this popup after the next connect or change of
                // image count.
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
                // Clears whichever slot still holds the disposed popup, matched by reference, so a
                // popup closed on its own frees its slot.
                _popups[index].Disposed += delegate(Object sender, EventArgs e)
                                           {
                                               for (int idx = 0; idx < _popups.Length; ++idx)
                                               {
                                                   if (sender == _popups[idx])
                                                   {
                                                       _popups[idx] = null;
                                                   }
                                               }
                                           };
                view.RedrawImage();
                _popups[index].Show();
            }
            else
            {
                if (_popups[index] != null)
                {
                    _popups[index].Terminate(save);
                    _popups[index] = null;
                }
            }
        }

        /// <summary>
        /// Selects the tab of the expanded view's set, matched by reference, unless the dual view
        /// is showing, and then brings this window to the front.
        /// </summary>
        private void OnMiniViewExpanded(object o, EventArgs e)
        {
            MiniView mv = o as MiniView;
            
            int index = _tabControl.SelectedIndex;

            if (index != (int)ImageSel.DUALVIEW)
            {
                for (int i = 0; i < _model.Sets.Count; ++i)
                {
                    if (mv.LpaSet == _model.Sets[i])
                    {
                        _tabControl.SelectedIndex = i;
                    }
                }
            }

            BringToFront();
        }

        /// <summary>
        /// Drops the popup's TopMost while the profile dialogs run so they are not hidden behind
        /// it, and sets it again afterwards.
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

        internal void OnLogExporter(object sender, EventArgs e)
        {            
            using (LogExporterForm form = new LogExporterForm())
            {
                form.StartPosition = FormStartPosition.CenterParent;
                Program.SetIcon(form, Properties.Resources.page_white_copy);
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Passes 0, so the toolbar button always asks for a login before toggling.
        /// </summary>
        private void _tsDisableLPA_Click(object sender, EventArgs e)
        {
            ToggleDisableLPA(0);
        }

        /// <summary>
        /// Any non-zero formIndex skips the login and reuses the last UserNameOverride. An unset
        /// override, or the empty one a refused login leaves, stops it.
        /// </summary>
        public void ToggleDisableLPA(int formIndex)
        {
            // formIndex will be 1 if called via keyboard shortcut.
            if (formIndex == 0)
            {
                // A cancelled login ends the toggle; a user without EnableLPA is refused and
                // UserNameOverride is emptied, so a later shortcut toggle stops too.
                if (Program.Login.ShowDialog() == DialogResult.OK)
                {
                    if (Program.CurrentUser.EnableLPA)
                    {
                        UserNameOverride = Program.CurrentUser.Username;
                    }
                    else
                    {
                        Messages.Unauthorized();
                        UserNameOverride = "";                        
                        return; // Don't disable if they don't have rights
                    }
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

            // Without a recorded profile file there would be nothing to reload when enabling, so
            // the toggle refuses before flipping the flag.
            if (string.IsNullOrEmpty(_model.Registry.ProfileFileName))
            {
                Messages.ProfileNotFound();
                return;
            }

            _model.Registry.Disabled = !_model.Registry.Disabled;

            bool disable = _model.Registry.Disabled;
            if (!DisableLPA(disable))
            {
                // Revert incase of error
                _model.Registry.Disabled = !_model.Registry.Disabled;
            }

            // Only disabling sends an alert here; enabling sends its alert from OnProfileLoaded
            // when the controller raises ProfileLoaded after the quiet reload.
            if(_model.Registry.Disabled)
            {
                // Record log
                RaiseEvent_CreateProfileAlert(true, UserNameOverride);
            }

            // switch user back after disable or enable
            Program.CurrentUser = Program.UserDatabase.DefaultUser;

            // After disabling on a live connection, CommOnline runs again to re-hook events and
            // refresh each set's tolerances from the cleared bits.
            if (_model.Connected)
            {
                if (_model.Registry.Disabled)
                {
                    CommOnline();
                }
            }
        }

        /// <summary>
        /// Disabling walks every tolerance controller and every set of its model that has
        /// measurements, clears seven enable bits, marks the set TempIgnore and applies, once per
        /// such set. It always returns true. Enabling returns false only when the quiet profile
        /// reload fails, which makes the callers revert Registry.Disabled.
        /// </summary>
        private bool DisableLPA(bool disable)
        {
            if (disable)
            {
                _baseControllers = ControlGenerator.Tolerances(_model).Controls;

                for (int j = 0; j < _baseControllers.Length; j++)
                {
                    int numSets = _baseControllers[j].Controller.LpaModel.Sets.Count;
                    for (int k = 0; k < numSets; k++)
                    {
                        if (_baseControllers[j].Controller.LpaModel.Sets[k].MemoryPeek.Measurements != null)
                        {
                            _baseControllers[j].Controller.LpaModel.Sets[k].MemoryPeek.Measurements.Settings.EnabledBits.SealPosition = false;
                            _baseControllers[j].Controller.LpaModel.Sets[k].MemoryPeek.Measurements.Settings.EnabledBits.SealWidth = false;
                            _baseControllers[j].Controller.LpaModel.Sets[k].MemoryPeek.Measurements.Settings.EnabledBits.SlugWidth = false;
                            _baseControllers[j].Controller.LpaModel.Sets[k].MemoryPeek.Measurements.Settings.EnabledBits.StripLength = false;
                            _baseControllers[j].Controller.LpaModel.Sets[k].MemoryPeek.Measurements.Settings.EnabledBits.WirePosition = false;
                            _baseControllers[j].Controller.LpaModel.Sets[k].MemoryPeek.Measurements.Settings.EnabledBits.WireSplay = false;
                            _baseControllers[j].Controller.LpaModel.Sets[k].MemoryPeek.Measurements.Settings.EnabledBits.WireWidth = false;

                            _baseControllers[j].Controller.LpaModel.Sets[k].TempIgnore = true;
                            _baseControllers[j].Controller.Apply(false,true);
                        }
                    }
                }
                // The button now offers Enable with the tick image.
                _tsDisableLPA.Text = Program.RM.GetString("command_Enable");
                // GDI+ on Mono reads no backslash paths, so the path takes the platform's separator.
                string imgPath = System.IO.Path.Combine(Application.StartupPath, "resources", "tick.png");
                _tsDisableLPA.Image = Image.FromFile(imgPath);

                this.initLoad = true;
                return true;
            }

            string path = _model.Registry.ProfileFileName;

            // Enabling with initLoad still false, as on first startup with inspection enabled,
            // only sets initLoad without reloading the profile. Without a profile there is
            // nothing to reload, and the window stays enabled.
            if (!string.IsNullOrEmpty(path))
            {
                if (this.initLoad)
                {
                    // Both sets are marked TempIgnore before the quiet reload, as they are when
                    // disabling.
                    _model.Sets[0].TempIgnore = true;
                    if (_model.Sets.Count > 1)
                    {
                        _model.Sets[1].TempIgnore = true;
                    }

                    if (!LoadProfile(path, true))
                    {
                        return false;
                    }

                    // Only a successful reload switches the button back to Disable with the cross
                    // image.
                    _tsDisableLPA.Text = Program.RM.GetString("command_Disable");
                    string imgPath = System.IO.Path.Combine(Application.StartupPath, "resources", "cross.png");
                    _tsDisableLPA.Image = Image.FromFile(imgPath);
                }

                this.initLoad = true;
            }
            return true;
        }

        /// <summary>
        /// Queued with BeginInvoke, so it may be called off the UI thread. It sets the same text
        /// and image pairs that DisableLPA uses: Enable with a tick when disabled, Disable with a
        /// cross otherwise.
        /// </summary>
        private void UpdateDisableButton(bool disabled)
        {
            this.BeginInvoke(new MethodInvoker(delegate
            {
                if (disabled)
                {
                    _tsDisableLPA.Text = Program.RM.GetString("command_Enable");
                    string imgPath = System.IO.Path.Combine(Application.StartupPath, "resources", "tick.png");
                    _tsDisableLPA.Image = Image.FromFile(imgPath);
                }
                else
                {
                    _tsDisableLPA.Text = Program.RM.GetString("command_Disable");
                    string imgPath = System.IO.Path.Combine(Application.StartupPath, "resources", "cross.png");
                    _tsDisableLPA.Image = Image.FromFile(imgPath);
                }
            }));
        }

        #endregion

		/// <summary>
		/// Releases the designer's component container, if one was created, before the base form
		/// disposes its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
