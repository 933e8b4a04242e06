/*
 * Shows one set's scan data as a small image with a button panel and redraws it whenever the set
 * finishes parsing. The constructor subscribes to the set's DoneParsing, builds a ScanImage and
 * its ImageSyncer, draws once from the set's memory peek and adds the view to the static
 * Collection, which the Disposed handler empties again. OnDoneParsing is the central path: it
 * starts or stops a 250 ms timer that flashes the background while the scan fails, writes a
 * failure message and a tab-separated value table onto the image, picks a text overlay and draws.
 * RedrawImage, the disable button and the reverse button all redraw through that same method.
 * Clicking the image only toggles IsOtherSize and raises OtherSizeChanged for listeners.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Talrenix.Database;
using Talrenix.Imaging;
using Talrenix.Lpa.Imaging;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Talrenix.Lpa.WindowsForms;
using Talrenix.PcControls;

namespace WireScan
{
    public partial class MiniView : UserControl, IPopupControl
    {
        /// <summary>
        /// Backing delegate for Expanded, raised from OnExpand before the container window is
        /// maximized.
        /// </summary>
        EventHandler _expanded;
        /// <summary>
        /// Shared overlay delegates that OnDoneParsing removes before it may add them again, so
        /// each overlay is attached at most once per redraw.
        /// </summary>
        static EventHandler<DecoratorEventArgs> _learnDecorator = DrawLearnText;
        static EventHandler<DecoratorEventArgs> _disabledDecorator = DrawDisableText;
        static EventHandler<DecoratorEventArgs> _missingDecorator = DrawMissingText;
        ScanImage _image;
        ImageSyncer _sync;
        /// <summary>
        /// _isOtherSize flips on each image click; _flip alternates the background on each timer
        /// tick.
        /// </summary>
        bool _isOtherSize, _flip;
        /// <summary>
        /// Brush and font are shared by every instance for the overlay text and are never disposed
        /// here.
        /// </summary>
        static Brush _b = new SolidBrush(Color.White);
        static Font _f = new Font(FontFamily.GenericSansSerif, 9f);
        /// <summary>
        /// Taken from the set's own image state, not from the image this view creates; its
        /// background is the color the flash returns to.
        /// </summary>
        ScanImageState _originalState;
        /// <summary>
        /// Runs only while the latest scan data is not a pass.
        /// </summary>
        System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Registry of live views: the constructor adds each one and the Disposed handler removes
        /// it.
        /// </summary>
        public static List<MiniView> Collection = new List<MiniView>();
        LpaSet _set;
        EventHandler _otherSizeChanged;

        /// <summary>
        /// Alternate background shown on every other tick while the scan fails.
        /// </summary>
        public Color FlashColor = Color.DarkRed;

        /// <summary>
        /// Removal uses the sender, which is the same instance the constructor added.
        /// </summary>
        static void OnDisposedRemoveFromCollection(object sender, System.EventArgs e)
        {
            Collection.Remove(sender as MiniView);
        }

        public event EventHandler Expanded
        {
            add { _expanded += value; }
            remove { _expanded -= value; }
        }

        internal LpaSet LpaSet
        {
            get { return _set; }
        }

        internal ScanImage ScanImage
        {
            get { return _image; }
        }

        public bool IsOtherSize
        {
            get { return _isOtherSize; }
        }

        public event EventHandler OtherSizeChanged
        {
            add { _otherSizeChanged += value; }
            remove { _otherSizeChanged -= value; }
        }

        public bool ButtonsVisible
        {
            // The buttons live in Panel1 and the image in Panel2, so collapsing Panel1 hides only
            // the buttons.
            get { return !_splitcontainer.Panel1Collapsed; }
            set { _splitcontainer.Panel1Collapsed = !value; }
        }

        /// <summary>
        /// Exposes this control itself to IPopupControl users.
        /// </summary>
        public UserControl Control
        {
            get { return this; }
        }

        public MiniView(LpaSet set)
        {
            _set = set;
            // Subscribed before the first draw so every later parse result redraws this view.
            _set.DoneParsing += OnDoneParsing;
            _originalState = set.ScanImage.State as ScanImageState;

            this.InitializeComponent();

            // Learn is unavailable when LpaOptions.Pawo is set.
            _btnLearn.Enabled = !LpaOptions.Pawo;
            _btnDisable.Visible = Program._enableUpg45292_H;
            _image = new ScanImage();
            (_image.State as ScanImageState).DrawOffset = 0.2f;
            _image.Dock = DockStyle.Fill;
            _image.Parent = _splitcontainer.Panel2;
            _image.Click += OnClick;
            _image.UseStartData = Program.Settings.UseStartData;
            // The syncer is bound to the new image; OnDoneParsing copies the enabled measurement
            // bits into it.
            _sync = new ImageSyncer(_image, false);
            _timer.Tick += OnTimerTick;
            // With one color per tick, a full flash cycle takes two ticks, 500 ms.
            _timer.Interval = 250;
            set.VerifyResponses();
            // The first draw takes the same path as later parse events, with a null sender.
            OnDoneParsing(null, new ParsedEventArgs(LpaOps.GetScanData(set.MemoryPeek)));
            this.Resize += OnResize;
            this.Disposed += OnDisposedRemoveFromCollection;
           
            // Registered last, after the image, timer and handlers are all in place.
            Collection.Add(this);
        }

        public override string ToString()
        {
            return _set.ToString();
        }

        void OnClick(object sender, System.EventArgs e)
        {
            // The image click does not resize anything here; it only flips the flag and notifies
            // listeners, with null event args.
            _isOtherSize = !_isOtherSize;
            _otherSizeChanged?.Invoke(this, null);
        }

        void OnResize(object sender, System.EventArgs e)
        {
            // A zero or negative width would give a zero or negative font size, which Font
            // rejects. Otherwise the old font is disposed and replaced with one scaled to the
            // width, e.g. a width of 400 gives a 10 pt font.
            if (Width <= 0)
            {
                return;
            }

            (_image.State as ScanImageState).Fonts.Normal.Dispose();
            (_image.State as ScanImageState).Fonts.Normal = new Font(FontFamily.GenericSansSerif, Width / 40f);
            _image.Invalidate();
        }

        void OnDoneParsing(object sender, ParsedEventArgs e)
        {
            // While this flag is set, the view keeps its last drawing and the timer keeps its
            // state.
            if (Talrenix.Lpa.Library.Flags.AutoCcdDialogOnTop)
            {
                return;
            }

            // Any exception in the update is caught and dropped, leaving whatever was already
            // applied before it.
            try
            {
                // A pass stops the flash and a failure starts it.
                _timer.Enabled = !e.ScanData.Pass;

                // The timer may stop on either color, so the original background is restored
                // explicitly.
                if (!_timer.Enabled)
                {
                    (_image.State as ScanImageState).Colors.Background = _originalState.Colors.Background;
                }

                // The missing overlay and Tag are reset on each call so they describe only this
                // scan.
                _image.Decorators -= _missingDecorator;
                _image.Tag = null;

                // A missing wire skips the failure list entirely: the message is emptied and the
                // missing overlay is drawn instead.
                bool mismatch = LpaOps.Contains(OtherFail.WireMissing, e.ScanData.Measurements.OtherFail);

                if (mismatch)
                {
                    _image.Message = "";
                    _image.Decorators += _missingDecorator;
                }
                else
                {
                    // sb gets one line per failure name and values gets a matching "lower, actual,
                    // upper" row. Both get a leading line when any failure bit is set, so name
                    // lines line up with value rows under the "-, act., +" header.
                    var sb = new StringBuilder();
                    var values = new StringBuilder();
                    MeasurementsSettings m = e.ScanData.Measurements;
                    MeasurementFail mf = m.MeasurementFail;
                    OtherFail of = m.OtherFail;
                    int actual;
                    int lower;
                    int upper;

                    // Consider whether Analysis Mode is WW (AM0), ENS (AM1), or SPSO (AM3).
                    if (e.ScanData.AnalysisMode != AnalysisMode.Spso)
                    {
                        // The following if block handles Analysis Mode Equals WW (AM0) and ENS (AM1).

                        // Normal analysis mode (with failures)
                        if (LpaOps.Contains(OtherFail.AorB, of) || LpaOps.Contains(OtherFail.Orientation, of)) // S/PSO Given in WW or ENS
                        {
                            // Each "/" in the resource text is followed by a line break, so the
                            // text wraps at its slashes.
                            sb.Append(Program.RM.GetString("fail_SPSO").Replace("/", "/\n"));
                        }
                        else if (LpaOps.Contains(OtherFail.Pass, of))
                        {
                            // The Pass bit in OtherFail selects the presentation failure text; no
                            // value table is built in this branch.
                            sb.Append(Program.RM.GetString("fail_Presentation").Replace("/", "/\n"));
                        }
                        else
                        {
                            if (mf != 0) // At least one MeasurementFail condition is triggered.
                            {
                                values.Append("-\tact.\t+\n");
                                sb.Append("\n");
                            }

                            // The order of these checks fixes the order of both message lines and
                            // value rows.
                            if (LpaOps.Contains(MeasurementFail.SealPosition, mf))
                            {
                                sb.Append(Program.RM.GetString("i_SP"));
                                LpaOps.GetActualValue(Tolerance.SealPosition, m, out actual, out lower, out upper);
                                values.Append(GetActualValues(actual, lower, upper, Tolerance.SealPosition));
                                sb.Append("\n");
                            }

                            if (LpaOps.Contains(MeasurementFail.SlugLength, mf))
                            {
                                sb.Append(Program.RM.GetString("i_SL"));
                                LpaOps.GetActualValue(Tolerance.SlugLength, m, out actual, out lower, out upper);
                                values.Append(GetActualValues(actual, lower, upper, Tolerance.SlugLength));
                                sb.Append("\n");
                            }

                            if (LpaOps.Contains(MeasurementFail.WirePosition, mf))
                            {
                                sb.Append(Program.RM.GetString("i_WP"));
                                LpaOps.GetActualValue(Tolerance.WirePosition, m, out actual, out lower, out upper);
                                values.Append(GetActualValues(actual, lower, upper, Tolerance.WirePosition));
                                sb.Append("\n");
                            }

                            if (LpaOps.Contains(MeasurementFail.WireSplay, mf))
                            {
                                sb.Append(Program.RM.GetString("i_WS"));
                                LpaOps.GetActualValue(Tolerance.WireSplay, m, out actual, out lower, out upper);
                                values.Append(GetActualValues(actual, lower, upper, Tolerance.WireSplay));
                                sb.Append("\n");
                            }

                            if (LpaOps.Contains(MeasurementFail.WireWidth, mf))
                            {
                                sb.Append(Program.RM.GetString("i_WW"));
                                LpaOps.GetActualValue(Tolerance.WireWidth, m, out actual, out lower, out upper);
                                values.Append(GetActualValues(actual, lower, upper, Tolerance.WireWidth));
                                sb.Append("\n");
                            }

                            if (LpaOps.Contains(MeasurementFail.SealWidth, mf))
                            {
                                sb.Append(Program.RM.GetString("i_SW"));
                                LpaOps.GetActualValue(Tolerance.SealWidth, m, out actual, out lower, out upper);
                                values.Append(GetActualValues(actual, lower, upper, Tolerance.SealWidth));
                                sb.Append("\n");
                            }

                            if (LpaOps.Contains(MeasurementFail.EnsDynamic, mf))
                            {
                                // ENS adds a name line only, with no value row.
                                sb.Append(Program.RM.GetString("i_ENS"));
                                sb.Append("\n");
                            }
                        }
                    }
                    else
                    {
                        // The following if block handles Analysis Mode Equals S/PSO (AM3).

                        // Normal analysis mode (with failures)
                        if (mf != 0) // At least one MeasurementFail condition is triggered.
                        {
                            // S/PSO mode writes the same header row and leading line as the other
                            // modes.
                            values.Append("-\tact.\t+\n");
                            sb.Append("\n");
                        }

                        if (LpaOps.Contains(MeasurementFail.SealPosition, mf))
                        {
                            // This mode uses different resource keys for the same fail bits
                            // (i_PSP, i_PSL, i_INW, i_PEP) and does not check splay or ENS.
                            sb.Append(Program.RM.GetString("i_PSP"));
                            LpaOps.GetActualValue(Tolerance.SealPosition, m, out actual, out lower, out upper);
                            values.Append(GetActualValues(actual, lower, upper, Tolerance.SealPosition));
                            sb.Append("\n");
                        }

                        if (LpaOps.Contains(MeasurementFail.SlugLength, mf))
                        {
                            sb.Append(Program.RM.GetString("i_PSL"));
                            LpaOps.GetActualValue(Tolerance.SlugLength, m, out actual, out lower, out upper);
                            values.Append(GetActualValues(actual, lower, upper, Tolerance.SlugLength));
                            sb.Append("\n");
                        }

                        if (LpaOps.Contains(MeasurementFail.SealWidth, mf))
                        {
                            sb.Append(Program.RM.GetString("i_INW"));
                            LpaOps.GetActualValue(Tolerance.SealWidth, m, out actual, out lower, out upper);
                            values.Append(GetActualValues(actual, lower, upper, Tolerance.SealWidth));
                            sb.Append("\n");
                        }

                        if (LpaOps.Contains(MeasurementFail.WirePosition, mf))
                        {
                            sb.Append(Program.RM.GetString("i_PEP"));
                            LpaOps.GetActualValue(Tolerance.WirePosition, m, out actual, out lower, out upper);
                            values.Append(GetActualValues(actual, lower, upper, Tolerance.WirePosition));
                            sb.Append("\n");
                        }

                        if (LpaOps.Contains(MeasurementFail.WireWidth, mf))
                        {
                            sb.Append(Program.RM.GetString("i_WW"));
                            LpaOps.GetActualValue(Tolerance.WireWidth, m, out actual, out lower, out upper);
                            values.Append(GetActualValues(actual, lower, upper, Tolerance.WireWidth));
                            sb.Append("\n");
                        }
                    }

                    // Tag holds the value table text and Message holds the failure names.
                    _image.Tag = values.ToString();
                    _image.Message = sb.ToString();
                }

                // The image is blanked only when the wire is missing and the set's wire number is
                // not 1.
                _image.Blank = mismatch && _set.WireNumber != 1;
                EnabledBits enabled = e.ScanData.Measurements.EnabledBits;
                // Only four of the enabled bits are passed to the syncer.
                _sync.SealPosition = enabled.SealPosition;
                _sync.StripLength = enabled.StripLength;
                _sync.WirePosition = enabled.WirePosition;
                _sync.WireSplay = enabled.WireSplay;
                _image.Decorators -= _learnDecorator;
                _image.Decorators -= _disabledDecorator;

                // The disabled overlay appears only when all seven enabled bits are off, and it
                // takes priority over the learn overlay.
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
                else if (e.ScanData.Measurements.ModeFlag == ModeFlags.Learn)
                {
                    _image.Decorators += _learnDecorator;
                }

                // Inside a PopupForm, the popup's own ReversePlot setting wins; otherwise the
                // first registry set's setting is used.
                var pf = this.TopLevelControl as PopupForm;
                _image.ReversePlot = pf != null ? pf.PopupSettings.ReversePlot : _set.LpaModel.Registry.Sets[0].ReversePlot;
                // The draw comes last, after every image property for this scan is set.
                _image.Draw(e.ScanData);
            }
            catch
            {
                // Ignore this exception.
            }
        }

        public void RedrawImage()
        {
            if (_set != null)
            {
                // Rebuilds scan data from the set's current memory peek rather than waiting for
                // the next parse.
                OnDoneParsing(null, new ParsedEventArgs(LpaOps.GetScanData(_set.MemoryPeek)));
            }
        }

        static string GetActualValues(int actual, int lower, int upper, Tolerance t)
        {
            string l, upp;
            // The formatted limits have their " -" and " +" markers removed, because the header
            // row already marks those columns. The result is one row, "lower\tactual\tupper\n".
            LpaTrendGraphDecorators.GetNumbers(out l, out upp, lower, upper, (int)t, false);
            string act = LpaTrendGraphDecorators.GetNumber(actual, (int)t, false);
            l = l.Replace(" -", "");
            upp = upp.Replace(" +", "");
            return l + "\t" + act + "\t" + upp + "\n";
        }

        internal static void DrawLearnText(object sender, DecoratorEventArgs e)
        {
            // The text is centered inside the top half of the bitmap.
            int h = e.State.Bitmap.Height / 2;
            e.State.Graphics.DrawString(Program.RM.GetString("LPA_Learning").ToUpper(), _f, _b, new RectangleF(0, 0, e.State.Bitmap.Width, h), ImagingOps.MiddleCenter);
        }

        internal static void DrawDisableText(object sender, DecoratorEventArgs e)
        {
            int h = e.State.Bitmap.Height / 2;
            e.State.Graphics.DrawString(Program.RM.GetString("LPA_Disabled").ToUpper(), _f, _b, new RectangleF(0, 0, e.State.Bitmap.Width, h), ImagingOps.MiddleCenter);
        }

        internal static void DrawMissingText(object sender, DecoratorEventArgs e)
        {
            int h = e.State.Bitmap.Height / 2;
            // Unlike the other overlays, the missing text aligns to the top center of the top
            // half.
            e.State.Graphics.DrawString(Program.RM.GetString("LPA_Missing").ToUpper(), _f, _b, new RectangleF(0, 0, e.State.Bitmap.Width, h), ImagingOps.TopCenter);
        }

        void OnTimerTick(object sender, System.EventArgs e)
        {
            var ssi = _image.State as ScanImageState;
            // Tick 1 sets _flip true and shows the original background, tick 2 shows FlashColor,
            // and so on.
            _flip = !_flip;

            if (_flip)
            {
                ssi.Colors.Background = _originalState.Colors.Background;
            }
            else
            {
                ssi.Colors.Background = FlashColor;
            }

            _image.Invalidate();
        }

        void OnExpand(object sender, System.EventArgs e)
        {
            _expanded?.Invoke(this, e);

			Program.Container.WindowState = FormWindowState.Maximized;
            Program.Container.BringToFront();
        }

        void OnLearn(object sender, System.EventArgs e)
        {
            // The learn mode write is executed only when the queued write reports Success.
            if (Program.AnalyzeErrorCode(_set.QueueWrite(ModeFlags.Learn)) == ErrorCode.Success)
            {
                _set.ExecuteQueue(true);
            }
        }

        void OnShowHide(object sender, System.EventArgs e)
        {
            // Same toggle as setting ButtonsVisible.
            _splitcontainer.Panel1Collapsed = !_splitcontainer.Panel1Collapsed;
        }

        void OnTrackChanged(object sender, System.EventArgs e)
        {
            var f = this.TopLevelControl as Form;
            // A trackbar value of 75 gives an opacity of 0.75 with transparency on; 100 gives 1.0
            // with transparency off.
            f.AllowTransparency = _trackbar.Value < 100;
            f.Opacity = _trackbar.Value / 100d;
        }

        public void SetOpacity(double value)
        {
            // The cast truncates, so 0.999 becomes 99.
            _trackbar.Value = (int)(value * 100);
        }

        void OnDisableLPA(object sender, System.EventArgs e)
        {
            Program.ToggleDisableLPA(_set.LpaModel);
            // Redraws at once so the disabled overlay follows the toggled state.
            OnDoneParsing(null, new ParsedEventArgs(LpaOps.GetScanData(_set.MemoryPeek)));
        }

        void _btnReverse_Click(object sender, System.EventArgs e)
        {
            var pf = this.TopLevelControl as PopupForm;
            // Reversing needs a PopupForm to hold the setting; in any other host the click does
            // nothing.
            if (pf != null)
            {
                pf.PopupSettings.ReversePlot = !pf.PopupSettings.ReversePlot;
                _image.ReversePlot = pf.PopupSettings.ReversePlot;
                this.RedrawImage();
            }
        }

        public void ShowLockButton(bool fShow)
        {
        }
    }
}
