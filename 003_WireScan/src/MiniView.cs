/*
 * Shows a compact, live view of one LpaSet's latest scan, with buttons for learning, loading a
 * profile, expanding, reversing the plot and disabling. The constructor draws once from the set's
 * memory, and later DoneParsing events redraw it. Each redraw rebuilds the failure text and the
 * aligned value columns, sets the overlay decorators, and starts or stops a timer that flashes the
 * background while the scan fails. Each live instance is kept in the static Collection from
 * construction until disposal.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Talrenix.Imaging;

namespace WireScan
{
    #region USINGS

    using System.Drawing;
    using System.Windows.Forms;

    using Talrenix.Lpa.Imaging;
    using Talrenix.Lpa.Library;
    using Talrenix.Lpa.Protocol;
    using Talrenix.Utilities;
    using Talrenix.PcControls;

    #endregion

    public partial class MiniView : UserControl, IPopupControl
    {
        /// <summary>
        /// Held in static fields so each redraw can remove and re-add the same delegate, and a
        /// decorator is never attached twice.
        /// </summary>
        private static EventHandler<DecoratorEventArgs> _learnDecorator = DrawLearnText;
        private static EventHandler<DecoratorEventArgs> _disabledDecorator = DrawDisableText;
        private static EventHandler<DecoratorEventArgs> _missingDecorator = DrawMissingText;

        /// <summary>
        /// Filled by the constructor and emptied by the Disposed handler, so it lists only controls
        /// that have not been disposed.
        /// </summary>
        public static List<MiniView> Collection = new List<MiniView>();

        static void OnDisposedRemoveFromCollection(object sender, EventArgs e)
        {
            Collection.Remove(sender as MiniView);
        }

        private bool _isOtherSize;

        /// <summary>
        /// Taken from the set's own image state; its background colour is what the flashing
        /// restores.
        /// </summary>
        private ScanImageState _originalState;
        private ScanImage _image;
        private LpaSet _set;
        private ImageSyncer _sync;
        /// <summary>
        /// Interval set to 250 ms in the constructor. It runs only while the latest scan has not
        /// passed.
        /// </summary>
        private Timer _timer = new Timer();
        public Color FlashColor = Color.DarkRed;
        private static Brush _textBrush = new SolidBrush(Color.White);

        private static Font _textFont = new Font(FontFamily.GenericSansSerif, 9.0f);
        private bool _flip;

        public event EventHandler Expanded;

        public event EventHandler LoadProfile;

        internal LpaSet LpaSet
        {
            get { return _set; }
        }

        internal ScanImage ScanImage
        {
            get { return _image; }
        }

        public MiniView(LpaSet set)
        {
            _set = set;
            _set.DoneParsing += OnDoneParsing;
            _originalState = _set.ScanImage.State as ScanImageState;

            InitializeComponent();

            _btnLearn.Enabled = !LpaOptions.Pawo;
            _btnDisable.Visible = (Program._enableUpg45292_H);

            _image = new ScanImage();
            (_image.State as ScanImageState).DrawOffset = 0.2f;
            _image.Dock = DockStyle.Fill;
            _image.Parent = _splitcontainer.Panel2;
            _image.Click += OnClick;
            _image.UseStartData = Program.Settings.UseStartData;
            _sync = new ImageSyncer(_image, false);

            _timer.Tick += OnTimerTick;
            _timer.Interval = 250;

            set.VerifyResponses();
            // Draws immediately from the set's current memory instead of waiting for the next
            // DoneParsing event.
            OnDoneParsing(null, new ParsedEventArgs(LpaOps.GetScanData(set.MemoryPeek)));

            Resize += OnResize;
            Disposed += OnDisposedRemoveFromCollection;
            Collection.Add(this);
        }

        public override string ToString()
        {
            return _set.ToString();
        }

        private void OnClick(object sender, EventArgs e)
        {
            // Each click flips the flag. Listeners get null event args and read IsOtherSize to
            // learn the new state.
            _isOtherSize = !_isOtherSize;

            if (OtherSizeChanged != null)
            {
                OtherSizeChanged(this, null);
            }
        }

        private void OnResize(object sender, EventArgs e)
        {
            // The font size is Width / 40, so a width of 192 gives 4.8 pt. The guard stops a zero
            // width from producing a zero-size font, which the Font constructor rejects. The old
            // font is disposed before it is replaced.
            if (Width <= 0) { return; }
            (_image.State as ScanImageState).Fonts.Normal.Dispose();
            (_image.State as ScanImageState).Fonts.Normal = new Font(FontFamily.GenericSansSerif, Width / 40.0f);
            _image.Invalidate();
        }

        private void OnDoneParsing(object sender, ParsedEventArgs e)
        {
            if (Flags.AutoCcdDialogOnTop) { return; }

            try
            {
                // A failing scan starts the flashing. A passing scan stops it and puts back the
                // original background, which the last tick may have left as FlashColor.
                _timer.Enabled = (!e.ScanData.Pass);

                if (!_timer.Enabled)
                {
                    (_image.State as ScanImageState).Colors.Background = _originalState.Colors.Background;
                }

                // The missing decorator and the value text are cleared on every parse, so they are
                // set again only when this scan needs them.
                _image.Decorators -= _missingDecorator;
                _image.Tag = null;

                bool missing = LpaOps.Contains(OtherFail.Missing, e.ScanData.Measurements.OtherFail);

                if (missing)
                {
                    _image.Message = "";
                    _image.Decorators += _missingDecorator;
                }
                else
                {
                    StringBuilder info = new StringBuilder();
                    StringBuilder values = new StringBuilder();
                    MeasurementsSettings ms = e.ScanData.Measurements;
                    MeasurementFail mf = ms.MeasurementFail;
                    OtherFail of = ms.OtherFail;

                    // Outside strip-slug mode, a seal or overlength failure shows only its single
                    // message, with a line break after each '/'. Otherwise one line is added for
                    // each failed measurement. Strip-slug mode uses its own label keys and a
                    // shorter list.
                    if (e.ScanData.AnalysisMode != AnalysisMode.StripSlug)
                    {
                        if (LpaOps.Contains(OtherFail.SealPresence, of) || LpaOps.Contains(OtherFail.SealOrientation, of))
                        {
                            info.Append(Program.RM.GetString("fail_SPSO").Replace("/", "/\n"));
                        }
                        else if (LpaOps.Contains(OtherFail.OverLength, of))
                        {
                            info.Append(Program.RM.GetString("fail_Presentation").Replace("/", "/\n"));
                        }
                        else
                        {
                            AppendHeader(info, values, mf);
                            AppendFailure(info, values, ms, MeasurementFail.SealPosition, "i_SP", Tolerance.SealPosition);
                            AppendFailure(info, values, ms, MeasurementFail.StripLength, "i_SL", Tolerance.StripLength);
                            AppendFailure(info, values, ms, MeasurementFail.WirePosition, "i_WP", Tolerance.WirePosition);
                            AppendFailure(info, values, ms, MeasurementFail.WireSplay, "i_WS", Tolerance.WireSplay);
                            AppendFailure(info, values, ms, MeasurementFail.WireWidth, "i_WW", Tolerance.WireWidth);
                            AppendFailure(info, values, ms, MeasurementFail.SealWidth, "i_SW", Tolerance.SealWidth);

                            if (LpaOps.Contains(MeasurementFail.EnsureNoSeal, mf))
                            {
                                info.Append(Program.RM.GetString("i_ENS"));
                                info.Append("\n");
                            }
                        }
                    }
                    else
                    {
                        AppendHeader(info, values, mf);
                        AppendFailure(info, values, ms, MeasurementFail.SealPosition, "i_PSP", Tolerance.SealPosition);
                        AppendFailure(info, values, ms, MeasurementFail.StripLength, "i_PSL", Tolerance.StripLength);
                        AppendFailure(info, values, ms, MeasurementFail.SealWidth, "i_INW", Tolerance.SealWidth);
                        AppendFailure(info, values, ms, MeasurementFail.WirePosition, "i_PEP", Tolerance.WirePosition);
                        AppendFailure(info, values, ms, MeasurementFail.WireWidth, "i_WW", Tolerance.WireWidth);
                    }

                    // Tag holds the value columns and Message holds the labels. Line n of one
                    // belongs with line n of the other.
                    _image.Tag = values.ToString();
                    _image.Message = info.ToString();
                }

                // A missing part blanks the image for every wire except wire 1.
                this._image.Blank = missing && !(this._set.WireNumber == 1);

                EnabledBits eb = e.ScanData.Measurements.EnabledBits;
                _sync.SealPosition = eb.SealPosition;
                _sync.StripLength = eb.StripLength;
                _sync.WirePosition = eb.WirePosition;
                _sync.WireSplay = eb.WireSplay;

                _image.Decorators -= _learnDecorator;
                _image.Decorators -= _disabledDecorator;

                // The disabled label wins when all seven measurements are off. The learning label
                // shows only when at least one is enabled.
                if (!e.ScanData.Measurements.EnabledBits.SealPosition && 
                    !e.ScanData.Measurements.EnabledBits.SealWidth &&
                    !e.ScanData.Measurements.EnabledBits.SlugWidth &&
                    !e.ScanData.Measurements.EnabledBits.StripLength &&
                    !e.ScanData.Measurements.EnabledBits.WirePosition &&
                    !e.ScanData.Measurements.EnabledBits.WireSplay &&
                    !e.ScanData.Measurements.EnabledBits.WireWidth)
                {
                    _image.Decorators += _disabledDecorator;
                }
                else if (e.ScanData.Measurements.ModeFlag == ModeFlags.Learning)
                {
                    _image.Decorators += _learnDecorator;
                }

                PopupForm pf = TopLevelControl as PopupForm;
                // When hosted in a PopupForm, its own reverse setting is used; otherwise the first
                // set in the model's registry supplies it.
                _image.ReversePlot = pf != null ? pf.PopupSettings.ReversePlot : _set.LpaModel.Registry.Sets[0].ReversePlot;
                _image.Draw(e.ScanData);
            }
            catch 
            {
            }
        }

        /// <summary>
        /// Runs only when some measurement failed. It adds the column header to values and a blank
        /// line to info, so the label lines stay level with the value lines.
        /// </summary>
        private static void AppendHeader(StringBuilder info, StringBuilder values, MeasurementFail mf)
        {
            if (mf != MeasurementFail.None)
            {
                values.Append("-\tact.\t+\n");
                info.Append("\n");
            }
        }

        private static void AppendFailure(StringBuilder info, StringBuilder values, MeasurementsSettings ms, MeasurementFail fail, string key, Tolerance t)
        {
            // Nothing is added unless this measurement's fail bit is set. Otherwise exactly one
            // line goes to info and one to values, which keeps the two aligned.
            if (!LpaOps.Contains(fail, ms.MeasurementFail)) { return; }

            int actual, lower, upper;
            info.Append(Program.RM.GetString(key));
            LpaOps.GetActualValue(t, ms, out actual, out lower, out upper);
            values.Append(GetActualValues(actual, lower, upper, t));
            info.Append("\n");
        }

        public void RedrawImage()
        {
            if (_set != null)
                OnDoneParsing(null, new ParsedEventArgs(LpaOps.GetScanData(_set.MemoryPeek)));
        }

        /// <summary>
        /// Formats the lower bound, actual value and upper bound with the tolerance's rules. It
        /// strips the " -" and " +" markers, because the header already labels those columns.
        /// </summary>
        private static string GetActualValues(int actual, int lower, int upper, Tolerance t)
        {
            string sLower, sUpper;
            Talrenix.Lpa.Imaging.LpaTrendGraphDecorators.GetNumbers(out sLower, out sUpper, lower, upper, (int)t, false);
            string sActual = Talrenix.Lpa.Imaging.LpaTrendGraphDecorators.GetNumber(actual, (int)t, false);

            sLower = sLower.Replace(" -", "");
            sUpper = sUpper.Replace(" +", "");

            return sLower + "\t" + sActual + "\t" + sUpper + "\n";
        }

        #region DECORATE & TIMER
 
        internal static void DrawLearnText(object sender, DecoratorEventArgs e)
        {
            // The learn and disabled labels are centred in the top half of the bitmap. The missing
            // label further down is pinned to the top edge of that half.
            int h = e.State.Bitmap.Height / 2;
            e.State.Graphics.DrawString(Program.RM.GetString("LPA_Learning").ToUpper(), _textFont, _textBrush, new RectangleF(0, 0, e.State.Bitmap.Width, h), ImagingOps.MiddleCenter);
        }

        internal static void DrawDisableText(object sender, DecoratorEventArgs e)
        {
            int h = e.State.Bitmap.Height / 2;
            e.State.Graphics.DrawString(Program.RM.GetString("LPA_Disabled").ToUpper(), _textFont, _textBrush, new RectangleF(0, 0, e.State.Bitmap.Width, h), ImagingOps.MiddleCenter);
        }

        internal static void DrawMissingText(object sender, DecoratorEventArgs e)
        {
            int h = e.State.Bitmap.Height / 2;
            e.State.Graphics.DrawString(Program.RM.GetString("LPA_Missing").ToUpper(), _textFont, _textBrush, new RectangleF(0, 0, e.State.Bitmap.Width, h), ImagingOps.TopCenter);
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            ScanImageState state = _image.State as ScanImageState;

            // The colour alternates on every tick. At 250 ms per tick, one full flash cycle takes
            // 500 ms.
            _flip = !_flip;

            if (_flip)
            {
                state.Colors.Background = _originalState.Colors.Background;
            }
            else
            {
                state.Colors.Background = FlashColor;
            }

            _image.Invalidate();
        }

        #endregion

        private void OnExpand(object sender, EventArgs e)
        {
            if (Expanded != null)
            {
                // Listeners are told first, then the main container is maximised and raised.
                Expanded(this, e);
            }

            Program.Container.WindowState = FormWindowState.Maximized;
            Program.Container.BringToFront();
        }

        private void OnLearn(object sender, EventArgs e)
        {
            // The learning mode write is queued, and the queue is executed only if the write
            // produced no error.
            ErrorCode ec = Program.AnalyzeErrorCode(_set.QueueWrite(ModeFlags.Learning));

            if (ec == ErrorCode.None)
            {
                _set.ExecuteQueue(true);
            }
        } 

        /// <summary>Shows or hides splitcontrols Panel 1.</summary>
        private void OnShowHide(object sender, EventArgs e)
        {
            _splitcontainer.Panel1Collapsed = !_splitcontainer.Panel1Collapsed;
        }

        private void OnTrackChanged(object sender, EventArgs e)
        {
            Form f = TopLevelControl as Form;
            // The trackbar range is 10 to 100, which gives an opacity from 0.1 to 1.0.
            // Transparency is turned on only below 100.
            f.AllowTransparency = _trackbar.Value < 100.0;
            f.Opacity = _trackbar.Value / 100.0;
        }

        public void SetOpacity(double value)
        {
            // 0.5 becomes 50. A value outside 0.1 to 1.0 gives a number outside the trackbar's
            // range, and TrackBar throws. Setting Value in code does not raise Scroll, so the
            // form's opacity is not changed here.
            _trackbar.Value = (int)(value * 100.0);
        }

        private void OnDisableLPA(object sender, EventArgs e)
        {
            Program.ToggleDisableLPA(_set.LpaModel);
            // Redraws straight away so the disabled label reflects the toggled state.
            OnDoneParsing(null, new ParsedEventArgs(LpaOps.GetScanData(_set.MemoryPeek)));
        }

        private void _btnReverse_Click(object sender, EventArgs e)
        {
            // Only a PopupForm host keeps its own reverse setting. In any other host the button
            // does nothing.
            PopupForm f = TopLevelControl as PopupForm;

            if (f != null)
            {
                f.PopupSettings.ReversePlot = !f.PopupSettings.ReversePlot;
                _image.ReversePlot = f.PopupSettings.ReversePlot;
                RedrawImage();
            }
        }

        public void ShowLockButton(bool fShow)
        {
        }

        private void OnLoadProfile(object sender, EventArgs e)
        {
            if (LoadProfile != null)
            {
                LoadProfile(this, e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Unsubscribing keeps the set from calling back into a disposed control. Clearing
            // Expanded drops its listeners.
            _set.DoneParsing -= OnDoneParsing;
            _timer.Dispose();
            Expanded = null;

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region LAYOUT

        public bool IsOtherSize { get { return _isOtherSize; } }
        public event EventHandler OtherSizeChanged;
        /// <summary>
        /// True when the button panel is shown. Setting it collapses or restores Panel1.
        /// </summary>
        public bool ButtonsVisible { get { return !_splitcontainer.Panel1Collapsed; } set { _splitcontainer.Panel1Collapsed = !value;} }
        public UserControl Control { get { return this; } }
        public void SetProfileName(string profName) { }

        #endregion
    }
}
