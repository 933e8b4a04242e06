/*
 * Hosts the main MDI window, whose children are ImageForms. Each child is built from an LpaModel
 * over an LpaSettings record. Most menu and toolbar handlers act on the active ImageForm and show
 * Messages.NoWindows when there is none. The constructor wires the menus, loads the languages and
 * saved settings into static holders such as AppHandler, ResourceManager and AckResend, and sets
 * the default user. Device windows open only later, in Shown, either from command-line socket
 * overrides or from stored device ids. SaveSettings writes window, view and email state back into
 * Program.Settings, and Translate relabels every menu item for a chosen culture.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Talrenix.Communications;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Interface;
using Talrenix.Utilities;
using Talrenix.PcControls;
using WireScan.Realtime;
using WireScan.Forms;
using WireScan.Properties;

namespace WireScan
{
	public class MdiContainer : Form, ITranslatable
	{
		#region Variables

		/// <summary>
		/// Interval in milliseconds for _timReadLrn, so the learn script is checked once per second
		/// while it exists.
		/// </summary>
		private const int ReadLearn = 1000;
		/// <summary>
		/// Backing field for CurrentUser. Assign through the property so that the menu enable
		/// states and the status label stay in step.
		/// </summary>
		private LpaUser _user;
		private Timer _timReadLrn;
		/// <summary>
		/// Text of the active child the last time the Windows menu opened. The child is reactivated
		/// only when its text differs from this value.
		/// </summary>
		private string _currentMdiText = string.Empty;
		/// <summary>
		/// Counts tool strip double-clicks made while an ImageForm is active. It goes back to zero
		/// on the third, which opens the login dialog.
		/// </summary>
		private int _tooldoublecount;
		/// <summary>
		/// Created on the first admin update check and reused afterwards, so the
		/// InstallerDownloaded handler is attached only once.
		/// </summary>
		private CheckUpdatesForm _checkupdates;

		#endregion

		#region Constructor

		/// <summary>
		/// Order matters here. InitializeComponent creates every control, LoadLanguages adds the
		/// culture items that LoadSettings then checks, and the CurrentUser setter touches menu
		/// items that must already exist. Device windows are deferred to Shown.
		/// </summary>
		public MdiContainer()
		{
			// The initialize component must be first or everything on this form will
			// be null even after calls to the constructor. If it's later in the calls
			// then you must check for nulls before using the objects on the form.
			this.InitializeComponent();

			// Changing user settings
			this._mSignIn.Click += EventHandlers.OnSecuritySignIn;
			// The sign-in, sign-out, password and user-manager items get their Click handlers here
			// rather than in InitializeComponent.
			this._mSignOut.Click += EventHandlers.OnSecuritySignOut;
			this._mChangePassword.Click += EventHandlers.OnSecurityPassword;
			this._mUserManager.Click += EventHandlers.OnSecurityManager;
			// Runs on every opening of the Windows menu. It does work only when a child is active
			// and its text changed since the last opening, for example after another device window
			// became active.
			this._mWindows.DropDownOpening += new EventHandler(delegate
			{
				if (this.ActiveMdiChild != null && this._currentMdiText != this.ActiveMdiChild.Text)
				{
					// get the active child
					var child = this.ActiveMdiChild as ImageForm;

					// don't refresh it's menu, it sucks up all the memory and browses at the same time,
					// so for now will just leave it.
					// (Mono's MdiClient can't activate a null child, so the child is only activated
					// again.)
					this.ActivateMdiChild(child);

					// let it be refreshed again only if the text changes.
					// browsing the windows menu does not change the text so it will stay not refreshing.
					this._currentMdiText = child.Text;
				}
			});


			// These two aren't ready for release yet. In the read code, the asyn reads are required to stack
			// up in a list if they are queued up.  They need to process, and the bottom event must only free
			// the comm if no future events are pending in the queue.
			this._mAutoLogging.Visible = Program._enableUpg45292_H;
			// Both items are shown only when Program._enableUpg45292_H is set. Their handlers
			// still require an active window or the ConfigEmail right.
			this._mEmailAlertSetup.Visible = Program._enableUpg45292_H;

			// Setting config based settings. User config is validated again in the
			// saved users list.
			this.LoadLanguages();
			// Must follow LoadLanguages, because it looks through _mLanguage.DropDownItems for the
			// item whose culture matches the loaded one.
			this.LoadSettings();

			// Establish the default user, which will likely be changed shortly after
			// is get loaded already being changed.
			this.CurrentUser = Program.UserDatabase.DefaultUser;

			// Open device windows for all settings
			this.Shown += new EventHandler(delegate
			{
				// Shown fires once, after the form is first displayed, so the device windows open
				// on top of the visible MDI frame.
				Program.SplashForm.StartTimerToDestruction();

				// Override windows take ids from 255 upward. For example, two socket overrides
				// give settings with ids 255 and 256.
				int idstart = 255;
				var settingsList = new List<LpaSettings>();

				// Overrides are queued in the same order as their settings objects are created, so
				// the Dequeue below pairs the first override with id 255, the second with 256, and
				// so on.
				var socketql = new Queue<ConnectEventArgs>();
				foreach (var item in Program.SocketOverrideList)
				{
					socketql.Enqueue(item);
					settingsList.Add(new LpaSettings(idstart++));
				}

				// Stored device ids are loaded only when there are no overrides. Any stored id of
				// 255 or more is dropped, so that range is only used by override windows.
				if (socketql.Count == 0)
				{
					settingsList.AddRange(LpaSettings.GetDeviceIds());

					// Prevent saving settings and socket entries which are used for queued device window creation only.
					settingsList.RemoveAll(s => s.Id >= 255);
				}

				foreach (var settings in settingsList)
				{
					// Applies an override's connection data in memory to its matching settings
					// object. When overrides exist, every settings object in the list has an id of
					// 255 or more, so each one dequeues exactly one entry.
					if (socketql.Count > 0 && settings.Id >= 255)
					{
						var connarg = socketql.Dequeue();

						// Since we're opening a window based on a socket command line override it'll be temporary
						// and we cannot save these settings so we'll just apply them in-memory using the settings object.
						XmlSettings.SetRegistry(settings, connarg);
					}

					// Only settings whose AC.Enabled is true get a window. Disabled devices are
					// skipped silently.
					if (settings.AC.Enabled)
					{
						// Initialize them bitch!
						var ifrm = Program.InitializeNewImageForm(new LpaModel(settings));
						ifrm.MdiParent = this;
						ifrm.Show();
					}
				}

				// By setting the initial size/location we prevent the form from using the dht size data.
				// This just prevents the double painting when there is no window size or location.
				// I really don't know if this is worth it but if only 1 paint then...
				var state = Program.Settings.WindowState;
				// The state is applied first. Size and location are restored only in the Normal
				// state, so a maximized window keeps the bounds the system computed.
				this.WindowState = Program.Settings.WindowState;
				// Set before the size or the screen occasionally can calculate the wrong max size
				if (state == FormWindowState.Normal)
				{
					this.Size = Program.Settings.WindowSize;
					this.Location = Program.Settings.WindowLocation;
				}
			});

			// temporary feature that is obselete
			if (Program.IsLearnScript())
			{
				// The timer is created only if a learn script exists at startup. Its tick handler
				// turns it off for good once the script is gone.
				this._timReadLrn = new Timer();
				this._timReadLrn.Interval = MdiContainer.ReadLearn;
				this._timReadLrn.Tick += new EventHandler(this._timReadLrn_Tick);
				this._timReadLrn.Enabled = true;
			}
		}

		/// <summary>
		/// While the script exists, each tick calls SetAllToLearn(false), which starts learning on
		/// every form only if ReadLearnScript succeeds. Once IsLearnScript returns false, the timer
		/// is disabled and nothing here re-enables it.
		/// </summary>
		private void _timReadLrn_Tick(object sender, EventArgs e)
		{
			if (Program.IsLearnScript())
			{
				this.SetAllToLearn(false);
			}
			else
			{
				this._timReadLrn.Enabled = false;
			}
		}

		// Close all "Opend Windows" connections if they exist
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// The base call raises FormClosing to subscribers first; the port poller is stopped
			// afterwards.
			base.OnFormClosing(e);
			PortPoller.Stop();
		}

		#endregion

		#region Methods

		internal void SynchronizeOptions()
		{
			// With the Pawo option, the four device configuration items and the interface server
			// item are hidden. Non-Pawo builds keep the designer's visibility.
			if (LpaOptions.Pawo)
			{
				this._mOutputSettings.Visible = false;
				this._mInputSettings.Visible = false;
				this._mLearnOptions.Visible = false;
				this._mMachineType.Visible = false;
			}

			if (LpaOptions.Pawo)
			{
				this._mInterfaceServer.Visible = false;
			}

			// The removals go by index into the designer order [0 new window, 1 separator, 2
			// realtime, 3 setup]. Removing index 2 twice removes realtime and then setup, which
			// has shifted into index 2. Removing only index 2 drops realtime, and removing index 3
			// drops setup.
			if(!LpaOptions.Realtime && !LpaOptions.SetupMode)
			{
				this._toolStrip.Items.RemoveAt(2);
				this._toolStrip.Items.RemoveAt(2);
			}
			else if(!LpaOptions.Realtime)
			{
				this._toolStrip.Items.RemoveAt(2);
			}
			else if(!LpaOptions.SetupMode)
			{
				this._toolStrip.Items.RemoveAt(3);
			}
		}

		private void LoadLanguages()
		{
			// Adds one menu item per culture that Program.RM provides, after the version item and
			// separator. The CultureInfo goes in Tag so the shared click handler and LoadSettings
			// can find it.
			var cultures = ResourceManager.GetCultures(Program.RM);
			foreach (var culture in cultures)
			{
				var tsmi = new ToolStripMenuItem(culture.NativeName);
				tsmi.Tag = culture;
				tsmi.Click += new EventHandler(delegate(object sender, EventArgs e)
				{
					// The item's Tag holds the CultureInfo set in LoadLanguages; it is passed to
					// OnLanguageCommon together with the clicked item.
					var obj = sender as ToolStripMenuItem;
					var c = obj.Tag as System.Globalization.CultureInfo;
					this.OnLanguageCommon(sender, c);
				});
				this._mLanguage.DropDownItems.Add(tsmi);
			}
		}

		private void LoadSettings()
		{
			var settings = Program.Settings;

			// Load Email Settings
			AppHandler.EmailDisable = settings.EmailDisable;
			AppHandler.EmailRecipient = settings.EmailRecipient;
			AppHandler.EmailSender = settings.EmailSender;
			AppHandler.EmailDisplayName = settings.EmailDisplayName;
			AppHandler.EmailCopy = settings.EmailCopy;
			AppHandler.EmailSMTP = settings.EmailSMTP;
			AppHandler.EmailSMTPport = settings.EmailSMTPPort;
			AppHandler.EmailUserName = settings.EmailUserName;
			AppHandler.EmailPassword = XTea.Decrypt(settings.EmailPassword, "<xtea-key>");

			// Visibility and the View menu check mark come from the same setting, so the toggle
			// handlers start consistent.
			this._statusStrip.Visible = settings.ShowStatusBar;
			this._mViewStatusBar.Checked = settings.ShowStatusBar;

			this._mViewToolbar.Checked = settings.ShowToolbar;
			this._toolStrip.Visible = settings.ShowToolbar;

			try
			{
				// settings.Language holds an LCID, as SaveSettings writes CultureInfo.LCID. If the
				// lookup throws, LCID 9 is used and written back into the settings object.
				ResourceManager.CultureInfo = System.Globalization.CultureInfo.GetCultureInfo(settings.Language);
			}
			catch
			{
				// In case of currupt config file
				settings.Language = 9;
				ResourceManager.CultureInfo = System.Globalization.CultureInfo.GetCultureInfo(9);
			}

			// Checks the item for the current culture. The version item and the separator carry no
			// CultureInfo tag, so the null check skips them.
			foreach (ToolStripItem mi in this._mLanguage.DropDownItems)
			{
				var culture = mi.Tag as System.Globalization.CultureInfo;
				if (culture != null && culture.Equals(ResourceManager.CultureInfo))
				{
					(mi as ToolStripMenuItem).Checked = true;
				}
			}

			// Starts the background logger once settings are loaded; OnBackgroundLogger calls it
			// again after its dialog closes.
			Program.StartBgLogger();

			// The retry values are set before the server starts. The server starts only when an
			// interface port is configured, using the configured baud rate.
			AckResend.Retries = settings.InterfaceRetryCount;
			AckResend.Timeout = settings.InterfaceRetryTimeout;
			if (!string.IsNullOrEmpty(settings.InterfacePort))
			{
				Server.Start(settings.InterfacePort, settings.InterfaceBaud);
			}
		}

		/// <summary>
		/// The reverse of LoadSettings: it copies the current culture, the strip visibility, the
		/// window bounds and the AppHandler email values into Program.Settings, then persists them
		/// with Save.
		/// </summary>
		internal void SaveSettings()
		{
			var settings = Program.Settings;

			settings.Language = ResourceManager.CultureInfo.LCID;
			settings.ShowStatusBar = this._statusStrip.Visible;
			settings.ShowToolbar = this._toolStrip.Visible;

			// Size and location are saved in every window state, but Shown applies them only when
			// the saved state is Normal.
			settings.WindowState = this.WindowState;
			settings.WindowSize = this.Size;
			settings.WindowLocation = this.Location;

			// Save Email Alert Settings
			settings.EmailDisable = AppHandler.EmailDisable;
			settings.EmailRecipient = AppHandler.EmailRecipient;
			settings.EmailSender = AppHandler.EmailSender;
			settings.EmailDisplayName = AppHandler.EmailDisplayName;
			settings.EmailCopy = AppHandler.EmailCopy;
			settings.EmailSMTP = AppHandler.EmailSMTP;
			settings.EmailSMTPPort = AppHandler.EmailSMTPport;
			settings.EmailUserName = AppHandler.EmailUserName;
			settings.EmailPassword = XTea.Encrypt(AppHandler.EmailPassword, "<xtea-key>");

			settings.Save();
		}

		public void Translate(ResourceManager resources, System.Globalization.CultureInfo culture)
		{
			var bversion = string.Empty;
			if (string.IsNullOrEmpty("b"))
			{
				bversion = typeof(MdiContainer).Assembly.GetName().Version.ToString();
			}
			else
			{
				bversion = typeof(MdiContainer).Assembly.GetName().Version.Major.ToString() + "." +
							typeof(MdiContainer).Assembly.GetName().Version.Minor.ToString() + "b";
			}
			this._tsVersion.Text = Program.RM.GetString("status_Version") + ": " + bversion;

			var langversion = Program.RM.Version.ToString();
			this._mLangVersion.Text = Program.RM.GetString("status_Version") + ": " + langversion.Substring(langversion.Length - 2, 2);

			this._mSystem.Text = resources.GetString("menu_System", culture);
			this._mLogging.Text = resources.GetString("menu_SystemLogging");
			this._mLogNew.Text = resources.GetString("menu_SystemLoggingNew");
			this._mLogOpen.Text = resources.GetString("menu_SystemLoggingOpen");
			this._mLogAppend.Text = resources.GetString("menu_SystemLoggingAppend");
			this._mLogClose.Text = resources.GetString("menu_SystemLoggingClose");
			this._mWindowNew.Text = resources.GetString("menu_SystemNewWindow");
			this._mPurgeDevice.Text = resources.GetString("menu_SystemPurgeDevice");
			this._mSystemExit.Text = resources.GetString("menu_SystemExit");
			this._mTools.Text = resources.GetString("menu_Tools");
			this._mComm.Text = resources.GetString("menu_ToolsConnections");
			this._mRealtimeSetup.Text = resources.GetString("menu_ToolsRealTimeSetup");
			this._mRealTime.Text = resources.GetString("menu_ToolsRealTime");
			this._mMoreTools.Text = resources.GetString("menu_ToolsMoreTools");
			this._mSecurity.Text = resources.GetString("menu_ToolsSecurity");
			this._mSignIn.Text = resources.GetString("menu_ToolsSecuritySignIn");
			this._mSignOut.Text = resources.GetString("menu_ToolsSecuritySignOut");
			this._mChangePassword.Text = resources.GetString("menu_ToolsSecurityChangePassword");
			this._mUserManager.Text = resources.GetString("menu_ToolsSecurityUserManager");
			this._mConfig.Text = resources.GetString("menu_ToolsConfiguration");
			this._mCcdSettings.Text = resources.GetString("menu_ToolsConfigCCDSettings");
			this._mOutputSettings.Text = resources.GetString("menu_ToolsConfigOutputSettings");
			this._mInputSettings.Text = resources.GetString("menu_ToolsConfigInputSettings");
			this._mMachineType.Text = resources.GetString("menu_ToolsConfigMachineApplication");
			this._mInspectionMode.Text = resources.GetString("menu_ToolsConfigInspectionRequirement");
			this._mLearnOptions.Text = resources.GetString("menu_ToolsConfigLearnSettings");
			this._mAutoLogging.Text = resources.GetString("menu_ToolsConfigAutoLogging");
			this._mColors.Text = resources.GetString("menu_ViewColors");
			this._mResetDefaults.Text = resources.GetString("menu_ToolsConfigurationResetDefaults");
			this._mProfile.Text = resources.GetString("menu_ToolsProfile");
			this._mProfileLoad.Text = resources.GetString("menu_ToolsProfileLoad");
			this._mProfileSave.Text = resources.GetString("menu_ToolsProfileSave");
			this._mLanguage.Text = resources.GetString("menu_ToolsLanguage");
			this._mInterfaceServer.Text = resources.GetString("menu_ToolsInterfaceServer");
			this._mBackgroundLogger.Text = resources.GetString("menu_ToolsBackgroundLogger");
			this._mLogExporter.Text = resources.GetString("menu_ToolsLogExporter");
			this._mGlobalOptions.Text = resources.GetString("menu_GlobalOptions");
			this._mView.Text = resources.GetString("menu_View");
			this._mViewStatusBar.Text = resources.GetString("menu_ViewStatusBar");
			this._mViewToolbar.Text = resources.GetString("menu_ViewToolbar");
			this._mWindows.Text = resources.GetString("menu_Windows");
			this._mWindowsCascade.Text = resources.GetString("menu_WindowsCascade");
			this._mWindowsHorizontal.Text = resources.GetString("menu_WindowsTileHorizontal");
			this._mWindowsVertical.Text = resources.GetString("menu_WindowsTileVertical");
			this._mWindowsNewWindow.Text = resources.GetString("menu_WindowsNewWindow");
			this._mWindowsCloseAll.Text = resources.GetString("menu_WindowsCloseAll");

			// Reads Program.CurrentUser rather than the _user field.
			this._tsCurrentUser.Text = Program.RM.GetString("status_CurrentUser") + ": " + Program.CurrentUser.Username;
		}

		#endregion

		#region Evnt Handlers

		/// <summary>
		/// The setter derives the menu state from the user. The default user can sign in but cannot
		/// sign out or change a password. Only admins get the user manager, and colors follow
		/// EditColors.
		/// </summary>
		public LpaUser CurrentUser
		{
			get { return this._user; }
			set
			{
				this._user = value;

				var isDefault = LpaUser.IsDefault(value);
				this._mChangePassword.Enabled = !isDefault;
				this._mSignIn.Enabled = isDefault;
				this._mSignOut.Enabled = !isDefault;
				this._mUserManager.Enabled = LpaUser.IsAdmin(value);
				this._mColors.Enabled = value.EditColors;
				this._tsCurrentUser.Text = Program.RM.GetString("status_CurrentUser") + ": " + value.Username;
			}
		}

		/// <summary>
		/// Handles the opening of a new child form.
		/// </summary>
		/// <param name="sender">not used</param>
		/// <param name="e">not used</param>
		private void ShowNewForm(object sender, EventArgs e)
		{
			// Check for permission
			if (Program.CurrentUser.AddRemoveDevice)
			{
				// Increment the form id
				var id = 1;
				// Collects the ids of all open ImageForms. The while loop below then takes the
				// lowest free id from 1 upward; for example, open ids 1, 2 and 4 give 3.
				var used = new int[Program.ImageForms.Count];
				int index;
				for(index = 0; index < used.Length; index++)
				{
					used[index] = Program.ImageForms[index].LpaModel.Id;
				}

				while(Array.IndexOf(used, id) > -1)
				{
					id++;
				}

				// New settings object
				var settings = new LpaSettings(id);
				// Reload runs on the fresh settings object before the model and window are built
				// from it.
				settings.Reload();

				// Initialize them bitch!
				var ifrm = Program.InitializeNewImageForm(new LpaModel(settings));
				ifrm.MdiParent = this;
				ifrm.Show();
			}
			else
			{
				// Users without the AddRemoveDevice right get the unauthorized message and no
				// window.
				Messages.Unauthorized();
			}
		}

		/// <summary>
		/// Context EventHandler for a tool strip's exit menu item.
		/// </summary>
		/// <param name="sender">ex. ToolStripMenuItem</param>
		/// <param name="e">ex. EventArgs</param>
		private void ExitToolsStripMenuItem_Click(object sender, EventArgs e)
		{
			Application.Exit();
		}

		/// <summary>
		/// Context EventHandler for a tool strip's Toolbar menu item.
		/// Affects the visibility of the tool strip under the menu strip.
		/// </summary>
		/// <param name="sender">ex. ToolStripMenuItem</param>
		/// <param name="e">ex. EventArgs</param>
		private void ToolBarToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// CheckOnClick has already flipped Checked before Click fires, so visibility follows
			// the new check state.
			this._toolStrip.Visible = this._mViewToolbar.Checked;
		}

		/// <summary>
		/// Context EventHandler for a tool strip's Status Bar menu item.
		/// Affects the visibility of the status strip under the tool strip.
		/// </summary>
		/// <param name="sender">ex. ToolStripMenuItem</param>
		/// <param name="e">ex. EventArgs</param>
		private void StatusBarToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Same pattern as the toolbar toggle: the check mark has already flipped, and the
			// status strip follows it.
			this._statusStrip.Visible = this._mViewStatusBar.Checked;
		}

		/// <summary>
		/// Context EventHandler for a tool strip's Window Cascade menu item.
		/// </summary>
		/// <param name="sender">ex. ToolStripMenuItem</param>
		/// <param name="e">ex. EventArgs</param>
		private void CascadeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.LayoutMdi(MdiLayout.Cascade);
		}

		/// <summary>
		/// Context EventHandler for a tool strip's Tile Verticle menu item.
		/// </summary>
		/// <param name="sender">ex. ToolStripMenuItem</param>
		/// <param name="e">ex. EventArgs</param>
		private void TileVerticleToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.LayoutMdi(MdiLayout.TileVertical);
		}

		/// <summary>
		/// Context EventHandler for a tool strip's Tile Horizontal menu item.
		/// </summary>
		/// <param name="sender">ex. ToolStripMenuItem</param>
		/// <param name="e">ex. EventArgs</param>
		private void TileHorizontalToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.LayoutMdi(MdiLayout.TileHorizontal);
		}

		/// <summary>
		/// Context EventHandler for a tool strip's Close All menu item.
		/// </summary>
		/// <param name="sender">ex. ToolStripMenuItem</param>
		/// <param name="e">ex. EventArgs</param>
		private void CloseAllToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// MdiChildren returns an array, so children closing during the loop do not disturb the
			// iteration.
			foreach (var childForm in this.MdiChildren)
			{
				childForm.Close();
			}
		}
		#endregion

		#region OnEvent

		private void OnLogOpen(object sender, EventArgs e)
		{
			Program.LogOpen();
		}

		private void OnLogNew(object sender, EventArgs e)
		{
			// The handlers in this group forward to the active ImageForm. With no ImageForm
			// active, they show Messages.NoWindows and do nothing else.
			var frm = this.ActiveMdiChild as ImageForm;
			if (frm != null) frm.OnLogNew(sender, e);
			else Messages.NoWindows();
		}

		private void OnLogAppend(object sender, EventArgs e)
		{
			var frm = this.ActiveMdiChild as ImageForm;
			if (frm != null) frm.OnLogAppend(sender, e);
			else Messages.NoWindows();
		}

		private void OnLogClose(object sender, EventArgs e)
		{
			var frm = this.ActiveMdiChild as ImageForm;
			if (frm != null) frm.OnLogStop(sender, e);
			else Messages.NoWindows();
		}

		private void OnAutoLogging(object sender, EventArgs e)
		{
			var frm = this.ActiveMdiChild as ImageForm;
			if (frm != null)
			{
				// The shift times are copied from the global settings into the form, the form's
				// auto logging runs, and any edited times are copied back, so all windows share
				// one pair of times.
				frm.ShiftStartTime = Program.Settings.ShiftStartTime;
				frm.ShiftEndTime = Program.Settings.ShiftEndTime;
				frm.OnAutoLogging(sender, e);
				Program.Settings.ShiftStartTime = frm.ShiftStartTime;
				Program.Settings.ShiftEndTime = frm.ShiftEndTime;
			}
			else Messages.NoWindows();
		}

		private void OnEmailAlertSetup(object sender, EventArgs e)
		{
			if (Program.CurrentUser.ConfigEmail)
			{
				using (var dialog = new EmailSetup())
				{
					if (dialog.ShowDialog() == DialogResult.OK)
					{
						System.DateTime endTime;
						System.DateTime startTime;
						// If the end time of day is earlier than the start, the end moves one day
						// later. For example, start 22:00 and end 06:00 gives an end on the next
						// day. If the end fails to parse, endTime keeps default(DateTime). If only
						// the start fails to parse, the end stays as parsed.
						if (System.DateTime.TryParse(Program.Settings.ShiftEndTime, out endTime) && System.DateTime.TryParse(Program.Settings.ShiftStartTime, out startTime))
						{
							if (endTime.TimeOfDay.CompareTo(startTime.TimeOfDay) < 0)
							{
								endTime = endTime.AddDays(1);
							}
						}
						// LogEndDate is stored only after the dialog returns OK; SaveSettings then
						// persists it along with the rest.
						Program.Settings.LogEndDate = endTime;
						this.SaveSettings();
					}
				}
			}
			else
			{
				Messages.Unauthorized();
			}
		}

		private void OnProfileLoad(object sender, EventArgs e)
		{
			var frm = this.ActiveMdiChild as ImageForm;
			if (frm != null) frm.OnProfileLoad(sender, e);
			else Messages.NoWindows();
		}

		private void OnProfileSave(object sender, EventArgs e)
		{
			var frm = this.ActiveMdiChild as ImageForm;
			if (frm != null) frm.OnProfileSave(sender, e);
			else Messages.NoWindows();
		}

		private void OnInterfaceSettings(object sender, EventArgs e)
		{
			var frm = this.ActiveMdiChild as ImageForm;
			// Each handler in this group passes a different Comm value to the active form's
			// Communicate. The Output Settings item is wired to this handler, so it uses
			// Comm.Interface.
			if (frm != null) frm.Communicate(Comm.Interface);
			else Messages.NoWindows();
		}

		private void OnInputSettings(object sender, EventArgs e)
		{
			var frm = this.ActiveMdiChild as ImageForm;
			if (frm != null) frm.Communicate(Comm.Inputs);
			else Messages.NoWindows();
		}

		private void OnCcdSettings(object sender, EventArgs e)
		{
			var frm = this.ActiveMdiChild as ImageForm;
			if (frm != null) frm.Communicate(Comm.Ccd);
			else Messages.NoWindows();
		}

		private void OnLearnOptions(object sender, EventArgs e)
		{
			var frm = this.ActiveMdiChild as ImageForm;
			if (frm != null) frm.Communicate(Comm.LearnOptions);
			else Messages.NoWindows();
		}

		private void OnInspectionMode(object sender, EventArgs e)
		{
			var frm = this.ActiveMdiChild as ImageForm;
			if (frm != null) frm.Communicate(Comm.InspectionMode);
			else Messages.NoWindows();
		}

		private void OnMachineType(object sender, EventArgs e)
		{
			var frm = this.ActiveMdiChild as ImageForm;
			if (frm != null) frm.Communicate(Comm.MachineType);
			else Messages.NoWindows();
		}

		private void OnConfigColors(object sender, EventArgs e)
		{
			using(var frm = new ColorChooserForm())
			{
				frm.Text = Program.RM.GetString("dialog_ColorEditor");
				frm.StartPosition = FormStartPosition.CenterParent;
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// Clears every check mark in the language menu and checks the sender. It then sets the
		/// culture and calls Program.Translate, which relabels using the new culture. The sender
		/// must be a ToolStripMenuItem.
		/// </summary>
		private void OnLanguageCommon(object sender, System.Globalization.CultureInfo culture)
		{
			foreach (var tsmi in this._mLanguage.DropDownItems)
			{
				var mi = tsmi as ToolStripMenuItem;
				if (mi != null) mi.Checked = false;
			}
			(sender as ToolStripMenuItem).Checked = true;
			ResourceManager.CultureInfo = culture;
			Program.Translate(Program.RM, ResourceManager.CultureInfo);
		}

		private void OnResetDefaults(object sender, EventArgs e)
		{
			var frm = this.ActiveMdiChild as ImageForm;
			if (frm != null)
			{
				// Resets only after the user answers Yes.
				if (Messages.ResetDefaults() == DialogResult.Yes) frm.OnResetDefaults(sender, e);
			}
			else Messages.NoWindows();
		}

		private void OnLogExporter(object sender, EventArgs e)
		{
			var frm = this.ActiveMdiChild as ImageForm;
			if (frm != null) frm.OnLogExporter(sender, e);
			else Messages.NoWindows();
		}

		private void OnBackgroundLogger(object sender, EventArgs e)
		{
			using (var frm = new BgLoggerForm())
			{
				frm.StartPosition = FormStartPosition.CenterParent;
				frm.ShowDialog();
				// Restarts the background logger after the dialog closes, whatever the dialog
				// result, so that any changed logger settings take effect.
				Program.StartBgLogger();
			}
		}

		private void OnInterfaceServer(object sender, EventArgs e)
		{
			using (var frm = new InterfaceServerForm())
			{
				WireScan.Program.SetIcon(frm, Resources.link);
				frm.StartPosition = FormStartPosition.CenterParent;
				frm.ShowDialog();
			}
		}

		private void OnPurgeDevice(object sender, EventArgs e)
		{
			if (Program.CurrentUser.AddRemoveDevice)
			{
				var frm = this.ActiveMdiChild as ImageForm;
				if (frm != null)
				{
					// AskReconnect is cleared before Close, and the stored registry entry is
					// deleted only after the window is closed.
					if (Messages.SurePurgeDevice() == DialogResult.Yes)
					{
						frm.AskReconnect = false;
						frm.Close();
						frm.LpaModel.Registry.Delete();
					}
				}
			}
			else
			{
				Messages.Unauthorized();
			}
		}

		private void OnGlobalOptions(object sender, EventArgs e)
		{
			if (Program.CurrentUser.InterfaceSettings)
			{
				using (var dialog = new GlobalOptionsForm())
				{
					dialog.StartPosition = FormStartPosition.CenterParent;
					if (dialog.ShowDialog() == DialogResult.OK)
					{
						// After OK, every ImageForm reloads the global settings. Every scan image,
						// in all sets and in each MiniView, takes the new UseStartData value and
						// is invalidated so it repaints.
						foreach (var frm in Program.GetAllImageForms())
						{
							frm.LoadGlobalSettings();
							foreach (var set in frm.LpaModel.Sets)
							{
								set.ScanImage.UseStartData = Program.Settings.UseStartData;
								set.ScanImage.Invalidate();
							}
						}

						foreach (var mv in MiniView.Collection)
						{
							mv.ScanImage.UseStartData = Program.Settings.UseStartData;
							mv.ScanImage.Invalidate();
						}
					}
				}
			}
			else
			{
				Messages.Unauthorized();
			}
		}

		#endregion

		#region Hidden OnEvent

		#region Status Strip

		/// <summary>
		/// Builds a hidden context menu on the first double-click that passes
		/// Program.CheckSecretCounter. The menu items are reached by the index they were added at:
		/// 0 checksum, 1 admin, 2 performance, 3 translations, 4 polling.
		/// </summary>
		private void OnStatusDoubleClick(object sender, EventArgs e)
		{
			var ss = sender as StatusStrip;
			if(ss.ContextMenuStrip == null)
			{
				if (Program.CheckSecretCounter())
				{
					ss.ContextMenuStrip = new ContextMenuStrip();

					// Lets this machine communicate with a machine that has error checking on.
					ss.ContextMenuStrip.Items.Add("Disable Checksum");
					(ss.ContextMenuStrip.Items[0] as ToolStripMenuItem).CheckOnClick = true;
					(ss.ContextMenuStrip.Items[0] as ToolStripMenuItem).Checked = CommHandlers.IgnoreChecksum;
					ss.ContextMenuStrip.Items[0].Click += new EventHandler(
						delegate(object o, EventArgs ee)
						{
							// CheckOnClick has toggled the item before Click, so the static flag
							// takes the new check state.
							CommHandlers.IgnoreChecksum = ((o as ToolStripMenuItem).Checked);
						});

					// Automatic login as administrator, for testing.
					ss.ContextMenuStrip.Items.Add("Acquire Administrator Privileges");
					ss.ContextMenuStrip.Items[1].Click += new EventHandler(
						delegate
						{
							// Replaces Program.CurrentUser with the database's "admin" user
							// without a login dialog.
							Program.CurrentUser = Program.UserDatabase.GetUser("admin");
						});

					ss.ContextMenuStrip.Items.Add("Performance Monitor");

					// These are probably only useful for debugging the installer
					var pmi = ss.ContextMenuStrip.Items[2] as ToolStripMenuItem;

					pmi.DropDownItems.Add("All monitors ...");
					pmi.DropDownItems[0].Click += new EventHandler(
						delegate
						{
							new PerformanceForm().Show();
						});

					pmi.DropDownItems.Add("CLR Memory ...");
					pmi.DropDownItems[1].Click += new EventHandler(
						delegate
						{
							new PerformanceForm("Memory", null).Show();
						});

					pmi.DropDownItems.Add("CLR Locks and Threads ...");
					pmi.DropDownItems[2].Click += new EventHandler(
						delegate
						{
							new PerformanceForm("Thread", null).Show();
						});

					pmi.DropDownItems.Add("CLR Loading ...");
					pmi.DropDownItems[3].Click += new EventHandler(
						delegate
						{
							new PerformanceForm("Loading", null).Show();
						});

					pmi.DropDownItems.Add("CLR Exceptions ...");
					pmi.DropDownItems[4].Click += new EventHandler(
						delegate
						{
							new PerformanceForm("Exception", null).Show();
						});

					pmi.DropDownItems.Add("CLR JIT ...");
					pmi.DropDownItems[5].Click += new EventHandler(
						delegate
						{
							new PerformanceForm("JIT", null).Show();
						});

					pmi.DropDownItems.Add("CLR Security ...");
					pmi.DropDownItems[6].Click += new EventHandler(
						delegate
						{
							new PerformanceForm("Security", null).Show();
						});

					pmi.DropDownItems.Add("CLR Remoting ...");
					pmi.DropDownItems[7].Click += new EventHandler(
						delegate
						{
							new PerformanceForm("Remoting", null).Show();
						});

					pmi.DropDownItems.Add("CLR Interop ...");
					pmi.DropDownItems[8].Click += new EventHandler(
						delegate
						{
							new PerformanceForm("Interop", null).Show();
						});

					ss.ContextMenuStrip.Items.Add("Redirect Empty Translations");
					(ss.ContextMenuStrip.Items[3] as ToolStripMenuItem).CheckOnClick = true;
					(ss.ContextMenuStrip.Items[3] as ToolStripMenuItem).Checked = Program.RM.RedirectEmpty;
					ss.ContextMenuStrip.Items[3].Click += new EventHandler(
						delegate(object o, EventArgs ee)
						{
							// Program.RM.RedirectEmpty follows the item's check state, which was
							// initialized from the current value.
							Program.RM.RedirectEmpty = ((o as ToolStripMenuItem).Checked);
						});

					ss.ContextMenuStrip.Items.Add("ID Connection Polling");
					(ss.ContextMenuStrip.Items[4] as ToolStripMenuItem).CheckOnClick = true;
					(ss.ContextMenuStrip.Items[4] as ToolStripMenuItem).Checked = !LpaOptions.NoIdPoll;
					ss.ContextMenuStrip.Items[4].Click += new EventHandler(
						delegate(object o, EventArgs ee)
						{
							// The check mark means polling is on, so NoIdPoll stores its inverse.
							LpaOptions.NoIdPoll = !((o as ToolStripMenuItem).Checked);
						});

					// This event is now obselete since the context menu is populated, this should have less overhead
					ss.DoubleClick -= new EventHandler(OnStatusDoubleClick);
				}
			}
		}

		#endregion

		#region Tool Strip

		/// <summary>
		/// Only double-clicks made while an ImageForm is active are counted. Every third one opens
		/// a LoginForm whose check compares the username and password case-insensitively and shows
		/// a message box on a mismatch.
		/// </summary>
		private void OnToolDoubleClick(object sender, EventArgs e)
		{
			var frm = this.ActiveMdiChild as ImageForm;
			if (frm != null)
			{
				if (++this._tooldoublecount == 3)
				{
					this._tooldoublecount = 0;

					using (var dlg = new LoginForm(new LoginEventHandler(
						delegate(string username, string password)
						{
							var passed = string.Equals(username, "lpa", StringComparison.InvariantCultureIgnoreCase)
								& string.Equals(password, "<expert-password>", StringComparison.InvariantCultureIgnoreCase);
							if (!passed)
							{
								MessageBox.Show("Wrong username/password.", "Easter Egg", MessageBoxButtons.OK, MessageBoxIcon.Hand);
							}

							return passed;
					}),
					Program.RM, ResourceManager.CultureInfo))
					{
						dlg.StartPosition = FormStartPosition.CenterParent;
						// On OK, a three-item context menu is attached to the tool strip and this
						// handler is detached, so the login is asked only once per run.
						if (dlg.ShowDialog() == DialogResult.OK)
						{
							this._toolStrip.ContextMenuStrip = new ContextMenuStrip();

							var tsmi = new ToolStripMenuItem("Data Tracker ...");
							tsmi.Image = (Image)WireScan.Properties.Resources.table_refresh;
							tsmi.Click += new EventHandler(delegate
							{
								// get the active window
								var activeForm = this.ActiveMdiChild as ImageForm;

								// The data tracker needs a connected model. A plain 500 by 500
								// form is shown first, and the tracker is then docked to fill it.
								if (activeForm != null && activeForm.LpaModel.Connected)
								{
									// Would use custom secondary window to avoid pinning the application's memory but
									// don't know of anything that can persist after "this" desposes.
									Form trackerForm = new Form();
									trackerForm.Size = new System.Drawing.Size(500, 500);
									trackerForm.Show();

									var tracker = new DataTracker(activeForm.LpaModel.Connection);
									tracker.Dock = DockStyle.Fill;
									tracker.Parent = trackerForm;
								}
							});
							this._toolStrip.ContextMenuStrip.Items.Add(tsmi);

							tsmi = new ToolStripMenuItem("The Mother of All Settings Window");
							tsmi.Image = (Image)WireScan.Properties.Resources.cog;
							tsmi.Click += new EventHandler(delegate
							{
								// get the active window
								var activeForm = this.ActiveMdiChild as ImageForm;

								if (activeForm != null)
								{
									// Probably should determine if lpamodel type matters, and if so then handle that also
									BigSettingsForm dialog = new BigSettingsForm(activeForm.LpaModel);
									dialog.StartPosition = FormStartPosition.CenterScreen;
									dialog.Show();
								}
							});
							this._toolStrip.ContextMenuStrip.Items.Add(tsmi);

							tsmi = new ToolStripMenuItem("Scope Mode");
							tsmi.Image = (Image)WireScan.Properties.Resources.application_view_icons;
							tsmi.Click += new EventHandler(delegate
							{
								// get the active window
								var activeForm = this.ActiveMdiChild as ImageForm;

								if (activeForm != null)
								{
									// The scope dialog runs modally and restores the saved scope
									// window state. As with the main window, size and location are
									// applied only in the Normal state.
									using (var dialog = new CcdVoltageForm(activeForm.LpaModel.Connection))
									{
										dialog.StartPosition = FormStartPosition.Manual;
										dialog.WindowState = Program.Settings.ScopeWindowState;
										if (dialog.WindowState == FormWindowState.Normal)
										{
											dialog.Size = Program.Settings.ScopeSize;
											dialog.Location = Program.Settings.ScopeLocation;
										}
										dialog.ShowDialog();
									}
								}
							});
							this._toolStrip.ContextMenuStrip.Items.Add(tsmi);

							// This event is now obselete since the context menu is populated, this should have less overhead
							this._toolStrip.DoubleClick -= new EventHandler(OnToolDoubleClick);
						}
					}
				}
			}
		}

		#endregion

		#endregion

		#region Toolstrip and Menu

		/// <summary>
		/// EventHandler for Realtime Tool's menu item and tool bar button.
		/// </summary>
		/// <param name="sender">ex. ToolStripMenuItem or ToolStripButton</param>
		/// <param name="e">ex. EventArgs</param>
		private void OnRealtimeTool(object sender, EventArgs e)
		{
			// Opens the realtime dialog modally on the active form's connection without checking
			// Connected, then disposes it.
			var frm = this.ActiveMdiChild as ImageForm;
			if (frm != null)
			{
				var dialog = new RealtimeForm(frm.LpaModel.Connection);
				dialog.ShowDialog();
				dialog.Dispose();
			}
		}

		/// <summary>
		/// EventHandler for Setup Tool's menu item and tool bar button.
		/// </summary>
		/// <param name="sender">ex. ToolStripMenuItem or ToolStripButton</param>
		/// <param name="e">ex. EventArgs</param>
		private void OnSetupTool(object sender, EventArgs e)
		{
			var frm = this.ActiveMdiChild as ImageForm;
			if (frm != null)
			{
				// The setup dialog requires a live connection and works on the first set, Sets[0].
				// Otherwise the NoConnection error is reported.
				if (frm.LpaModel.Connected)
				{
					var dialog = new SetupForm(frm.LpaModel.Sets[0]);
					dialog.ShowDialog();
					dialog.Dispose();
				}
				else
				{
					Program.AnalyzeErrorCode(ErrorCode.NoConnection);
				}
			}
		}

		/// <summary>
		/// EventHandler for CheckForUpdates Tool's menu item.
		/// </summary>
		/// <param name="sender">ex. ToolStripMenuItem</param>
		/// <param name="e">ex. EventArgs</param>
		private void OnCheckForUpdates(object sender, EventArgs e)
		{
			// Only admins may check for updates; other users get the unauthorized message.
			if (LpaUser.IsAdmin(Program.CurrentUser))
			{
				if(this._checkupdates == null)
				{
					// new Uri throws UriFormatException if UpdateUrl is not an absolute URI. The
					// host and the full URI are passed separately to the updater form.
					var updates = new Uri(Program.Settings.UpdateUrl);
					this._checkupdates = new CheckUpdatesForm(this, updates.Host,
						updates.AbsoluteUri, "WireScan", "<update-password>");
					this._checkupdates.InstallerDownloaded += new Action<string>(OnInstallerDownloaded);
					this._checkupdates.ShowMessages = true;
				}
				this._checkupdates.StartPosition = FormStartPosition.CenterParent;
				this._checkupdates.CheckForUpdates("2.2.5.0");
			}
			else
			{
				Messages.Unauthorized();
			}
		}

		/// <summary>
		/// Starts the downloaded installer and closes the main window. If either step throws, a
		/// message is shown and the application stays open.
		/// </summary>
		private void OnInstallerDownloaded(string exepath)
		{
			try
			{
				Updater.StartInstaller(exepath);
				this.Close();
			}
			catch
			{
				MessageBox.Show("A problem occurred trying to download the installer.  Please try again.", "WireScan.NET",
					MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}

		private void selectToolbarToolStripMenuItem_Click(object sender, EventArgs e)
		{
			var activeForm = this.ActiveMdiChild as ImageForm;
			if(activeForm != null)
			{
				activeForm.SetToolStripFocus();
			}
		}

		private void _mRealTime_Click(object sender, EventArgs e)
		{
			this.OnRealtimeTool(sender, e);
		}

		private void _mSetAllLearn_Click(object sender, EventArgs e)
		{
			this.SetAllToLearn(true);
		}

		/// <summary>
		/// With ignorScript true, from the menu item or F3, learning starts on every form
		/// unconditionally. With false, from the timer, it starts only when ReadLearnScript returns
		/// true; its message is not used.
		/// </summary>
		private void SetAllToLearn(bool ignorScript)
		{
			string message;
			if (ignorScript || Program.ReadLearnScript(out message))
			{
				foreach (var frm in Program.ImageForms)
				{
					frm.LearnInitiate();
				}
			}
		}

		private void _mRealtimeSetup_Click(object sender, EventArgs e)
		{
			this.OnSetupTool(sender, e);
		}

		private void selectConnectionsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			var activeForm = this.ActiveMdiChild as ImageForm;
			if (activeForm != null)
			{
				activeForm.SetConnectionFocus();
			}
		}

		#endregion

		private void OnHelpAbout(object sender, EventArgs e)
		{
			using (var dialog = new AboutForm("WireScan", null))
			{
				dialog.StartPosition = FormStartPosition.CenterParent;
				dialog.ShowDialog();
			}
		}

		#region Designer

		private System.ComponentModel.IContainer components;
		private MenuStrip _menuStrip;
		private ToolStrip _toolStrip;
		private StatusStrip _statusStrip;
		/// <summary>
		/// Written by both the CurrentUser setter and Translate.
		/// </summary>
		private ToolStripStatusLabel _tsCurrentUser;
		private ToolStripMenuItem _mSystem;
		private ToolStripMenuItem _mWindowNew;
		private ToolStripMenuItem _mSystemExit;
		private ToolStripMenuItem _mView;
		private ToolStripMenuItem _mViewToolbar;
		private ToolStripMenuItem _mViewStatusBar;
		private ToolStripMenuItem _mTools;
		private ToolStripMenuItem _mWindows;
		private ToolStripMenuItem _mWindowsNewWindow;
		private ToolStripMenuItem _mWindowsCloseAll;
		private ToolStripMenuItem _mLogging;
		private ToolStripMenuItem _mLogNew;
		private ToolStripMenuItem _mLogAppend;
		private ToolStripMenuItem _mLogOpen;
		private ToolStripMenuItem _mLogClose;
		private ToolStripMenuItem _mSecurity;
		private ToolStripMenuItem _mSignIn;
		private ToolStripMenuItem _mSignOut;
		private ToolStripMenuItem _mChangePassword;
		private ToolStripMenuItem _mUserManager;
		private ToolStripMenuItem _mConfig;
		private ToolStripMenuItem _mCcdSettings;
		private ToolStripMenuItem _mOutputSettings;
		private ToolStripMenuItem _mWindowsCascade;
		private ToolStripMenuItem _mWindowsHorizontal;
		private ToolStripMenuItem _mWindowsVertical;
		/// <summary>
		/// Filled in by Translate. Spring lets it take the status strip's remaining width.
		/// </summary>
		private ToolStripStatusLabel _tsVersion;
		private ToolStripMenuItem _mResetDefaults;
		private ToolStripMenuItem _mLogExporter;
		private ToolStripMenuItem _mBackgroundLogger;
		private ToolStripMenuItem _mInterfaceServer;
		private ToolStripMenuItem _mPurgeDevice;
		private ToolStripMenuItem _mGlobalOptions;
		private ToolStripMenuItem _mLearnOptions;
		private ToolStripMenuItem _mInspectionMode;
		private ToolStripMenuItem _mMachineType;
		private ToolStripMenuItem _mColors;
		private ToolStripMenuItem _mProfile;
		private ToolStripMenuItem _mProfileLoad;
		private ToolStripMenuItem _mProfileSave;
		private ToolStripMenuItem _mLanguage;
		private ToolStripMenuItem _mInputSettings;
		private ToolStripMenuItem _mCheckUpdates;
		/// <summary>
		/// A disabled item at the top of the language menu; Translate sets its text to the language
		/// version.
		/// </summary>
		private ToolStripMenuItem _mLangVersion;
		private ToolStripMenuItem _mMoreTools;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem _mRealTime;
		private ToolStripMenuItem _mSetAllLearn;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStripSeparator toolStripSeparator6;
		private ToolStripMenuItem _mRealtimeSetup;
		private ToolStripMenuItem _mComm;
		private ToolStripSeparator toolStripSeparator7;
		private ToolStripMenuItem _mAutoLogging;
		private ToolStripMenuItem _mEmailAlertSetup;
		private ToolStripMenuItem _tsHelp;
		private ToolStripMenuItem _tsHelpAbout;

		/// <summary>
		/// ExceptionCatcher is disabled before the designer components and the form are disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			ExceptionCatcher.Enabled = false;
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the menu, tool strip and status strip. The tool strip item order here is what
		/// SynchronizeOptions removes by index. MdiWindowListItem makes the Windows menu list the
		/// open children. Check for Updates starts hidden, and the security items get their
		/// handlers in the constructor.
		/// </summary>
		private void InitializeComponent()
		{
			ToolStripSeparator toolStripSeparator5;
			ToolStripSeparator toolStripMenuItem4;
			ToolStripSeparator toolStripMenuItem1;
			ToolStripSeparator toolStripMenuItem3;
			ToolStripSeparator toolStripMenuItem2;
			ToolStripButton newToolStripButton;
			ToolStripButton tsRealtime;
			ToolStripSeparator toolsep1;
			ToolStripButton tsSetup;
			ToolStripSeparator langsep;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MdiContainer));
			this._menuStrip = new MenuStrip();
			this._mSystem = new ToolStripMenuItem();
			this._mLogging = new ToolStripMenuItem();
			this._mLogNew = new ToolStripMenuItem();
			this._mLogAppend = new ToolStripMenuItem();
			this._mLogOpen = new ToolStripMenuItem();
			this._mLogClose = new ToolStripMenuItem();
			this._mProfile = new ToolStripMenuItem();
			this._mProfileLoad = new ToolStripMenuItem();
			this._mProfileSave = new ToolStripMenuItem();
			this._mWindowNew = new ToolStripMenuItem();
			this._mPurgeDevice = new ToolStripMenuItem();
			this._mCheckUpdates = new ToolStripMenuItem();
			this._mSystemExit = new ToolStripMenuItem();
			this._mTools = new ToolStripMenuItem();
			this._mSecurity = new ToolStripMenuItem();
			this._mSignIn = new ToolStripMenuItem();
			this._mSignOut = new ToolStripMenuItem();
			this._mChangePassword = new ToolStripMenuItem();
			this._mUserManager = new ToolStripMenuItem();
			this.toolStripSeparator2 = new ToolStripSeparator();
			this._mConfig = new ToolStripMenuItem();
			this._mMachineType = new ToolStripMenuItem();
			this._mInspectionMode = new ToolStripMenuItem();
			this._mInputSettings = new ToolStripMenuItem();
			this._mOutputSettings = new ToolStripMenuItem();
			this._mCcdSettings = new ToolStripMenuItem();
			this._mLearnOptions = new ToolStripMenuItem();
			this.toolStripSeparator7 = new ToolStripSeparator();
			this._mResetDefaults = new ToolStripMenuItem();
			this._mGlobalOptions = new ToolStripMenuItem();
			this.toolStripSeparator3 = new ToolStripSeparator();
			this._mInterfaceServer = new ToolStripMenuItem();
			this.toolStripSeparator4 = new ToolStripSeparator();
			this._mLogExporter = new ToolStripMenuItem();
			this._mBackgroundLogger = new ToolStripMenuItem();
			this._mAutoLogging = new ToolStripMenuItem();
			this._mEmailAlertSetup = new ToolStripMenuItem();
			this.toolStripSeparator6 = new ToolStripSeparator();
			this._mSetAllLearn = new ToolStripMenuItem();
			this._mRealTime = new ToolStripMenuItem();
			this._mRealtimeSetup = new ToolStripMenuItem();
			this.toolStripSeparator1 = new ToolStripSeparator();
			this._mMoreTools = new ToolStripMenuItem();
			this._mComm = new ToolStripMenuItem();
			this._mView = new ToolStripMenuItem();
			this._mViewToolbar = new ToolStripMenuItem();
			this._mViewStatusBar = new ToolStripMenuItem();
			this._mColors = new ToolStripMenuItem();
			this._mLanguage = new ToolStripMenuItem();
			this._mLangVersion = new ToolStripMenuItem();
			this._mWindows = new ToolStripMenuItem();
			this._mWindowsCascade = new ToolStripMenuItem();
			this._mWindowsHorizontal = new ToolStripMenuItem();
			this._mWindowsVertical = new ToolStripMenuItem();
			this._mWindowsNewWindow = new ToolStripMenuItem();
			this._mWindowsCloseAll = new ToolStripMenuItem();
			this._tsHelp = new ToolStripMenuItem();
			this._tsHelpAbout = new ToolStripMenuItem();
			this._toolStrip = new ToolStrip();
			this._statusStrip = new StatusStrip();
			this._tsCurrentUser = new ToolStripStatusLabel();
			this._tsVersion = new ToolStripStatusLabel();
			toolStripSeparator5 = new ToolStripSeparator();
			toolStripMenuItem4 = new ToolStripSeparator();
			toolStripMenuItem1 = new ToolStripSeparator();
			toolStripMenuItem3 = new ToolStripSeparator();
			toolStripMenuItem2 = new ToolStripSeparator();
			newToolStripButton = new ToolStripButton();
			tsRealtime = new ToolStripButton();
			toolsep1 = new ToolStripSeparator();
			tsSetup = new ToolStripButton();
			langsep = new ToolStripSeparator();
			this._menuStrip.SuspendLayout();
			this._toolStrip.SuspendLayout();
			this._statusStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStripSeparator5
			// 
			toolStripSeparator5.Name = "toolStripSeparator5";
			toolStripSeparator5.Size = new System.Drawing.Size(180, 6);
			// 
			// toolStripMenuItem4
			// 
			toolStripMenuItem4.Name = "toolStripMenuItem4";
			toolStripMenuItem4.Size = new System.Drawing.Size(180, 6);
			// 
			// toolStripMenuItem1
			// 
			toolStripMenuItem1.Name = "toolStripMenuItem1";
			toolStripMenuItem1.Size = new System.Drawing.Size(132, 6);
			// 
			// toolStripMenuItem3
			// 
			toolStripMenuItem3.Name = "toolStripMenuItem3";
			toolStripMenuItem3.Size = new System.Drawing.Size(191, 6);
			// 
			// toolStripMenuItem2
			// 
			toolStripMenuItem2.Name = "toolStripMenuItem2";
			toolStripMenuItem2.Size = new System.Drawing.Size(155, 6);
			// 
			// newToolStripButton
			// 
			newToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			newToolStripButton.Image = (Image)WireScan.Properties.Resources.application_add;
			newToolStripButton.ImageTransparentColor = System.Drawing.Color.Black;
			newToolStripButton.Name = "newToolStripButton";
			newToolStripButton.Size = new System.Drawing.Size(23, 22);
			newToolStripButton.Text = "New Window";
			newToolStripButton.Click += new EventHandler(this.ShowNewForm);
			// 
			// tsRealtime
			// 
			tsRealtime.DisplayStyle = ToolStripItemDisplayStyle.Image;
			tsRealtime.Image = (Image)WireScan.Properties.Resources.clock;
			tsRealtime.ImageTransparentColor = System.Drawing.Color.Magenta;
			tsRealtime.Name = "tsRealtime";
			tsRealtime.Size = new System.Drawing.Size(23, 22);
			tsRealtime.Text = "Realtime Tool";
			tsRealtime.Click += new EventHandler(this.OnRealtimeTool);
			// 
			// toolsep1
			// 
			toolsep1.Name = "toolsep1";
			toolsep1.Size = new System.Drawing.Size(6, 25);
			// 
			// tsSetup
			// 
			tsSetup.DisplayStyle = ToolStripItemDisplayStyle.Image;
			tsSetup.Image = (Image)WireScan.Properties.Resources.wand;
			tsSetup.ImageTransparentColor = System.Drawing.Color.Magenta;
			tsSetup.Name = "tsSetup";
			tsSetup.Size = new System.Drawing.Size(23, 22);
			tsSetup.Text = "Setup Tool";
			tsSetup.Click += new EventHandler(this.OnSetupTool);
			// 
			// langsep
			// 
			langsep.Name = "langsep";
			langsep.Size = new System.Drawing.Size(80, 6);
			// 
			// _menuStrip
			// 
			this._menuStrip.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._menuStrip.Items.AddRange(new ToolStripItem[] {
				this._mSystem,
				this._mTools,
				this._mView,
				this._mWindows,
				this._tsHelp});
			this._menuStrip.Location = new System.Drawing.Point(0, 0);
			this._menuStrip.MdiWindowListItem = this._mWindows;
			this._menuStrip.Name = "_menuStrip";
			this._menuStrip.Size = new System.Drawing.Size(630, 24);
			this._menuStrip.TabIndex = 0;
			this._menuStrip.Text = "MenuStrip";
			// 
			// _mSystem
			// 
			this._mSystem.DropDownItems.AddRange(new ToolStripItem[] {
				this._mLogging,
				this._mProfile,
				toolStripSeparator5,
				this._mWindowNew,
				this._mPurgeDevice,
				toolStripMenuItem4,
				this._mCheckUpdates,
				this._mSystemExit});
			this._mSystem.Image = (Image)WireScan.Properties.Resources.server;
			this._mSystem.ImageTransparentColor = System.Drawing.SystemColors.ActiveBorder;
			this._mSystem.Name = "_mSystem";
			this._mSystem.Size = new System.Drawing.Size(78, 20);
			this._mSystem.Text = "&System";
			// 
			// _mLogging
			// 
			this._mLogging.DropDownItems.AddRange(new ToolStripItem[] {
				this._mLogNew,
				this._mLogAppend,
				this._mLogOpen,
				toolStripMenuItem1,
				this._mLogClose});
			this._mLogging.Image = (Image)WireScan.Properties.Resources.book_go;
			this._mLogging.Name = "_mLogging";
			this._mLogging.Size = new System.Drawing.Size(183, 22);
			this._mLogging.Text = "&Logging";
			// 
			// _mLogNew
			// 
			this._mLogNew.Image = (Image)WireScan.Properties.Resources.book_add;
			this._mLogNew.Name = "_mLogNew";
			this._mLogNew.Size = new System.Drawing.Size(135, 22);
			this._mLogNew.Text = "&New ...";
			this._mLogNew.Click += new EventHandler(this.OnLogNew);
			// 
			// _mLogAppend
			// 
			this._mLogAppend.Image = (Image)WireScan.Properties.Resources.book_link;
			this._mLogAppend.Name = "_mLogAppend";
			this._mLogAppend.Size = new System.Drawing.Size(135, 22);
			this._mLogAppend.Text = "&Append ...";
			this._mLogAppend.Click += new EventHandler(this.OnLogAppend);
			// 
			// _mLogOpen
			// 
			this._mLogOpen.Image = (Image)WireScan.Properties.Resources.book_open;
			this._mLogOpen.Name = "_mLogOpen";
			this._mLogOpen.Size = new System.Drawing.Size(135, 22);
			this._mLogOpen.Text = "&Open ...";
			this._mLogOpen.Click += new EventHandler(this.OnLogOpen);
			// 
			// _mLogClose
			// 
			this._mLogClose.Image = (Image)WireScan.Properties.Resources.book;
			this._mLogClose.Name = "_mLogClose";
			this._mLogClose.Size = new System.Drawing.Size(135, 22);
			this._mLogClose.Text = "&Close";
			this._mLogClose.Click += new EventHandler(this.OnLogClose);
			// 
			// _mProfile
			// 
			this._mProfile.DropDownItems.AddRange(new ToolStripItem[] {
				this._mProfileLoad,
				this._mProfileSave});
			this._mProfile.Image = (Image)resources.GetObject("_mProfile.Image");
			this._mProfile.Name = "_mProfile";
			this._mProfile.Size = new System.Drawing.Size(183, 22);
			this._mProfile.Text = "&Profile";
			// 
			// _mProfileLoad
			// 
			this._mProfileLoad.Image = (Image)WireScan.Properties.Resources.page_go;
			this._mProfileLoad.Name = "_mProfileLoad";
			this._mProfileLoad.Size = new System.Drawing.Size(120, 22);
			this._mProfileLoad.Text = "&Load ...";
			this._mProfileLoad.Click += new EventHandler(this.OnProfileLoad);
			// 
			// _mProfileSave
			// 
			this._mProfileSave.Image = (Image)WireScan.Properties.Resources.page_save;
			this._mProfileSave.Name = "_mProfileSave";
			this._mProfileSave.Size = new System.Drawing.Size(120, 22);
			this._mProfileSave.Text = "&Save ...";
			this._mProfileSave.Click += new EventHandler(this.OnProfileSave);
			// 
			// _mWindowNew
			// 
			this._mWindowNew.Image = (Image)WireScan.Properties.Resources.application_add;
			this._mWindowNew.ImageTransparentColor = System.Drawing.Color.Black;
			this._mWindowNew.Name = "_mWindowNew";
			this._mWindowNew.ShortcutKeys = Keys.N | Keys.Control;
			this._mWindowNew.Size = new System.Drawing.Size(183, 22);
			this._mWindowNew.Text = "&Add Device";
			this._mWindowNew.Click += new EventHandler(this.ShowNewForm);
			// 
			// _mPurgeDevice
			// 
			this._mPurgeDevice.Image = (Image)WireScan.Properties.Resources.application_delete;
			this._mPurgeDevice.Name = "_mPurgeDevice";
			this._mPurgeDevice.Size = new System.Drawing.Size(183, 22);
			this._mPurgeDevice.Text = "Purge Device";
			this._mPurgeDevice.Click += new EventHandler(this.OnPurgeDevice);
			// 
			// _mCheckUpdates
			// 
			this._mCheckUpdates.Image = (Image)WireScan.Properties.Resources.transmit;
			this._mCheckUpdates.Name = "_mCheckUpdates";
			this._mCheckUpdates.Size = new System.Drawing.Size(183, 22);
			this._mCheckUpdates.Text = "Check for Updates";
			this._mCheckUpdates.Visible = false;
			this._mCheckUpdates.Click += new EventHandler(this.OnCheckForUpdates);
			// 
			// _mSystemExit
			// 
			this._mSystemExit.Image = (Image)WireScan.Properties.Resources.door_open;
			this._mSystemExit.Name = "_mSystemExit";
			this._mSystemExit.Size = new System.Drawing.Size(183, 22);
			this._mSystemExit.Text = "E&xit";
			this._mSystemExit.Click += new EventHandler(this.ExitToolsStripMenuItem_Click);
			// 
			// _mTools
			// 
			this._mTools.DropDownItems.AddRange(new ToolStripItem[] {
				this._mSecurity,
				this.toolStripSeparator2,
				this._mConfig,
				this._mGlobalOptions,
				this.toolStripSeparator3,
				this._mInterfaceServer,
				this.toolStripSeparator4,
				this._mLogExporter,
				this._mBackgroundLogger,
				this._mAutoLogging,
				this._mEmailAlertSetup,
				this.toolStripSeparator6,
				this._mSetAllLearn,
				this._mRealTime,
				this._mRealtimeSetup,
				this.toolStripSeparator1,
				this._mMoreTools,
				this._mComm});
			this._mTools.Image = (Image)WireScan.Properties.Resources.cog;
			this._mTools.Name = "_mTools";
			this._mTools.Size = new System.Drawing.Size(67, 20);
			this._mTools.Text = "&Tools";
			// 
			// _mSecurity
			// 
			this._mSecurity.DropDownItems.AddRange(new ToolStripItem[] {
				this._mSignIn,
				this._mSignOut,
				toolStripMenuItem3,
				this._mChangePassword,
				this._mUserManager});
			this._mSecurity.Image = (Image)WireScan.Properties.Resources.locked;
			this._mSecurity.Name = "_mSecurity";
			this._mSecurity.Size = new System.Drawing.Size(240, 22);
			this._mSecurity.Text = "&Security";
			// 
			// _mSignIn
			// 
			this._mSignIn.Image = (Image)WireScan.Properties.Resources.user_add;
			this._mSignIn.Name = "_mSignIn";
			this._mSignIn.Size = new System.Drawing.Size(194, 22);
			this._mSignIn.Text = "Sign &In ...";
			// 
			// _mSignOut
			// 
			this._mSignOut.Enabled = false;
			this._mSignOut.Image = (Image)WireScan.Properties.Resources.user_delete;
			this._mSignOut.Name = "_mSignOut";
			this._mSignOut.Size = new System.Drawing.Size(194, 22);
			this._mSignOut.Text = "Sign &Out ...";
			// 
			// _mChangePassword
			// 
			this._mChangePassword.Enabled = false;
			this._mChangePassword.Image = (Image)WireScan.Properties.Resources.user_edit;
			this._mChangePassword.Name = "_mChangePassword";
			this._mChangePassword.Size = new System.Drawing.Size(194, 22);
			this._mChangePassword.Text = "Change &Password ...";
			// 
			// _mUserManager
			// 
			this._mUserManager.Image = (Image)WireScan.Properties.Resources.user_suit;
			this._mUserManager.Name = "_mUserManager";
			this._mUserManager.Size = new System.Drawing.Size(194, 22);
			this._mUserManager.Text = "User &Manager ...";
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(237, 6);
			// 
			// _mConfig
			// 
			this._mConfig.DropDownItems.AddRange(new ToolStripItem[] {
				this._mMachineType,
				this._mInspectionMode,
				this._mInputSettings,
				this._mOutputSettings,
				this._mCcdSettings,
				this._mLearnOptions,
				this.toolStripSeparator7,
				this._mResetDefaults});
			this._mConfig.Image = (Image)WireScan.Properties.Resources.wrench_orange;
			this._mConfig.Name = "_mConfig";
			this._mConfig.Size = new System.Drawing.Size(240, 22);
			this._mConfig.Text = "&Configuration";
			// 
			// _mMachineType
			// 
			this._mMachineType.Image = (Image)resources.GetObject("_mMachineType.Image");
			this._mMachineType.Name = "_mMachineType";
			this._mMachineType.Size = new System.Drawing.Size(185, 22);
			this._mMachineType.Text = "Machine Type ...";
			this._mMachineType.Click += new EventHandler(this.OnMachineType);
			// 
			// _mInspectionMode
			// 
			this._mInspectionMode.Image = (Image)resources.GetObject("_mInspectionMode.Image");
			this._mInspectionMode.Name = "_mInspectionMode";
			this._mInspectionMode.Size = new System.Drawing.Size(185, 22);
			this._mInspectionMode.Text = "Inspection Mode ...";
			this._mInspectionMode.Click += new EventHandler(this.OnInspectionMode);
			// 
			// _mInputSettings
			// 
			this._mInputSettings.Image = (Image)WireScan.Properties.Resources.wrench;
			this._mInputSettings.Name = "_mInputSettings";
			this._mInputSettings.Size = new System.Drawing.Size(185, 22);
			this._mInputSettings.Text = "Input Settings ...";
			this._mInputSettings.Click += new EventHandler(this.OnInputSettings);
			// 
			// _mOutputSettings
			// 
			this._mOutputSettings.Image = (Image)WireScan.Properties.Resources.wrench;
			this._mOutputSettings.Name = "_mOutputSettings";
			this._mOutputSettings.Size = new System.Drawing.Size(185, 22);
			this._mOutputSettings.Text = "&Ouput Settings";
			this._mOutputSettings.Click += new EventHandler(this.OnInterfaceSettings);
			// 
			// _mCcdSettings
			// 
			this._mCcdSettings.Image = (Image)WireScan.Properties.Resources.wrench;
			this._mCcdSettings.Name = "_mCcdSettings";
			this._mCcdSettings.Size = new System.Drawing.Size(185, 22);
			this._mCcdSettings.Text = "&CCD Settings ...";
			this._mCcdSettings.Click += new EventHandler(this.OnCcdSettings);
			// 
			// _mLearnOptions
			// 
			this._mLearnOptions.Image = (Image)WireScan.Properties.Resources.wrench;
			this._mLearnOptions.Name = "_mLearnOptions";
			this._mLearnOptions.Size = new System.Drawing.Size(185, 22);
			this._mLearnOptions.Text = "Learn Options ...";
			this._mLearnOptions.Click += new EventHandler(this.OnLearnOptions);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new System.Drawing.Size(182, 6);
			// 
			// _mResetDefaults
			// 
			this._mResetDefaults.Image = (Image)WireScan.Properties.Resources.table_refresh;
			this._mResetDefaults.Name = "_mResetDefaults";
			this._mResetDefaults.Size = new System.Drawing.Size(185, 22);
			this._mResetDefaults.Text = "Reset Defaults";
			this._mResetDefaults.Click += new EventHandler(this.OnResetDefaults);
			// 
			// _mGlobalOptions
			// 
			this._mGlobalOptions.Image = (Image)WireScan.Properties.Resources.cog;
			this._mGlobalOptions.Name = "_mGlobalOptions";
			this._mGlobalOptions.Size = new System.Drawing.Size(240, 22);
			this._mGlobalOptions.Text = "Global Options ...";
			this._mGlobalOptions.Click += new EventHandler(this.OnGlobalOptions);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(237, 6);
			// 
			// _mInterfaceServer
			// 
			this._mInterfaceServer.Image = (Image)WireScan.Properties.Resources.link;
			this._mInterfaceServer.Name = "_mInterfaceServer";
			this._mInterfaceServer.Size = new System.Drawing.Size(240, 22);
			this._mInterfaceServer.Text = "Interface Server ...";
			this._mInterfaceServer.Click += new EventHandler(this.OnInterfaceServer);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(237, 6);
			// 
			// _mLogExporter
			// 
			this._mLogExporter.Image = (Image)WireScan.Properties.Resources.page_white_copy;
			this._mLogExporter.Name = "_mLogExporter";
			this._mLogExporter.Size = new System.Drawing.Size(240, 22);
			this._mLogExporter.Text = "Log Exporter ...";
			this._mLogExporter.Click += new EventHandler(this.OnLogExporter);
			// 
			// _mBackgroundLogger
			// 
			this._mBackgroundLogger.Image = (Image)WireScan.Properties.Resources.chart_line_edit;
			this._mBackgroundLogger.Name = "_mBackgroundLogger";
			this._mBackgroundLogger.Size = new System.Drawing.Size(240, 22);
			this._mBackgroundLogger.Text = "Background Logger ...";
			this._mBackgroundLogger.Click += new EventHandler(this.OnBackgroundLogger);
			// 
			// _mAutoLogging
			// 
			this._mAutoLogging.Name = "_mAutoLogging";
			this._mAutoLogging.Size = new System.Drawing.Size(240, 22);
			this._mAutoLogging.Text = "Automatic Logging...";
			this._mAutoLogging.Click += new EventHandler(this.OnAutoLogging);
			// 
			// _mEmailAlertSetup
			// 
			this._mEmailAlertSetup.Name = "_mEmailAlertSetup";
			this._mEmailAlertSetup.Size = new System.Drawing.Size(240, 22);
			this._mEmailAlertSetup.Text = "Email Alert Setup...";
			this._mEmailAlertSetup.Click += new EventHandler(this.OnEmailAlertSetup);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(237, 6);
			// 
			// _mSetAllLearn
			// 
			this._mSetAllLearn.Image = (Image)WireScan.Properties.Resources.lightning;
			this._mSetAllLearn.Name = "_mSetAllLearn";
			this._mSetAllLearn.ShortcutKeys = Keys.F3;
			this._mSetAllLearn.Size = new System.Drawing.Size(240, 22);
			this._mSetAllLearn.Text = "Set All LPA's to Learn";
			this._mSetAllLearn.Click += new EventHandler(this._mSetAllLearn_Click);
			// 
			// _mRealTime
			// 
			this._mRealTime.Image = (Image)WireScan.Properties.Resources.clock;
			this._mRealTime.Name = "_mRealTime";
			this._mRealTime.Size = new System.Drawing.Size(240, 22);
			this._mRealTime.Text = "Realtime Tool";
			this._mRealTime.Click += new EventHandler(this._mRealTime_Click);
			// 
			// _mRealtimeSetup
			// 
			this._mRealtimeSetup.Name = "_mRealtimeSetup";
			this._mRealtimeSetup.Size = new System.Drawing.Size(240, 22);
			this._mRealtimeSetup.Text = "Realtime Setup";
			this._mRealtimeSetup.Click += new EventHandler(this._mRealtimeSetup_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(237, 6);
			// 
			// _mMoreTools
			// 
			this._mMoreTools.Name = "_mMoreTools";
			this._mMoreTools.ShortcutKeys = Keys.C | Keys.Control;
			this._mMoreTools.Size = new System.Drawing.Size(240, 22);
			this._mMoreTools.Text = "Select Command Bar";
			this._mMoreTools.Click += new EventHandler(this.selectToolbarToolStripMenuItem_Click);
			// 
			// _mComm
			// 
			this._mComm.Name = "_mComm";
			this._mComm.ShortcutKeys = Keys.S | Keys.Control;
			this._mComm.Size = new System.Drawing.Size(240, 22);
			this._mComm.Text = "Select Connections";
			this._mComm.Click += new EventHandler(this.selectConnectionsToolStripMenuItem_Click);
			// 
			// _mView
			// 
			this._mView.DropDownItems.AddRange(new ToolStripItem[] {
				this._mViewToolbar,
				this._mViewStatusBar,
				this._mColors,
				this._mLanguage});
			this._mView.Image = (Image)WireScan.Properties.Resources.monitor;
			this._mView.Name = "_mView";
			this._mView.Size = new System.Drawing.Size(64, 20);
			this._mView.Text = "&View";
			// 
			// _mViewToolbar
			// 
			this._mViewToolbar.Checked = true;
			this._mViewToolbar.CheckOnClick = true;
			this._mViewToolbar.CheckState = CheckState.Checked;
			this._mViewToolbar.Name = "_mViewToolbar";
			this._mViewToolbar.Size = new System.Drawing.Size(135, 22);
			this._mViewToolbar.Text = "&Toolbar";
			this._mViewToolbar.Click += new EventHandler(this.ToolBarToolStripMenuItem_Click);
			// 
			// _mViewStatusBar
			// 
			this._mViewStatusBar.Checked = true;
			this._mViewStatusBar.CheckOnClick = true;
			this._mViewStatusBar.CheckState = CheckState.Checked;
			this._mViewStatusBar.Name = "_mViewStatusBar";
			this._mViewStatusBar.Size = new System.Drawing.Size(135, 22);
			this._mViewStatusBar.Text = "&Status Bar";
			this._mViewStatusBar.Click += new EventHandler(this.StatusBarToolStripMenuItem_Click);
			// 
			// _mColors
			// 
			this._mColors.Image = (Image)WireScan.Properties.Resources.palette;
			this._mColors.Name = "_mColors";
			this._mColors.Size = new System.Drawing.Size(135, 22);
			this._mColors.Text = "C&olors ...";
			this._mColors.Click += new EventHandler(this.OnConfigColors);
			// 
			// _mLanguage
			// 
			this._mLanguage.DropDownItems.AddRange(new ToolStripItem[] {
				this._mLangVersion,
				langsep});
			this._mLanguage.Image = (Image)WireScan.Properties.Resources.flag_blue;
			this._mLanguage.Name = "_mLanguage";
			this._mLanguage.Size = new System.Drawing.Size(135, 22);
			this._mLanguage.Text = "&Language";
			// 
			// _mLangVersion
			// 
			this._mLangVersion.Enabled = false;
			this._mLangVersion.Name = "_mLangVersion";
			this._mLangVersion.Size = new System.Drawing.Size(83, 22);
			this._mLangVersion.Text = "0";
			// 
			// _mWindows
			// 
			this._mWindows.DropDownItems.AddRange(new ToolStripItem[] {
				this._mWindowsCascade,
				this._mWindowsHorizontal,
				this._mWindowsVertical,
				toolStripMenuItem2,
				this._mWindowsNewWindow,
				this._mWindowsCloseAll});
			this._mWindows.Image = (Image)WireScan.Properties.Resources.application;
			this._mWindows.Name = "_mWindows";
			this._mWindows.Size = new System.Drawing.Size(88, 20);
			this._mWindows.Text = "&Windows";
			// 
			// _mWindowsCascade
			// 
			this._mWindowsCascade.Image = (Image)WireScan.Properties.Resources.application_cascade;
			this._mWindowsCascade.Name = "_mWindowsCascade";
			this._mWindowsCascade.Size = new System.Drawing.Size(158, 22);
			this._mWindowsCascade.Text = "&Cascade";
			this._mWindowsCascade.Click += new EventHandler(this.CascadeToolStripMenuItem_Click);
			// 
			// _mWindowsHorizontal
			// 
			this._mWindowsHorizontal.Image = (Image)WireScan.Properties.Resources.application_tile_vertical;
			this._mWindowsHorizontal.Name = "_mWindowsHorizontal";
			this._mWindowsHorizontal.Size = new System.Drawing.Size(158, 22);
			this._mWindowsHorizontal.Text = "Tile &Horizontal";
			this._mWindowsHorizontal.Click += new EventHandler(this.TileHorizontalToolStripMenuItem_Click);
			// 
			// _mWindowsVertical
			// 
			this._mWindowsVertical.Image = (Image)WireScan.Properties.Resources.application_tile_horizontal;
			this._mWindowsVertical.Name = "_mWindowsVertical";
			this._mWindowsVertical.Size = new System.Drawing.Size(158, 22);
			this._mWindowsVertical.Text = "Tile &Vertical";
			this._mWindowsVertical.Click += new EventHandler(this.TileVerticleToolStripMenuItem_Click);
			// 
			// _mWindowsNewWindow
			// 
			this._mWindowsNewWindow.Image = (Image)WireScan.Properties.Resources.application_add;
			this._mWindowsNewWindow.Name = "_mWindowsNewWindow";
			this._mWindowsNewWindow.Size = new System.Drawing.Size(158, 22);
			this._mWindowsNewWindow.Text = "&New Window";
			this._mWindowsNewWindow.Click += new EventHandler(this.ShowNewForm);
			// 
			// _mWindowsCloseAll
			// 
			this._mWindowsCloseAll.Image = (Image)WireScan.Properties.Resources.application_delete;
			this._mWindowsCloseAll.Name = "_mWindowsCloseAll";
			this._mWindowsCloseAll.Size = new System.Drawing.Size(158, 22);
			this._mWindowsCloseAll.Text = "C&lose All";
			this._mWindowsCloseAll.Click += new EventHandler(this.CloseAllToolStripMenuItem_Click);
			// 
			// _tsHelp
			// 
			this._tsHelp.DropDownItems.AddRange(new ToolStripItem[] {
				this._tsHelpAbout});
			this._tsHelp.Image = (Image)WireScan.Properties.Resources.help;
			this._tsHelp.Name = "_tsHelp";
			this._tsHelp.Size = new System.Drawing.Size(61, 20);
			this._tsHelp.Text = "Help";
			// 
			// _tsHelpAbout
			// 
			this._tsHelpAbout.Image = (Image)WireScan.Properties.Resources.information;
			this._tsHelpAbout.Name = "_tsHelpAbout";
			this._tsHelpAbout.Size = new System.Drawing.Size(109, 22);
			this._tsHelpAbout.Text = "About";
			this._tsHelpAbout.Click += new EventHandler(this.OnHelpAbout);
			// 
			// _toolStrip
			// 
			this._toolStrip.Items.AddRange(new ToolStripItem[] {
				newToolStripButton,
				toolsep1,
				tsRealtime,
				tsSetup});
			this._toolStrip.Location = new System.Drawing.Point(0, 24);
			this._toolStrip.Name = "_toolStrip";
			this._toolStrip.Size = new System.Drawing.Size(630, 25);
			this._toolStrip.TabIndex = 1;
			this._toolStrip.Text = "ToolStrip";
			this._toolStrip.DoubleClick += new EventHandler(this.OnToolDoubleClick);
			// 
			// _statusStrip
			// 
			this._statusStrip.Items.AddRange(new ToolStripItem[] {
				this._tsCurrentUser,
				this._tsVersion});
			this._statusStrip.Location = new System.Drawing.Point(0, 443);
			this._statusStrip.Name = "_statusStrip";
			this._statusStrip.Size = new System.Drawing.Size(630, 22);
			this._statusStrip.TabIndex = 2;
			this._statusStrip.Text = "StatusStrip";
			this._statusStrip.DoubleClick += new EventHandler(this.OnStatusDoubleClick);
			// 
			// _tsCurrentUser
			// 
			this._tsCurrentUser.Name = "_tsCurrentUser";
			this._tsCurrentUser.Size = new System.Drawing.Size(118, 17);
			this._tsCurrentUser.Text = "Current user:  default";
			// 
			// _tsVersion
			// 
			this._tsVersion.Name = "_tsVersion";
			this._tsVersion.RightToLeft = RightToLeft.Yes;
			this._tsVersion.Size = new System.Drawing.Size(497, 17);
			this._tsVersion.Spring = true;
			this._tsVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// MdiContainer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(630, 465);
			this.Controls.Add(this._statusStrip);
			this.Controls.Add(this._toolStrip);
			this.Controls.Add(this._menuStrip);
			this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.IsMdiContainer = true;
			this.MainMenuStrip = this._menuStrip;
			this.Name = "MdiContainer";
			this.Text = "WireScan.NET";
			this._menuStrip.ResumeLayout(false);
			this._menuStrip.PerformLayout();
			this._toolStrip.ResumeLayout(false);
			this._toolStrip.PerformLayout();
			this._statusStrip.ResumeLayout(false);
			this._statusStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
