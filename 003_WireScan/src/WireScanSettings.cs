using System;
using System.Text;
using System.Xml.Serialization;
using System.Drawing;
using System.Windows.Forms;

using Talrenix.Utilities;
using Talrenix.Lpa.Library;
using Talrenix.Imaging;
using Talrenix.Lpa.Controls;

namespace WireScan
{
    /// <summary>
    /// Class for storing application settings.
    /// </summary>
    [XmlInclude(typeof(System.Text.Encoding))]
    [XmlRootAttribute]
    public class WireScanSettings : XmlSettings
    {
        /// <summary>
        /// Used to set path of settings file.
        /// </summary>
        private static readonly string DirPath = LpaSettings.DirPath;

        /// <summary>
        /// Used to set path of settings file.
        /// </summary>
        private static readonly string FilePath = DirPath + "app.config"; 

        /// <summary>
        /// The language in use.
        /// </summary>
        private int _language = 9;

        /// <summary>
        /// The language in use.
        /// </summary>
        public int Language
        {
            // The default of 9 is used when the settings file has no value for this element.
            get { return _language; }
            set { _language = value; }
        }

        /// <summary>
        /// Specifies if the toolbar is visible.
        /// </summary>
        private bool _showtoolbar = true;

        /// <summary>
        /// Specifies whether or not to show the toolbar.
        /// </summary>
        public bool ShowToolbar
        {
            get { return _showtoolbar; }
            set { _showtoolbar = value; }
        }

        /// <summary>
        /// Specifies if the statusbar is visible.
        /// </summary>
        private bool _showstatusbar = true;

        /// <summary>
        /// Specifies whether or not to show the statusbar.
        /// </summary>
        public bool ShowStatusBar
        {
            get { return _showstatusbar; }
            set { _showstatusbar = value; }
        }

        /// <summary>
        /// Specifies the main form window state.
        /// </summary>
        private FormWindowState _formstate = default(FormWindowState);

        /// <summary>
        /// Specifies the main form window state.
        /// </summary>
        public FormWindowState WindowState
        {
            get { return _formstate; }
            set { _formstate = value; }
        }

        /// <summary>
        /// Specifies the size of the form.
        /// </summary>
        private Size _size = new Size(640, 480);

        /// <summary>
        /// Specifies the size of the form.
        /// </summary>
        public Size WindowSize
        {
            // Used as the main window size, defaulting to 640 by 480 pixels.
            get { return _size; }
            set { _size = value; }
        }

        /// <summary>
        /// Specifies if the background logger is to be used.
        /// </summary>
        private bool _usebglogger = default(bool);

        /// <summary>
        /// Specifies if the background logger is to be used.
        /// </summary>
        public bool UseBgLogger
        {
            get { return _usebglogger; }
            set { _usebglogger = value; }
        }

        /// <summary>
        /// The path of the background logger, if used.
        /// </summary>
        private string _bgloggerpath = @"c:\bg_lpa_log.csv";

        /// <summary>
        /// The path of the background logger, if used.
        /// </summary>
        public string BgLoggerPath
        {
            get { return _bgloggerpath; }
            set { _bgloggerpath = value; }
        }

        /// <summary>
        /// The background logger split point.
        /// </summary>
        private int _bgsplit = 5000;
        
        /// <summary>
        /// The background logger split point.
        /// </summary>
        public int BgSplit
        {
            // Defaults to 5000 when the settings file gives no value.
            get { return _bgsplit; }
            set { _bgsplit = value; }
        }

        /// <summary>
        /// Specifies whether or not the background logger should cycle.
        /// </summary>
        private bool _bgcycle = true;

        /// <summary>
        /// Specifies whether or not the background logger should cycle.
        /// </summary>
        public bool BgCycle
        {
            get { return _bgcycle; }
            set { _bgcycle = value; }
        }

        /// <summary>
        /// The MDI layout to be used.
        /// </summary>
        private MdiLayout _mdilayout = MdiLayout.ArrangeIcons;

        /// <summary>
        /// The MDI layout to be used.
        /// </summary>
        public MdiLayout MdiLayout
        {
            get { return _mdilayout; }
            set { _mdilayout = value; }
        }

        /// <summary>
        /// The com port to be used to run the interface server.
        /// </summary>
        private string _interfaceport = default(string);

        /// <summary>
        /// The com port to be used to run the interface server.
        /// </summary>
        public string InterfacePort
        {
            // Null or empty means no port is remembered; the interface dialog then picks the first
            // port it finds.
            get { return _interfaceport; }
            set { _interfaceport = value; }
        }

        /// <summary>
        /// The baud rate to use to run the interface server.
        /// </summary>
        private int _interfacebaud = 115200;

        /// <summary>
        /// The baud rate to use to run the interface server.
        /// </summary>
        public int InterfaceBaud
        {
            // Kept in step with the interface dialog, which only offers 115200, 57600 and 19200.
            get { return _interfacebaud; }
            set { _interfacebaud = value; }
        }

        /// <summary>
        /// The flag to show weighted progress view in top up/down or left/right position.
        /// </summary>
        private bool _topdown = default(bool);

        /// <summary>
        /// The flag to show weighted progress view in top up/down or left/right position.
        /// </summary>
        public bool DualViewTopDown
        {
            get { return _topdown; }
            set { _topdown = value; }
        }

        /// <summary>
        /// Specifies the location of the form.
        /// </summary>
        private Point _location = new Point(0, 0);

        /// <summary>
        /// Specifies the location of the form.
        /// </summary>
        public Point WindowLocation
        {
            // Defaults to the top-left screen corner, 0,0.
            get { return _location; }
            set { _location = value; }
        }

        /// <summary>
        /// Specifies whether or not to use the disconnect popup.
        /// </summary>
        private bool _useDisPopup = true;

        /// <summary>
        /// Specifies whether or not to use the disconnect popup.
        /// </summary>
        public bool UseDisconnectPopup
        {
            // Changed straight from the interface dialog's connection prompt checkbox.
            get { return _useDisPopup; }
            set { _useDisPopup = value; }
        }

        /// <summary>
        /// The number of times the interface should retry Acks.
        /// </summary>
        private int _interfaceRetryCount = 2;

        /// <summary>
        /// The number of times the interface should retry Acks.
        /// </summary>
        public int InterfaceRetryCount
        {
            // The interface dialog limits this to 1 through 10 and applies it to the resend logic
            // as soon as it changes.
            get { return _interfaceRetryCount; }
            set { _interfaceRetryCount = value; }
        }

        /// <summary>
        /// The timeout the interface should wait after Ack before retry.
        /// </summary>
        private int _interfaceRetryTimeout = 10000;

        /// <summary>
        /// The timeout the interface should wait after Ack before retry.
        /// </summary>
        public int InterfaceRetryTimeout
        {
            // Held in milliseconds; the interface dialog shows it in seconds and accepts 1 to 20
            // seconds, i.e. 1000 to 20000.
            get { return _interfaceRetryTimeout; }
            set { _interfaceRetryTimeout = value; }
        }

        /// <summary>
        /// Specifies the style of the tolerance display, text or text + bar.
        /// </summary>
        private ToleranceDisplayStyle _tolstyle = ToleranceDisplayStyle.Actual;

        /// <summary>
        /// Specifies the style of the tolerance display, text or text + bar.
        /// </summary>
        public ToleranceDisplayStyle ToleranceDisplayStyle
        {
            get { return _tolstyle; }
            set { _tolstyle = value; }
        }

        /// <summary>
        /// Specifies the trend graph type, new or old.
        /// </summary>
        private TrendGraphType _tgt = TrendGraphType.New;

        /// <summary>
        /// Specifies the trend graph type, new or old.
        /// </summary>
        public TrendGraphType TrendGraphType
        {
            get { return _tgt; }
            set { _tgt = value; }
        }

        /// <summary>
        /// Specifies whether or not to use scan start data in messages to PC.
        /// </summary>
        private bool _useStartData = true;

        /// <summary>
        /// Specifies whether or not to use scan start data in messages to PC.
        /// </summary>
        public bool UseStartData
        {
            get { return _useStartData; }
            set { _useStartData = value; }
        }

        /// <summary>
        /// Specifies whether or not to reconnect automatically.
        /// </summary>
        private bool _autoreconnect = true;

        /// <summary>
        /// Specifies whether or not to reconnect automatically.
        /// </summary>
        public bool AutoReconnect
        {
            get { return _autoreconnect; }
            set { _autoreconnect = value; }
        }

        /// <summary>
        /// The update server's folder that Check for Updates asks.
        /// </summary>
        public string UpdateUrl { get; set; } = "http://203.0.113.10/downloads/WireScan/";

        /// <summary>
        /// Used to set full path of profiles folder.
        /// </summary>
        private string _dirpathprofiles;

        /// <summary>
        /// Used to set full path of profiles folder.
        /// </summary>
        public string DirectoryPathProfiles
        {
            // Null unless set or loaded, as there is no default value.
            get { return _dirpathprofiles; }
            set { _dirpathprofiles = value; }
        }

        /// <summary>
        /// Used to set full path of logs folder.
        /// </summary>
        private string _dirpathlogs;

        /// <summary>
        /// Used to set full path of logs folder.
        /// </summary>
        public string DirectoryPathLogs
        {
            // Null unless set or loaded, as there is no default value.
            get { return _dirpathlogs; }
            set { _dirpathlogs = value; }
        }

        /// <summary>
        /// Used to set full path of exports folder.
        /// </summary>
        private string _dirpathexports;
        
        /// <summary>
        /// Used to set full path of exports folder.
        /// </summary>
        public string DirectoryPathExports
        {
            // Null unless set or loaded, as there is no default value.
            get { return _dirpathexports; }
            set { _dirpathexports = value; }
        }

        /// <summary>
        /// Specifies the location of the oscilloscope form.
        /// </summary>
        private Point _scopeLocation = new Point(0, 0);

        /// <summary>
        /// Specifies the location of the oscilloscope form.
        /// </summary>
        public Point ScopeLocation
        {
            // Defaults to the top-left screen corner, 0,0.
            get { return _scopeLocation; }
            set { _scopeLocation = value; }
        }
        /// <summary>
        /// Specifies the size of the oscilloscope form.
        /// </summary>
        private Size _scopeSize = new Size(800, 600);

        /// <summary>
        /// Specifies the size of the oscilloscope form.
        /// </summary>
        public Size ScopeSize
        {
            // Defaults to 800 by 600 pixels.
            get { return _scopeSize; }
            set { _scopeSize = value; }
        }
        /// <summary>
        /// Specifies the oscilloscope form window state.
        /// </summary>
        private FormWindowState _scopeState = default(FormWindowState);

        /// <summary>
        /// Specifies the oscilloscope form window state.
        /// </summary>
        public FormWindowState ScopeWindowState
        {
            get { return _scopeState; }
            set { _scopeState = value; }
        }

        /// <summary>
        /// Gets or sets the logging options settings.
        /// </summary>
        private LoggingOptions _loggingoptions;

        /// <summary>
        /// Gets or sets the logging options settings.
        /// </summary>
        public LoggingOptions LoggingOptions
        {
            // Left null until assigned or read from the settings file; nothing in this class
            // creates a default.
            get { return _loggingoptions; }
            set { _loggingoptions = value; }
        }

        /// <summary>
        /// Gets or sets if Fail message box should display when out of tolerance.
        /// </summary>
        private bool _showFailMessage = true;

        /// <summary>
        /// Gets or sets if Fail message box should display when out of tolerance.
        /// </summary>
        public bool ShowFailMessage
        {
            get { return _showFailMessage; }
            set { _showFailMessage = value; }
        }

        // email notification
        public string ShiftStartTime { get; set; }
        public string ShiftEndTime { get; set; }
        public bool EmailDisable { get; set; }
        public string EmailRecipient { get; set; }
        public string EmailSender { get; set; }
        public string EmailDisplayName { get; set; }
        public string EmailCopy { get; set; }
        public string EmailSMTP { get; set; }
        public string EmailUserName { get; set; }
        /// <summary>
        /// Public, so the XML serializer writes this value to the settings file as it stands.
        /// </summary>
        public string EmailPassword { get; set; }
        /// <summary>
        /// Starts at 0 when the settings file has no value.
        /// </summary>
        public int EmailSMTPPort { get; set; }

        /// <summary>
        /// Starts at DateTime.MinValue when the settings file has no value.
        /// </summary>
        public DateTime EmailReportDate { get; set; }

        public bool IsReportInitialised { get; set; }

        public bool IsShiftReportSent { get; set; }
        /// <summary>
        /// Starts at DateTime.MinValue when the settings file has no value.
        /// </summary>
        public DateTime LogEndDate { get; set; }

        /// <summary>
        /// Method to set contructor paths.
        /// </summary>
        protected override void SetPaths(out string directoryPath, out string filePath)
        {
            // Both paths come from static fields, so every instance reads and writes the same
            // settings file.
            directoryPath = DirPath;
            filePath = FilePath;
        }
    }
}
