/*
 * Builds the realtime window around a device connection. The constructor first builds the
 * controls, then creates a RealtimeController bound to this form and the connection, routes the
 * Save and Load menu items to that controller, and finally fills every caption through Translate.
 * Save and load are handled by the controller, while the form itself handles closing and captions.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Talrenix.Communications;
using Talrenix.Utilities;
using System.Drawing.Drawing2D;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Realtime;

namespace WireScan.Realtime
{
    public partial class RealtimeForm : Form, ITranslatable
    {
        /// <summary>
        /// Set once in the constructor and never replaced; the Controller property returns this
        /// instance.
        /// </summary>
        RealtimeController _c;

        public RealtimeController Controller
        {
            get { return _c; }
        }
        #region Special Methods (2)

        /// <summary>
        /// Realtime Form's Constructor.
        /// </summary>
        public RealtimeForm(Connection c)
        {
            InitializeComponent();
            // Must be created before the two menu hookups below, because their handlers are bound
            // to this controller instance.
            _c = new RealtimeController(this, c);
            _menuRealtimeSave.Click += new EventHandler(_c.OnSaveData);
            _menuRealtimeLoad.Click += new EventHandler(_c.OnLoadData);

            // With the Sollerio option the wire 1/2 label and box are hidden; their text is still
            // translated.
            if (LpaOptions.Sollerio)
            {
                _lblWire12.Visible = false;
                _txtWire12.Visible = false;
            }

            // Runs last, after InitializeComponent, so every control it relabels already exists.
            Translate(Program.RM, ResourceManager.CultureInfo);
        }
        #endregion Special Methods

        void OnClose(object sender, EventArgs e)
        {
            // Closed, not disposed: Mono leaves the other windows disabled when a modal form
            // disposes itself. The caller disposes it, which sends the device the Exit.
            Close();
        }

        #region ITranslatable Members

        public void Translate(ResourceManager resources, System.Globalization.CultureInfo culture)
        {
            // Only the title lookup is given the culture argument; the other lookups pass just the
            // key.
            Text = resources.GetString("RT_Title", culture);
            _btnStart.Text = resources.GetString("RT_Start");
            _btnStop.Text = resources.GetString("RT_Stop");
            _grpDuration.Text = resources.GetString("RT_Duration");
            _grpTrigger.Text = resources.GetString("RT_TriggerMode");
            // The colon after labels, and the " ..." after the Load and Save menu items, are
            // appended after lookup, so the resource strings hold only the bare text.
            _lblSignalDescriptions.Text = resources.GetString("RT_SignalDescriptions") + ":";
            _lblFiringPulse.Text = resources.GetString("RT_Input1") + ":";
            _lblLearnInput.Text = resources.GetString("RT_Input2") + ":";
            _lblWire12.Text = resources.GetString("RT_Wire12") + ":";
            _lblComment.Text = resources.GetString("RT_Comment") + ":";

            _menuRealtime.Text = resources.GetString("RT_menuRealtime");
            _menuRealtimeClose.Text = resources.GetString("RT_menuRealtimeClose");
            _menuRealtimeLoad.Text = resources.GetString("RT_menuRealtimeLoad")+" ...";
            _menuRealtimeSave.Text = resources.GetString("RT_menuRealtimeSave")+" ...";
        }

        #endregion


    }
}
