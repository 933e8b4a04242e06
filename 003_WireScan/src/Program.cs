/*
 * Starts and runs the application. A static constructor runs before Main: it enforces a single
 * running instance, loads language resources, the user database and the settings, and builds the
 * shared forms. Main then applies command-line connection overrides, starts port polling and runs
 * the MDI container until exit. Open image forms are kept in one locked list that port polling,
 * translation, user changes and the background logger all walk. A shift timer, enabled only when a
 * marker file exists, sends one report email per shift. Profile alerts are mailed and written as
 * rows of a CSV report, with the shared settings carrying the report state between these steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Security.Cryptography;

using Talrenix.Communications;
using Talrenix.Lpa.Controls;
using Talrenix.Lpa.Interface;
using Talrenix.Lpa.Library;
using Talrenix.PcControls;
using Talrenix.Utilities;

namespace WireScan
{
	internal static class Program
	{
		#region StaticVariableDeclarations

		public const String Version = "2.2.5.0";
		public const String Revision = "b";

		public const String EncrypKey = "profileupdate";

		/// <summary>
		/// Filled in Main from each command-line argument that CommOps turns into connect
		/// arguments; arguments it returns null for are skipped.
		/// </summary>
		internal static readonly IList<ConnectEventArgs> SocketOverrideList = new List<ConnectEventArgs>();

		/// <summary>
		/// Replaced on each PortsChanged callback from the port poller, so these hold the most
		/// recent serial and USB device lists.
		/// </summary>
		internal static IList<String> _comports;
		internal static IList<FT_DeviceInfo> _usbports;

		/// <summary>
		/// CSV written by UpdateProfileReport; it is overwritten or appended to depending on
		/// whether a report is already initialised in the settings.
		/// </summary>
		public static string _profileReportPath = Application.StartupPath + "\\Profiles\\ProfileReport.csv";
		public static string _profilePath = Application.StartupPath + "\\Profiles\\";
		public static string _autoLogPath = Path.Combine(Application.StartupPath, "DataLogs") + Path.DirectorySeparatorChar;
		/// <summary>
		/// Only the existence of this file is checked, by IsEmailEnabled; its contents are never
		/// read.
		/// </summary>
		private static string _enableEmailPath = Application.StartupPath + "\\UPG45292-H.dat";
		private static string _learnScriptPath = Application.StartupPath + "\\LearnTime.txt";
		/// <summary>
		/// Empty until ReadLearnScript first reads a non-empty line; that first read only primes
		/// this value.
		/// </summary>
		private static string _lastLearnTime = "";

		private static EmailProfileAlert _emailProfileAlert;
		public delegate void EmailProfileAlert(object emailInfo);

		/// <summary>
		/// Set by the static constructor before Main runs, so Main's check sees the file-based
		/// value when it decides whether to start the shift timer.
		/// </summary>
		public static bool _enableUpg45292_H = false;

		/// <summary>
		/// Recomputed on every shift timer tick from IsShiftOver, and read by the email handler to
		/// tell a shift report apart from a profile alert.
		/// </summary>
		private static bool _overwriteReport = false;
		private static System.Windows.Forms.Timer _shiftTimer = new System.Windows.Forms.Timer();
		public static bool ShowFailMessage { get; set; }
		public static string ShiftStartTime { get; set; }
		public static string ShiftEndTime { get; set; }

		/// <summary>
		/// Lock-free add and remove: each loop reads the current delegate, builds the combined or
		/// reduced one, and retries if another thread replaced the field between the read and the
		/// CompareExchange.
		/// </summary>
		public static event EmailProfileAlert RaiseEvent_EmailProfileAlert
		{
			add
			{
                EmailProfileAlert __ev = _emailProfileAlert;
                EmailProfileAlert __tmp;
                do
                {
                    __tmp = __ev;
                    EmailProfileAlert __combined = (EmailProfileAlert)Delegate.Combine(__tmp, value);
                    __ev = Interlocked.CompareExchange<EmailProfileAlert>(ref _emailProfileAlert, __combined, __tmp);
                } while (__ev != __tmp);
			}
			remove
			{
                EmailProfileAlert __ev = _emailProfileAlert;
                EmailProfileAlert __tmp;
                do
                {
                    __tmp = __ev;
                    EmailProfileAlert __removed = (EmailProfileAlert)Delegate.Remove(__tmp, value);
                    __ev = Interlocked.CompareExchange<EmailProfileAlert>(ref _emailProfileAlert, __removed, __tmp);
                } while (__ev != __tmp);
			}
		}

		/// <summary>
		/// Set by ModifyDialog and read by OnFileDialogOk, so the dialog type must be set before
		/// the dialog is shown.
		/// </summary>
		private static DialogType _currentDialogType;
		internal static DebugControl MemoryReader;

		#region TopMostMain

		/// <summary>
		/// Named mutex shared by all processes; the static constructor tests it, Main's finally
		/// closes it, and the exit handler disposes it.
		/// </summary>
		private static WaitHandle _mutexInstance = new InstanceMutex("WireScan.NET");
		[DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
		public static extern bool SetForegroundWindow(IntPtr hWnd);

		#endregion

		#endregion

		#region StaticVariableInitialization

		internal static readonly SplashForm SplashForm;
        internal static readonly List<ImageForm> ImageForms = new List<ImageForm>();

        internal static readonly SaveFileDialog SaveFileDialog = new SaveFileDialog();
        internal static readonly OpenFileDialog OpenFileDialog = new OpenFileDialog();

        internal static readonly ResourceManager RM;
        internal static readonly LpaUserDatabase UserDatabase;
        internal static readonly Users.UserManagerForm UserManager;
        internal static readonly ChangePasswordForm ChangePassword;
        internal static readonly LoginForm Login;
        internal static readonly MdiContainer Container;

        internal static readonly BackgroundLogger BgLogger;

        internal static readonly List<String> Paths = new List<string>();

        internal static readonly WireScanSettings Settings;

		#endregion

		#region StaticDllImports

		[DllImport("user32.dll", EntryPoint = "DestroyIcon")]
		private static extern bool DestroyIcon(IntPtr hIcon);

		#endregion

		#region StaticMethods

		[STAThread]
		private static void Main(string[] args)
		{
			foreach (string s in args)
			{
				// An argument that does not describe a server connection yields null and adds
				// nothing to the override list.
				ConnectEventArgs cargs = CommOps.GenerateServerConnectEventArgs(s);
				if (cargs != null)
				{
					SocketOverrideList.Add(cargs);
				}
			}

			// The caller's arguments have already been consumed above; the options parser receives
			// only this fixed pair.
			args = new string[] { "rt", "su" };
			RaiseEvent_EmailProfileAlert += new EmailProfileAlert(Program_RaiseEvent_EmailProfileAlert);

			if (_enableUpg45292_H)
			{
				_shiftTimer.Tick += new EventHandler(_shiftTimer_Tick);
				_shiftTimer.Interval = 10000;
				_shiftTimer.Start();
			}

			LpaOptions.Parse(args);

			string delayFilePath = Application.StartupPath + "\\WSDelay.ini";
			
			int delaySeconds = 0;

			// Only the first line is used: a value of 5 sleeps 5000 ms before any window is shown,
			// and a non-numeric line gives no delay.
			if (File.Exists(delayFilePath))
			{
				StreamReader reader = new StreamReader(delayFilePath);
				String line = reader.ReadLine();
				if (int.TryParse(line, out delaySeconds))
				{
					System.Threading.Thread.Sleep(delaySeconds * 1000);
				}
			}

			try
			{
				// The static constructor returns before building the container when another
				// instance holds the mutex, so a null container ends this instance here; the
				// finally block still runs.
				if (Container == null)
				{
					return;
				}

				// True as soon as any open image form has no connection arguments; false when all
				// are connected or when no forms are open.
				PortPoller.PredicateHandler = () =>
				{
					foreach (ImageForm form in GetAllImageForms())
					{
						if (form.LpaModel.ConnectionArgs == null)
						{
							return true;
						}
					}

					return false;
				};

				// Only forms that are not yet connected rebuild their communication options,
				// because connected forms keep their chosen port.
				PortPoller.PortsChanged += delegate(IList<String> comports, IList<FT_DeviceInfo> usbports)
				{
					_comports = comports;
					_usbports = usbports;

					foreach (ImageForm form in GetAllImageForms())
					{
						if (form.LpaModel.ConnectionArgs == null)
						{
							form.RefreshCommOptions();
						}
					}
				};

				PortPoller.CheckSerialPortAvailable = true;
				PortPoller.Start(0);

				Container.SynchronizeOptions();
				// Hands the user chosen by the static constructor (the database default) to the
				// container before the message loop starts.
				Container.CurrentUser = _currentUser;

				Application.Run(Container);
			}
			catch { }
			finally
			{
				if (Container != null)
				{
					Container.SaveSettings();
				}

				Server.Stop();
				AppDomain.CurrentDomain.AssemblyLoad -= OnAssemblyLoad;

				_mutexInstance.Close();
			}
		}

		private static void _shiftTimer_Tick(object sender, EventArgs e)
		{
			// IsShiftOver also resets IsShiftReportSent while the current shift is still running,
			// which re-arms the single send below for the next shift end.
			_overwriteReport = IsShiftOver();

			if (_overwriteReport && !Settings.IsShiftReportSent)
			{
				// Invokes the delegate directly with null, which the email handler treats as a
				// shift report request; unlike SendEmailProfileAlert, this path does not check
				// EmailDisable.
				_emailProfileAlert(null);

				Settings.IsShiftReportSent = true;

				DateTime endTime;
				DateTime startTime;

				if (DateTime.TryParse(Settings.ShiftEndTime, out endTime) && DateTime.TryParse(Settings.ShiftStartTime, out startTime))
				{
					// The report goes out once the shift is over, so an end time already passed
					// today means the next shift ends a day later; for example, a 06:00 to 14:00
					// shift reported at 14:00 stores an end date of 14:00 on the next day, as a
					// 22:00 to 06:00 shift reported at 06:00 stores 06:00 on the next day.
					if (DateTime.Compare(endTime, DateTime.Now) <= 0)
					{
						endTime = endTime.AddDays(1);
					}
				}

				// If either setting fails to parse, endTime holds the DateTime.MinValue that
				// TryParse leaves, and that is what gets stored.
				Settings.LogEndDate = endTime;
			}
		}

		/// <summary>
		/// The delegate is non-null once Main has subscribed the email handler; when EmailDisable
		/// is true, no alert is raised at all.
		/// </summary>
		public static void SendEmailProfileAlert(object emailInfo)
		{
			if (Settings.EmailDisable==false)
			{
				_emailProfileAlert(emailInfo);
			}
		}

		private static void Program_RaiseEvent_EmailProfileAlert(object emailInfo)
		{
			// With no recipient configured, neither a shift report nor a profile alert is sent,
			// and the CSV report is not updated.
			if (String.IsNullOrEmpty(Settings.EmailRecipient))
			{
				return;
			}

			string profileStatus = "";
			string messageBody = "";
            ImageForm.EmailData attachment = emailInfo as ImageForm.EmailData;

			StringBuilder sb;

            if (emailInfo != null)
            {
                // For machine "Line1", side "A" and profile "Std", the subject is "Line1 A profile
                // 'Std' was loaded", and the body adds " by user '...' at" the long time and " on"
                // the date as yyyy/MM/dd.
                sb = new StringBuilder();
                sb.Append(attachment.MachineName);
                sb.Append(" ");
                sb.Append(attachment.MachineSideID);

                // Any profile name containing "disabled" in any letter case gives the "was
                // DISABLED" wording instead of the profile name.
                if (attachment.ProfileName.ToUpper().Contains("DISABLED"))
                {
                    sb.Append(" was DISABLED");
                }
                else
                {
                    sb.Append(" profile '");
                    sb.Append(attachment.ProfileName);
                    sb.Append("' was loaded");
                }

                profileStatus = sb.ToString();
                sb.Append(" by user '");
                sb.Append(attachment.User);
                sb.Append("' at ");
                sb.Append(DateTime.Now.ToLongTimeString());
                sb.Append(" on ");
                sb.Append(DateTime.Today.ToString("yyyy/MM/dd"));

                messageBody = sb.ToString();
            }

			// A shift report is sent only after at least one profile row was written since the
			// last report; clearing IsReportInitialised makes the next profile row start a fresh
			// CSV with a header.
			if (emailInfo == null && _overwriteReport == true && Settings.IsReportInitialised == true)
			{
				EmailHandler.SendMailMessage(null, null, true);

				Settings.EmailReportDate = System.DateTime.Now;

				Settings.IsReportInitialised = false;
			}
			else if (emailInfo != null)
			{
				// Captured before anything changes, so that a report not yet initialised is
				// overwritten rather than appended to.
				bool prevExists = Settings.IsReportInitialised;

				EmailHandler.SendMailMessage(profileStatus, messageBody, false);
				UpdateProfileReport(attachment, messageBody, prevExists);
			}

			// AppHandler.EmailError is checked after either send path, so a failure message can be
			// shown for both shift reports and profile alerts.
			if (!String.IsNullOrEmpty(AppHandler.EmailError))
			{
				Messages.EmailError(AppHandler.EmailError);
			}
		}

		/// <summary>
		/// Returns false only while the clock is inside the configured shift and either no end date
		/// is stored or the stored end date is still ahead. Every other case returns true,
		/// including times outside the shift and unparsable shift times.
		/// </summary>
		private static bool IsShiftOver()
		{
			DateTime checkedTimeStamp = Settings.LogEndDate;
			DateTime currentTimeStamp = System.DateTime.Now;
			DateTime originalShiftEnd, originalShiftStart;

			if (DateTime.TryParse(Settings.ShiftEndTime, out originalShiftEnd) && DateTime.TryParse(Settings.ShiftStartTime, out originalShiftStart))
			{
				bool isSpanning = false;

				// An end time earlier than the start time marks a shift that crosses midnight, for
				// example 22:00 to 06:00.
				if (TimeSpan.Compare(originalShiftEnd.TimeOfDay, originalShiftStart.TimeOfDay) < 0)
				{
					isSpanning = true;
				}

				bool isInShift = false;

				if (!isSpanning)
				{
					// For 06:00 to 14:00, 10:00 is inside and 14:00 is outside. With equal start
					// and end times no moment is inside, so the method always returns true.
					if (TimeSpan.Compare(currentTimeStamp.TimeOfDay, originalShiftEnd.TimeOfDay) < 0 &&
						TimeSpan.Compare(currentTimeStamp.TimeOfDay, originalShiftStart.TimeOfDay) >= 0)
					{
						isInShift = true;
					}
				}
				else
				{
					// For 22:00 to 06:00, both 23:00 (at or after the start) and 05:00 (before the
					// end) count as inside the shift.
					if (TimeSpan.Compare(currentTimeStamp.TimeOfDay, originalShiftEnd.TimeOfDay) < 0 ||
						TimeSpan.Compare(currentTimeStamp.TimeOfDay, originalShiftStart.TimeOfDay) >= 0)
					{
						isInShift = true;
					}
				}

				if (isInShift)
				{
					if (checkedTimeStamp != DateTime.MinValue)
					{
						// Being inside the shift with the clock at or past the stored end date
						// falls through to true, which lets a report go out.
						if (DateTime.Compare(currentTimeStamp, checkedTimeStamp) < 0)
						{
							Settings.IsShiftReportSent = false;
							return false;
						}
					}
					else
					{
						Settings.IsShiftReportSent = false;
						return false;
					}
				}
			}

			return true;
		}

		private static void UpdateProfileReport(ImageForm.EmailData attachment, string messageBody, bool append)
		{
			// The append flag decides between extending the existing file and replacing it; a
			// header line is written only when the settings say no report is initialised.
			StreamWriter writeToReport = new StreamWriter(_profileReportPath, append);

			if (!Settings.IsReportInitialised)
			{
				Settings.IsReportInitialised = true;

				StringBuilder header = new StringBuilder();
				header.Append("DateStamp");
				header.Append(',');
				header.Append("TimeStamp");
				header.Append(',');
				header.Append("MachineName");
				header.Append(',');
				header.Append("MachineSideID");
				header.Append(',');
				header.Append("ProfileName");
				header.Append(',');
				header.Append("UserName");
				header.Append(',');
				header.Append("ProdTotal");
				header.Append(',');
				header.Append("ProdPass");
				header.Append(',');
				header.Append("ProdFail");
				header.Append(',');
				header.Append("ProdScrap");

				writeToReport.WriteLine(header.ToString());
			}

			StringBuilder reportEntry = new StringBuilder();

			// Columns follow the header order; values are written as they stand, with no quoting.
			reportEntry.Append(DateTime.Today.ToString("yyyy/MM/dd"));
			reportEntry.Append(',');
			reportEntry.Append(DateTime.Now.ToLongTimeString());
			reportEntry.Append(',');
			reportEntry.Append(attachment.MachineName);
			reportEntry.Append(',');
			reportEntry.Append(attachment.MachineSideID);
			reportEntry.Append(',');
			reportEntry.Append(attachment.ProfileName);
			reportEntry.Append(',');
			reportEntry.Append(attachment.User);
			reportEntry.Append(',');
			reportEntry.Append(attachment.ProdTotal);
			reportEntry.Append(',');
			reportEntry.Append(attachment.ProdPass);
			reportEntry.Append(',');
			reportEntry.Append(attachment.ProdFail);
			reportEntry.Append(',');
			reportEntry.Append(attachment.ProdScrap);

			writeToReport.WriteLine(reportEntry.ToString());
			writeToReport.Close();
		}

		internal static void SetIcon(Form f, Bitmap bm)
		{
			// GetHicon creates an unmanaged icon handle that Icon.FromHandle does not take
			// ownership of, so the handle is destroyed explicitly when the form is disposed.
			IntPtr iconHandle = bm.GetHicon();

			f.Icon = Icon.FromHandle(iconHandle);

			f.Disposed += (sender, e) =>
			{
				DestroyIcon((sender as Form).Icon.Handle);
			};
		}

		/// <summary>
		/// Shows the message matching the code and returns the same code, so callers can both
		/// notify the user and branch on the result.
		/// </summary>
		internal static ErrorCode AnalyzeErrorCode(ErrorCode ec)
		{
			switch (ec)
			{
				case ErrorCode.NoConnection:
					{
						Messages.NoConnection();
						break;
					}
				case ErrorCode.ProcessError:
					{
						Messages.ProcessError();
						break;
					}
				case ErrorCode.Unauthorized:
					{
						Messages.Unauthorized();
						break;
					}
				case ErrorCode.LogMode:
					{
                    Messages.LogMode();
                    break;
                }
				    case ErrorCode.None:
				    default:
					    break;
			}

			return ec;
		}

		internal static ErrorCode AnalyzeReadMeasurements(LpaModel model)
		{
			ErrorCode accu = ErrorCode.None;

			foreach (LpaSet set in model.Sets)
			{
				// Codes from all sets are OR-combined; a combined value that equals none of the
				// listed cases shows no message, though it is still returned.
				accu |= set.ReadMeasurements();
			}

			AnalyzeErrorCode(accu);

			return accu;
		}

		internal static ErrorCode AnalyzeReadGlobalSettings(LpaModel model)
		{
			ErrorCode ec = model.ReadGlobalSettings();

			AnalyzeErrorCode(ec);

			return ec;
		}

        /// <summary>
        /// Clears FileName so that a previous selection does not carry over, and sets the dialog
        /// type that OnFileDialogOk later uses.
        /// </summary>
        internal static void ModifyDialog(FileDialog dialog, DialogType type, string filter, string extension)
		{
			_currentDialogType = type;

			switch (type)
			{
				case DialogType.Logs:
					{
						dialog.InitialDirectory = Settings.DirectoryPathLogs;
						break;
					}
				case DialogType.Profiles:
					{
						dialog.InitialDirectory = Settings.DirectoryPathProfiles;
						break;
					}
				case DialogType.Exports:
					{
						dialog.InitialDirectory = Settings.DirectoryPathExports;
						break;
					}
				default:
					{
						dialog.InitialDirectory = null;
						break;
					}
			}

			dialog.Filter = filter;
			dialog.DefaultExt = extension;
			dialog.FileName = null;
		}

		private static void OnFileDialogOk(object sender, CancelEventArgs e)
		{
			FileDialog dialog = sender as FileDialog;
            // The folder of the chosen file becomes the starting folder for the next dialog of the
            // same type.
            string finalDir = Directory.GetParent(dialog.FileName).ToString();

			switch (_currentDialogType)
			{
				case DialogType.Logs:
					{
						Settings.DirectoryPathLogs = finalDir;
						break;
					}
				case DialogType.Profiles:
					{
                        Settings.DirectoryPathProfiles = finalDir;
						break;
					}
				case DialogType.Exports:
					{
						Settings.DirectoryPathExports = finalDir;
						break;
					}
				default:
					{
						break;
					}
			}
		}

		public static bool IsLearnScript()
		{			
			if (File.Exists(_learnScriptPath))
			{
				return true;
			}

			return false;
		}

		public static bool IsEmailEnabled()
		{
			if (File.Exists(_enableEmailPath))
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Returns true only when a non-empty line differs from a previously seen non-empty one:
		/// reading "08:00", then "08:00", then "09:00" gives false, false, true. An empty line
		/// returns false and keeps the remembered value.
		/// </summary>
		public static bool ReadLearnScript(out string learnTime)
		{
			StreamReader myStream = new StreamReader(_learnScriptPath);
			learnTime = myStream.ReadLine();
						
			myStream.Close();

			if (!String.IsNullOrEmpty(learnTime))
			{
				if (_lastLearnTime != "" && _lastLearnTime != learnTime)
				{
					_lastLearnTime = learnTime;
					return true;
				}
				else
				{
					_lastLearnTime = learnTime;
				}
			}

			return false;
		}

		public static void ToggleDisableLPA(LpaModel model)
		{
			// The index is the form's position in the image form list, counted over all forms, not
			// just the matching ones.
			int index = 0;

			foreach (ImageForm form in GetAllImageForms())
			{
				if (form.LpaModel == model)
				{
					form.ToggleDisableLPA(index);
				}

				index++;
			}
		}

		internal static void Translate(ResourceManager resources, CultureInfo culture)
		{
			UserManager.Translate(resources, culture);
			ChangePassword.Translate(resources, culture);
			Login.Translate(resources, culture);

			if (Container != null)
			{
				Container.Translate(resources, culture);
			}

			foreach (ImageForm form in GetAllImageForms())
			{
				form.Translate(resources, culture);
			}
		}

		internal static ImageForm InitializeNewImageForm(LpaModel model)
		{
			ImageForm form = new ImageForm(model);

			form.CurrentUser = CurrentUser;
			form.Disposed += new EventHandler(OnImageFormDisposed);

			// The form is removed again by OnImageFormDisposed, which also tells the server to
			// delete the device when a COM port is open.
			ImageForms.Add(form);

			if (Server.ComPort != null)
			{
				Server.SendCreateDevice(model.Id);
			}

			return form;
		}

		private static void OnImageFormDisposed(object o, EventArgs e)
		{
			ImageForm form = o as ImageForm;

			ImageForms.Remove(form);

			if (Server.ComPort != null)
			{
				Server.SendDeleteDevice(form.LpaModel.Id);
			}
		}

		internal static void StartBgLogger()
		{
			WireScanSettings settings = Settings;
			bool use = settings.UseBgLogger;
			string path = settings.BgLoggerPath;

			BgLogger.Split = settings.BgSplit;
			BgLogger.Cycle = settings.BgCycle;

			// path was read before this dialog is shown, so this call still decides below using
			// the earlier value.
			if (use && String.IsNullOrEmpty(path))
			{
				using (BgLoggerForm form = new BgLoggerForm())
				{
					form.StartPosition = FormStartPosition.CenterParent;
					form.ShowDialog();
				}
			}

			if (use && !String.IsNullOrEmpty(path))
			{
				BgLogger.SetPath(path);
				BgLogger.Start();

				foreach (ImageForm form in GetAllImageForms())
				{
					BgLogger.Bind(form.LpaModel.Connection);
				}
			}
			else
			{
				BgLogger.Stop();

				foreach (ImageForm form in GetAllImageForms())
				{
					BgLogger.Unbind(form.LpaModel.Connection);
				}
			}
		}

		internal static void LogOpen()
		{
			ModifyDialog(OpenFileDialog, DialogType.Logs, "LPA Database Log|*.lpadb", ".lpadb");

			if (OpenFileDialog.ShowDialog() == DialogResult.OK)
			{
				if (Paths.Contains(OpenFileDialog.FileName))
				{
					Messages.LogAlreadyOpened();
					return;
				}

                try
                {
                    LpaDbLogReader reader = new LpaDbLogReader(OpenFileDialog.FileName);
                    reader.Read();

                    // A log with no entries, or whose first entry is empty, is treated as empty;
                    // any exception while reading is reported as an invalid log.
                    if (reader.Entries.Count == 0 || reader.Entries[0].Count == 0)
                    {
                        Messages.EmptyLog();
                    }
					else
					{
						LogViewForm form = new LogViewForm(reader);
						form.Show();
					}
                }
                catch
                {
                    Messages.InvalidLogFile();
                }
			}
		}

        internal static Form GenerateMemoryReader(LpaModel model)
        {
            Form form = new Form();
            form.Size = new Size(500, 500);
            form.TopMost = true;
            form.Text = "Memory Reader";
            MemoryReader = new DebugControl(model);
            MemoryReader.Dock = DockStyle.Fill;
            MemoryReader.Parent = form;
            // Disposing the control also disposes its host form and clears the static reference.
            MemoryReader.Disposed += (sender, e) =>
            {
                form.Dispose();
                MemoryReader = null;
            };
            return form;
        }

		#region SecretCounterStuff

		private static byte _secretCounter;
		private static readonly LoginForm _secretLogin;

		/// <summary>
		/// Calls one and two return false. From the third call on, the login dialog appears on
		/// every call until it returns OK; the counter then reaches 4, and every later call returns
		/// true without a dialog.
		/// </summary>
		internal static bool CheckSecretCounter()
		{
			if (_secretCounter < 3)
			{
				_secretCounter++;
			}

			if (_secretCounter == 3)
			{
				if (_secretLogin.ShowDialog() == DialogResult.OK)
				{
					_secretCounter++;
					return true;
				}
			}
			else if (_secretCounter > 3)
			{
				return true;
			}

			return false;
		}

		#endregion

		private static LpaUser _currentUser;
		internal static LpaUser CurrentUser
		{
			get { return _currentUser; }
			// Pushes the new user to the container, every open image form and the server, so all
			// of them hold the same user.
			set
			{
				_currentUser = value;

				if (Container != null)
				{
					Container.CurrentUser = value;
				}

				foreach (ImageForm form in GetAllImageForms())
				{
					form.CurrentUser = value;
				}

				Server.User = value;
			}
		}

		/// <summary>
		/// The lock is taken when enumeration starts and held until the caller's loop ends or is
		/// disposed. Because the lock is re-entrant on the same thread, it only keeps other threads
		/// out.
		/// </summary>
		internal static IEnumerable<ImageForm> GetAllImageForms()
		{
			lock (ImageForms)
			{
				foreach (ImageForm form in ImageForms)
				{
					yield return form;
				}
			}
		}

		private static void OnAssemblyLoad(object sender, AssemblyLoadEventArgs e)
		{
			// Advances the splash screen once for each assembly loaded while the handler is
			// attached; Main detaches it on exit.
			SplashForm.Append();
		}

		#endregion
	
		/// <summary>
		/// Runs before Main. Every step after the mutex check depends on this process owning the
		/// single-instance lock.
		/// </summary>
		static Program()
		{
            // Drops the executable's file name from its full path, leaving the program folder as
            // the working directory for the relative paths used below.
            Environment.CurrentDirectory = Assembly.GetExecutingAssembly().Location.Replace("WireScan.exe", "");

			// A zero timeout tests the single-instance lock without blocking; the first process
			// takes and holds it, so a second process finds it held and stops before any window is
			// built.
			if (!_mutexInstance.WaitOne(0, false))
			{
				MessageBox.Show("Another instance of the application is already running.", "WireScan.NET", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			ExceptionCatcher.Setup("crash.reports@vendor.example", "wirescan.net crash " + Version);

			// Caps the thread pool per processor; with 4 processors this gives 200 worker threads
			// and 4000 completion-port threads.
			ThreadPool.SetMaxThreads(Environment.ProcessorCount * 50, Environment.ProcessorCount * 1000);

			AppDomain.CurrentDomain.AssemblyLoad += new AssemblyLoadEventHandler(OnAssemblyLoad);

			Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // At exit, every static field or property of this class that holds an IDisposable is
            // disposed, which includes the forms, the dialogs, the timer and the mutex.
            Application.ApplicationExit += new EventHandler((sender, e) =>
            {
                BindingFlags flags = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
                PropertyInfo[] properties = typeof(Program).GetProperties(flags);
                FieldInfo[] fields = typeof(Program).GetFields(flags);

                foreach (PropertyInfo pi in properties)
                {
                    IDisposable id = pi.GetValue(null, null) as IDisposable;

                    if (id != null)
                    {
                        id.Dispose();
                    }
                }

                foreach (FieldInfo fi in fields)
                {
                    IDisposable id = fi.GetValue(null) as IDisposable;

                    if (id != null)
                    {
                        id.Dispose();
                    }
                }
            });

            SplashForm = new SplashForm();
            SplashForm.Show();
            SplashForm.Refresh();

			ResourceManager.CultureInfo = CultureInfo.GetCultureInfo(9);
            ResourceManager.Singleton = new DbResourceManager(Environment.CurrentDirectory + "\\language.db");

            RM = ResourceManager.Singleton;
            RM.RedirectEmpty = true;
            RM.DefaultLanguage = "en";
            RM.ThrowExceptionNotFound = false;
			
			LpaOps.RM = RM;
			LpaOps.AnalyzeErrorCode = AnalyzeErrorCode;

			if (!Directory.Exists(LpaSettings.DirPath))
			{
				Directory.CreateDirectory(LpaSettings.DirPath);
			}

			string legacyUsersDbPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\wirescan.net_users.db";
			string usersDbPath = LpaSettings.DirPath + "wirescan.net_users.db";

			// Moves a users database from the per-user application data folder into the settings
			// folder, replacing any copy already there.
			if (File.Exists(legacyUsersDbPath))
			{
				File.Copy(legacyUsersDbPath, usersDbPath, true);
				File.Delete(legacyUsersDbPath);
			}

            UserDatabase = new LpaUserDatabase(usersDbPath);
			_currentUser = UserDatabase.DefaultUser;

			_enableUpg45292_H = IsEmailEnabled();

			UserManager = new Users.UserManagerForm(UserDatabase);
			UserManager.StartPosition = FormStartPosition.CenterScreen;

            Login = new LoginForm(EventHandlers.LoginHandler, RM, ResourceManager.CultureInfo);
            Login.StartPosition = FormStartPosition.CenterScreen;

            _secretLogin = new LoginForm((username, password) =>
            {
                bool passed = password.ToLower().Equals("cows");

                if (!passed)
                {
                    MessageBox.Show("Wrong username/password.", "Easter Egg", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                return passed;
            }, RM, ResourceManager.CultureInfo);
            _secretLogin.StartPosition = FormStartPosition.CenterScreen;

			ChangePassword = new ChangePasswordForm(EventHandlers.ChangePasswordHandler, RM, ResourceManager.CultureInfo);
			ChangePassword.StartPosition = FormStartPosition.CenterScreen;
	
			BgLogger = new BackgroundLogger();
			BgLogger.ExceptionThrown += delegate { Messages.BgFileInUse(); };

			// Settings must be loaded before the container is built and before Translate runs,
			// because the container reads settings during its setup.
			Settings = new WireScanSettings();
			Settings.Reload();

			Container = new MdiContainer();
			LpaOps.Invoker = Container;

			Translate(RM, ResourceManager.CultureInfo);

			// Both shared dialogs report the chosen folder back to the settings through the same
			// handler.
			SaveFileDialog.FileOk += new CancelEventHandler(OnFileDialogOk);
			OpenFileDialog.FileOk += new CancelEventHandler(OnFileDialogOk);

			Server.CreateDevice += new EventHandler<CreateOrDeleteDeviceEventArgs>(EventHandlers.OnServerCreateDevice);
			Server.DeleteDevice += new EventHandler<CreateOrDeleteDeviceEventArgs>(EventHandlers.OnServerDeleteDevice);
		}
    }
}
