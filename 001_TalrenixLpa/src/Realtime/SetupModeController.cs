/*
 * Runs the CCD range setup mode for a set. On construction it sends the device a setup-mode
 * command followed by the current range, then draws the latest scan with lines marking the chosen
 * range and the measured wire position. The min and max boxes are kept strictly ordered by rolling
 * back to the last accepted value. The Set button resends the range and confirms success. When the
 * parent control is disposed, an exit command is sent and the set and connection handlers are
 * detached. If the connection closes, the form is closed.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Talrenix.Communications;
using Talrenix.Imaging;
using Talrenix.Lpa.Imaging;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Talrenix.Utilities;

namespace Talrenix.Lpa.Realtime
{
    /// <summary>
    /// Implements the CCD range setup mode.
    /// </summary>
    public class SetupModeController : ITranslatable
    {
        /// <summary>
        /// Scale of the min/max boxes across the image width: a value of 4 on an 800-pixel bitmap
        /// draws at x = 4 / 16 × 800 = 200.
        /// </summary>
        private const int MaxCcd = 16;

        // Fields bound by the constructor by name.
        private NumericUpDown _numMin, _numMax;
        private Button _btnSet;
        private Panel _panelImage;
        private Control _parent;

        private Connection _c;
        private AsyncCallback _callbackTrigger, _callbackControl;
        private ScanImage _scanImage;
        private LpaSet _set;
        /// <summary>
        /// Last values that kept min below max, restored when an edit breaks that rule.
        /// </summary>
        private decimal _previousmin, _previousmax;
        private Pen _penccd, _penwp;
        private Color _colorccd, _colorwp;

        /// <nodoc/>
        public Color CcdColor
        {
            get { return _colorccd; }
            set
            {
                // The old pen is disposed before a new one replaces it, so each color change
                // leaves one live pen.
                if (_penccd != null)
                    _penccd.Dispose();

                _colorccd = value;
                _penccd = new Pen(value);
            }
        }

        /// <nodoc/>
        public Color WirePositionColor
        {
            get { return _colorwp; }
            set
            {
                if (_penwp != null)
                    _penwp.Dispose();

                _colorwp = value;
                _penwp = new Pen(value);
                // The wire-position line is drawn dash-dot-dot to set it apart from the solid CCD
                // range lines.
                _penwp.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;
            }
        }

        /// <nodoc/>
        public SetupModeController(Control parent, LpaSet set)
        {
            // This must come first, because everything below reads _panelImage, _btnSet, _numMin
            // and _numMax.
            ReflectionCache.SetFields(this, parent);

            _parent = parent;
            // Setting the colors through the properties creates the pens that DrawCcdLines needs
            // before anything is drawn.
            WirePositionColor = Color.Aqua;
            CcdColor = Color.Wheat;

            _set = set;
            _set.DoneParsing += OnDoneParsing;
            _scanImage = new ScanImage();
            _scanImage.Dock = DockStyle.Fill;
            _scanImage.Parent = _panelImage;
            _scanImage.Decorators += ScanImageDecorators.DrawGrid;
            _scanImage.PreDecorators += DrawCcdLines;

            _btnSet.Click += OnSet;

            _c = set.LpaModel.Connection;
            _c.ConnectionClosed += OnConnectionClosed;

            _callbackTrigger = OnRealtimeTriggerReceived;
            _callbackControl = OnRealtimeControlReceived;

            // The starting values are captured before the change handlers are attached, so the
            // first rollback has something to restore.
            _previousmax = _numMax.Value;
            _previousmin = _numMin.Value;
            _numMin.ValueChanged += OnMinimumValueChanged;
            _numMax.ValueChanged += OnMaximumValueChanged;

            Instruction placeInSetupMode =
                InstructionGenerator.CreateWriteRealtimeControl(RTControl.SetupMode);
            Instruction setRange = GenerateCcdRangeInstruction();

            // Both instructions go in one call, setup mode first and then the range, and the
            // control callback reports a failed exchange.
            _c.BeginProcess(_callbackControl, placeInSetupMode, setRange);
            
            // On disposal the device is told to leave setup mode, and the handlers are removed so
            // the set and connection stop calling into this controller.
            _parent.Disposed += delegate
                {
	                Instruction signalExit =
		                InstructionGenerator.CreateWriteRealtimeControl(RTControl.Exit);

	                _c.BeginProcess(_callbackControl, signalExit);

	                _c.ConnectionClosed -= OnConnectionClosed;
	                _set.DoneParsing -= OnDoneParsing;
                };

            // The scan already in memory is drawn at once instead of waiting for the next parse.
            OnDoneParsing(_set, new ParsedEventArgs(LpaOps.GetScanData(_set.MemoryPeek)));
        }

        // Event handlers
        private void OnConnectionClosed(object sender, EventArgs e)
        {
            // Raised on the connection's thread; the window is closed on its own thread, as Mono
            // leaves the other windows disabled when a modal window is disposed instead.
            _parent.BeginInvoke((MethodInvoker) delegate
            {
                MessageBox.Show(
                    LpaOps.RM.GetString("msg_DialogAutoCloseConnection"),
                    "WireScan.NET",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information,
                    MessageBoxDefaultButton.Button1);
                _parent.FindForm().Close();
            });
        }

        /// <summary>
        /// Max must stay strictly above min. With min 3 and max moved to 3, max is put back to its
        /// last accepted value, such as 5. The rollback is posted with BeginInvoke so it runs after
        /// this handler returns. Setting the old value raises ValueChanged again, and that call
        /// passes the check.
        /// </summary>
        private void OnMaximumValueChanged(object sender, EventArgs e)
        {
            if (_numMax.Value > _numMin.Value)
            {
                _previousmax = _numMax.Value;
            }
            else
            {
                _numMax.BeginInvoke((EventHandler) delegate
                    {
                        _numMax.Value = _previousmax;
                        MessageBox.Show(
                            LpaOps.RM.GetString("SU_MsgMaxTooSmall"),
                            "WireScan.NET",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning,
                            MessageBoxDefaultButton.Button1);
                    });
            }

            _scanImage.Invalidate();
        }

        /// <summary>
        /// Same rule as for the maximum, seen from the other side: min must stay strictly below
        /// max.
        /// </summary>
        private void OnMinimumValueChanged(object sender, EventArgs e)
        {
            if (_numMin.Value < _numMax.Value)
            {
                _previousmin = _numMin.Value;
            }
            else
            {
                _numMin.BeginInvoke((EventHandler) delegate
                    {
                        _numMin.Value = _previousmin;
                        MessageBox.Show(
                            LpaOps.RM.GetString("SU_MsgMinTooBig"),
                            "WireScan.NET",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning,
                            MessageBoxDefaultButton.Button1);
                    });
            }

            _scanImage.Invalidate();
        }

        /// <summary>
        /// Runs before the other decorators. It marks the range and also decides the scan's pass
        /// state.
        /// </summary>
        private void DrawCcdLines(object sender, DecoratorEventArgs e)
        {
            ScanImageState state = e.State as ScanImageState;

            int startx = (int)(_numMin.Value / MaxCcd * state.Bitmap.Width);
            int endx = (int)(_numMax.Value / MaxCcd * state.Bitmap.Width);
            int wpx = ScanImageDecorators.XRatio(state, state.ScanData.Measurements.WirePositionActual);

            state.Graphics.DrawLine(_penccd, startx, 0, startx, state.Bitmap.Height);
            state.Graphics.DrawLine(_penccd, endx, 0, endx, state.Bitmap.Height);
            state.Graphics.DrawLine(_penwp, wpx, 0, wpx, 500);

            // The wire passes when startx <= wpx <= endx, both ends included. With startx 200 and
            // endx 400, a wire at 400 passes and one at 199 fails.
            state.ScanData.Pass = (wpx <= endx && !(wpx < startx));
        }

        private void OnDoneParsing(object sender, ParsedEventArgs e)
        {
            _scanImage.Draw(e.ScanData);
        }

        private void OnSet(object sender, EventArgs e)
        {
            // The range goes through the trigger callback, which shows the success message.
            _c.BeginProcess(_callbackTrigger, GenerateCcdRangeInstruction());
        }

        // Utilities
        private Instruction GenerateCcdRangeInstruction()
        {
            // The box values in 0.125 steps are turned into counts minus one: 2.000 / 0.125 = 16,
            // sent as 15.
            int start = (int) (_numMin.Value / 0.125m) - 1;
            int end = (int) (_numMax.Value / 0.125m) - 1;

            return InstructionGenerator.CreateWriteRealtimeCcdRange(start, end);
        }

        private void OnRealtimeTriggerReceived(IAsyncResult ar)
        {
            _c.EndProcess(ar);

            // The callback arrives off the UI thread, so the message box is posted through
            // LpaOps.Invoker.
            LpaOps.Invoker.BeginInvoke((EventHandler) delegate
                {
                    MessageBox.Show(
                        LpaOps.RM.GetString("SU_MsgSuccess"),
                        "WireScan.NET",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information,
                        MessageBoxDefaultButton.Button1);
                });
        }

        private void OnRealtimeControlReceived(IAsyncResult ar)
        {
            _c.EndProcess(ar);

            // A result that is not completed after EndProcess is reported to the user as a process
            // error.
            if (!ar.IsCompleted)
            {
                LpaOps.Invoker.BeginInvoke((EventHandler) delegate
                    {
                        MessageBox.Show(
                            LpaOps.RM.GetString("msg_ProcessError"),
                            "WireScan.NET",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning,
                            MessageBoxDefaultButton.Button1);
                    });
            }
        }

        public void Translate(ResourceManager resources, CultureInfo culture)
        {
            // Only the Set button is translated; the other controls keep their text.
            _btnSet.Text = resources.GetString("SU_Set", culture);
        }
    }
}
