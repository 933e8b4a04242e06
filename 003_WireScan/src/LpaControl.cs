/*
 * Displays one wire set: a scan image, five trend graphs, a panel of counter controls, a comment
 * row and a memory scroll bar. Initialize connects the control to the model and set, builds the
 * counter controls and lays them out, and GetControls hands the designer's graphs to the caller
 * and keeps them for tooltips; both must run before parse results arrive. Each parsed reading
 * updates per-graph minimum, maximum and rolling-average tooltips, which ClearCounters resets. The
 * Hold box, or a read-only log opened with LogOpen, enables the scroll bar; each scroll position
 * replays one memory or log entry, and OnSetComment attaches the comment text to that entry.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Globalization;

using Talrenix.Communications;
using Talrenix.Utilities;
using Talrenix.Imaging;
using Talrenix.Lpa.Controls;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Imaging;
using Talrenix.Lpa.Protocol;

using Talrenix.PcControls;

namespace WireScan {

    public partial class LpaControl : UserControl, ITranslatable {

        // -------------------------------------------------------------------

        private static EventHandler _doubleClickZoomHandler = new EventHandler(OnDoubleClickControlZoom);
        /// <summary>
        /// While Zoomer.Zoom runs, the shared handler is detached from the control and then
        /// attached again, so a DoubleClick raised during that call does not reach it.
        /// </summary>
        private static void OnDoubleClickControlZoom(object sender, EventArgs e) {
            Control c = sender as Control;
            c.DoubleClick -= _doubleClickZoomHandler;
            Zoomer.Zoom(c);
            c.DoubleClick += _doubleClickZoomHandler;
        }

        // -------------------------------------------------------------------

        ToolTip _toolTip = new ToolTip();
        /// <summary>
        /// Row i belongs to trend graph i. Column 0 is the lowest reading and column 1 the highest.
        /// ClearCounters starts them at Int32.MaxValue and Int32.MinValue; until it runs, both
        /// start at zero.
        /// </summary>
        int[,] _limits = new int[5, 3]; // array of 5 sets of limits (min, max, avg)
        /// <summary>
        /// One list per trend graph, holding at most the last 1000 accepted readings for the
        /// rolling average.
        /// </summary>
        List<int>[] _avgcalc = new List<int>[5];
        /// <summary>
        /// Reused for every tooltip string in OnDoneParsing; it is emptied before each use.
        /// </summary>
        StringBuilder _sbAverage = new StringBuilder();

        /// <summary>
        /// Raised first in every OnScrollValueChanged call. The EventArgs is passed on unchanged,
        /// so it is null when LogOpen triggers the call.
        /// </summary>
        public event EventHandler ScrollChanged;

        internal Control ImageControl {
            get {
                return _panelImage;
            }
        }

        internal Control CounterParent {
            get {
                return _panelCounters;
            }
        }

        /// <summary>
        /// Setting this assigns the scroll bar's Value. That raises ValueChanged and so
        /// OnScrollValueChanged whenever the value differs, and HScrollBar throws for values
        /// outside Minimum..Maximum.
        /// </summary>
        internal int ScrollValue {
            get {
                return _hScrollMemory.Value;
            }
            set {
                _hScrollMemory.Value = value;
            }
        }

        public LpaSet GetLPASet() {
            return _set;
        }

        /// <summary>
        /// Needs Initialize to have run first, because _set and _counterControls are only assigned
        /// there.
        /// </summary>
        public void Translate(ResourceManager resources, CultureInfo culture) {
            _lblComment.Text = resources.GetString("image_Comment") + ": " ;
            _btnSet.Text = resources.GetString("image_CommentSet");
            _chkHold.Text = resources.GetString("image_Hold");
            _set.Translate(resources, culture);

            foreach (BaseAbstractCounterControl cd in _counterControls) cd.Translate(resources, culture);
        }

        public LpaControl() {
            InitializeComponent();
            this.Disposed += new EventHandler(OnDisposed);

            _doubleClickZoomHandler = new EventHandler(OnDoubleClickControlZoom);

            // When more than one counter control exists, the control in slot 0 is cast and, if it
            // is a BaseActualCountersControl, its children are invalidated.
            _panelCounters.Scroll += new ScrollEventHandler(delegate(object sender, ScrollEventArgs e) {
                if (_counterControls.Length > 1) {
                    BaseActualCountersControl bac = _counterControls[0] as BaseActualCountersControl;
                    if (bac != null) bac.InvalidateChildren();
                }
            });
            
            // The lists are created once here; ClearCounters empties them instead of replacing
            // them.
            for (int i = 0; i < _avgcalc.Length; i++) _avgcalc[i] = new List<int>();
        }

        // -------------------------------------------------------------------
        // Double-clicking a datagraph should zoom it (full-screen view)

        internal void SetDoubleClickZoom(bool enabled) {
            // Handlers are always removed before any are added, so repeated calls with true leave
            // one subscription per control. Removing a delegate that is not attached does nothing.
            // This covers every set in the model, not just this control's set.
            foreach (LpaSet set in _model.Sets) {
                set.ScanImage.DoubleClick -= _doubleClickZoomHandler;
                foreach (TrendGraph tg in set.Trends) tg.DoubleClick -= _doubleClickZoomHandler;
            }
            if (enabled) {
                foreach (LpaSet set in _model.Sets) {
                    set.ScanImage.DoubleClick += _doubleClickZoomHandler;
                    foreach (TrendGraph tg in set.Trends) tg.DoubleClick += _doubleClickZoomHandler;
                }
            }
        }


        // -------------------------------------------------------------------

        private void OnDisposed(object sender, EventArgs e) {
            // A new EventHandler for the same instance method compares equal to the subscribed
            // one, so these lines remove the handlers that Initialize added.
            if (_model != null) {
                SetDoubleClickZoom(false);

                _model.State.LogStateChanged -= new EventHandler(OnLogStateChanged);
                foreach (LpaSet set in _model.Sets) set.DoneParsing -= new EventHandler<ParsedEventArgs>(OnDoneParsing);
            }
        }

        /// <summary>
        /// Returns the image and counter panels to the split-container halves that
        /// InitializeComponent gives them; ImageControl and CounterParent expose the panels so they
        /// can be given other parents in between.
        /// </summary>
        public void RestoreParents() {
            _panelImage.Parent = _splitContainer.Panel1;
            _panelCounters.Parent = _splitContainer.Panel2;
        }

        /// <summary>
        /// The graphs are returned in table-row order. The array is also kept in _trends, which
        /// OnDoneParsing indexes, so this must be called before parse results arrive.
        /// </summary>
        public void GetControls(out ScanImage scanImage, out TrendGraph[] trends) {
            scanImage = _scanImage;
            trends = new TrendGraph[] { _trendGraph1, _trendGraph2, _trendGraph3, _trendGraph4, _trendGraph5 };
            foreach (TrendGraph trend in trends) trend.Margin = new Padding(2);
            _trends = trends; // for ToolTip
        }

        // -------------------------------------------------------------------

        public void Initialize(LpaModel model, LpaSet set) {
            // Each subscription is removed before it is added, so calling Initialize again does
            // not deliver events twice.
            _model = model;
            _model.State.LogStateChanged -= new EventHandler(OnLogStateChanged);
            _model.State.LogStateChanged += new EventHandler(OnLogStateChanged);

            _set = set;
            _set.DoneParsing -= new EventHandler<ParsedEventArgs>(OnDoneParsing);
            _set.DoneParsing += new EventHandler<ParsedEventArgs>(OnDoneParsing);

            // The slot order (actual values, fail counters, production counters) is the order
            // SetToleranceDisplay relies on when it maps display flags to controls.
            _counterControls = new BaseAbstractCounterControl[3];
            _counterControls[0] = new BaseActualCountersControl(_set, true);
            _counterControls[1] = new BaseFailCountersControl(_set, true);
            _counterControls[2] = new BaseProductionCountersControl(_set, true);

            _set.AnalysisChanged += new EventHandler(_set_AnalysisChanged);

            // Must follow creation of _counterControls because it places and fills them.
            // RefreshLogState and Translate below likewise need _model, _set and the counters to
            // be set.
            this.SetToleranceDisplay(Program.Settings.ToleranceDisplayStyle);
            
            _set.ScanImage.Stretch = true;
            _set.ScanImage.UseStartData = Program.Settings.UseStartData;

            foreach (TrendGraph trend in _set.Trends) {
                TrendGraphState state = trend.State as TrendGraphState;
                state.Parameters.TitleSpace = 4.5f;
                state.Parameters.BarRatio = .5f;
            }

            _set.LoadColors();
            
            this.SetDoubleClickZoom(true);

            this.RefreshLogState();

            this.Translate(Program.RM, ResourceManager.CultureInfo);

        }

        void _set_AnalysisChanged(object sender, EventArgs e) {
            this.Translate(Program.RM, ResourceManager.CultureInfo);
        }


        // -------------------------------------------------------------------
        
        // set the tolerance display style (normal, production)
        internal void SetToleranceDisplay(ToleranceDisplayStyle tds) {
            // All three controls are removed and switched off with TurnEvents(false); only the
            // ones selected by the flags are switched back on and added.
            _panelCounters.Controls.Clear();
            foreach (BaseAbstractCounterControl cd in _counterControls) cd.TurnEvents(false);

            List<BaseAbstractCounterControl> counters = new List<BaseAbstractCounterControl>();
            if (CommOps.Contains(ToleranceDisplayStyle.ActualValues, tds)) counters.Add(_counterControls[0]);
            if (CommOps.Contains(ToleranceDisplayStyle.FailCounters, tds)) counters.Add(_counterControls[1]);
            if (CommOps.Contains(ToleranceDisplayStyle.ProductionCounters, tds)) counters.Add(_counterControls[2]);
            
            // Selected panels are stacked top-down in the order ActualValues, FailCounters,
            // ProductionCounters; for example heights 80 and 60 put the second at y=80.
            int fromBottom = 0;
            for (int i = 0; i < counters.Count; i++) {
                counters[i].Width = _panelCounters.Width;
                counters[i].Location = new Point(0, fromBottom);
                // Each control is given the panel's current width and anchored left and right, so
                // it follows later width changes; its height stays as it is.
                counters[i].Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

                counters[i].TurnEvents(true);
                fromBottom += counters[i].Height;
            }
            _panelCounters.Controls.AddRange(counters.ToArray());

            // Counters are filled at once only when the set already holds measurements; otherwise
            // they wait for the next fill.
            if (_set.MemoryPeek.Measurements != null) {
                FillCounterData(_set.MemoryPeek.Measurements.Settings, LpaOps.GetCounters(_set));
            }
        }

        // -------------------------------------------------------------------

        private void FillCounterData(MeasurementsSettings ms, ILpaCounters c) {
            // Only controls currently on the panel are filled. The width output is overwritten by
            // each call and not used afterwards.
            string sdMaxWidth = null;
            foreach (BaseAbstractCounterControl cd in _panelCounters.Controls) {
                cd.ShowFailMessage = Program.ShowFailMessage;
                cd.FillData(ms, c, out sdMaxWidth);
            }
        }

        /// <summary>
        /// Tooltips are removed first, so after an excluded reading the graphs show no tooltip
        /// until the next accepted one.
        /// </summary>
        private void OnDoneParsing(object sender, ParsedEventArgs e) {
            MeasurementsSettings ms = e.ScanData.Measurements;
            OtherFail other = ms.OtherFail;
            MeasurementFail fail = ms.MeasurementFail;

            _toolTip.RemoveAll();

            // Readings taken in setup mode, of a missing wire, or over length are kept out of the
            // min/max/average statistics and tooltips.
            if (!LpaOps.Contains(OtherFail.SetupMode, other) && 
                !LpaOps.Contains(OtherFail.Missing, other) && 
                !LpaOps.Contains(OtherFail.OverLength, other)) {
            
                // Worked example for one graph with target 100 and readings 95, 103, 104: the
                // minimum offset is 5, the maximum offset is 4, and the average 101 gives an
                // offset of +1, each formatted by GetNumber.
                for (int i = 0; i < _trends.Length; i++) {
                    if (ms[i] < _limits[i, 0]) _limits[i, 0] = ms[i];
                    if (ms[i] > _limits[i, 1]) _limits[i, 1] = ms[i];
                    _avgcalc[i].Add(ms[i]);
                    // Only the newest 1000 readings stay; once the count reaches 1001, the oldest
                    // is dropped.
                    if (_avgcalc[i].Count > 1000) _avgcalc[i].RemoveAt(0);

                    int average = Average(_avgcalc[i]);
                    string avg;
                    string min, max;
                    int m = ms[i, MeasurementsSettings.Type.Target];
                    // Tooltip values are offsets from the target: distance down to the minimum, up
                    // to the maximum, and the signed distance to the average.
                    min = "-" + LpaTrendGraphDecorators.GetNumber(m - _limits[i, 0], i);
                    max = "+" + LpaTrendGraphDecorators.GetNumber(_limits[i, 1] - m, i);

                    // An average equal to the target takes the else branch and is shown with a
                    // minus sign and a zero offset.
                    if (average > m) avg = "+" + LpaTrendGraphDecorators.GetNumber(average - m, i);
                    else avg = "-" + LpaTrendGraphDecorators.GetNumber(m - average, i);

                    _sbAverage.Remove(0, _sbAverage.Length);
                    _sbAverage.Append("Minimum: ");
                    _sbAverage.Append(min);
                    _sbAverage.Append("\nMaximum: ");
                    _sbAverage.Append(max);
                    _sbAverage.Append("\nAverage: ");
                    _sbAverage.Append(avg);
                    _toolTip.SetToolTip(_trends[i], _sbAverage.ToString());
                }
            }
        }

        /// <summary>
        /// Rounds by adding .5 and truncating, so [1, 2] gives 1.5 + .5 = 2. It is only called
        /// right after an Add, so the list is never empty.
        /// </summary>
        private static int Average(List<int> list) {
            int total = 0;
            for (int i = 0; i < list.Count; i++) total += list[i];
            return (int)((float)total / (float)list.Count + .5f);
        }

        // -------------------------------------------------------------------

        private void OnLogStateChanged(object sender, EventArgs e) {
            this.RefreshLogState();
        }

        // -------------------------------------------------------------------
        // Add a new comment to the current log, or override the comment
        // for the currently selected log entry

        private void OnSetComment(object sender, EventArgs e) {

            // With Hold on, the scroll value is a 1-based index into both _memory and _logmemory,
            // taken from GetMemoryCollection in OnHoldChanged. Without Hold, the set's previous
            // log entry is commented, if it has one.
            if (_model.State.Logging) {
                string msg = _txtComment.Text;

                if (_chkHold.Checked) {
                    _memory[_hScrollMemory.Value - 1].Comment = msg;
                    LpaDbRow row = _logmemory[_hScrollMemory.Value - 1];
                    row.Comment = msg;
                    _model.LogWriteComment(row);
                } else {
                    LpaDbRow row = null; row = _set.PreviousLogEntry;
                    if (row != null) {
                        row.Comment = msg;
                        _model.LogWriteComment(row);
                    }
                }
            }

            // The entry is updated in memory, and the change is queued with an index counted from
            // the newest entry; for example, 50 entries at value 50 give 0. Dispose runs
            // ExecuteCommentUpdate for a read-only model.
            if (_model.ReadOnly) {
                int index = _hScrollMemory.Value - 1;
                string msg = _txtComment.Text;
                _set.LoggedEntries[index].Comment = msg;
                _reader.QueueUpdateComment(msg, _set.WireNumber, _set.LoggedEntries.Count - _hScrollMemory.Value);
            }

            _txtComment.ResetText();
        }

        // -------------------------------------------------------------------

        private void OnHoldChanged(object sender, EventArgs e) {
            // Holding freezes the set's image drawing and takes a snapshot of memory to scroll
            // through. LargeChange is a tenth of the count with a minimum of 1, so 7 entries give
            // 1.
            _hScrollMemory.Enabled = _chkHold.Checked;
            _set.State.IgnoreDrawImage = _chkHold.Checked;

            if (_hScrollMemory.Enabled) {
                _set.GetMemoryCollection(ref _memory, ref _logmemory);

                _hScrollMemory.Minimum = 1;
                _hScrollMemory.Maximum = _memory.Count;
                _hScrollMemory.LargeChange = _memory.Count / 10;
                if (_hScrollMemory.LargeChange == 0) _hScrollMemory.LargeChange = 1;
            }
            // Jumps to the newest entry, raising ValueChanged if the value changes. When Hold is
            // turned off, Maximum keeps the value from the last hold.
            _hScrollMemory.Value = _hScrollMemory.Maximum;
            if (!_chkHold.Checked) _txtComment.ResetText();
        }


        // -------------------------------------------------------------------

        public void RefreshLogState() {

            _hScrollMemory.Enabled = _model.ReadOnly;
            _lblLogCount.Visible = _model.ReadOnly;
            _chkHold.Visible = !_model.ReadOnly;

            // Overrides the assignment above, so the bar is enabled while Hold is checked or the
            // model is read-only. In read-only mode the log count replaces the Hold box.
            _hScrollMemory.Enabled = _chkHold.Checked || _model.ReadOnly;

            bool shownow = _model.State.Logging || _model.ReadOnly;
            // Mono can anchor this panel's rows to a size the panel had while being laid out, so
            // the scroll bar and the comment row above it are put back where the designer has them.
            _hScrollMemory.Width = _panelImage.ClientSize.Width - _hScrollMemory.Left;
            _lblComment.Top = _hScrollMemory.Top - 23;
            _txtComment.Top = _btnSet.Top = _hScrollMemory.Top - 26;
            _btnSet.Left = _panelImage.ClientSize.Width - _btnSet.Width;
            // With the designer sizes (panel 402, button 53), the button goes to x 349 and the
            // text box gets width 349 - 6 - 78 = 265.
            _txtComment.Width = _btnSet.Left - 6 - _txtComment.Left;
            _lblComment.Visible = shownow;
            _txtComment.Visible = shownow;
            _btnSet.Visible = shownow;

            // The image ends 5 pixels above the topmost visible row. For example, with parent
            // height 350 and the text box at 302, h is 48 and the height is 297.
            int h = _set.ScanImage.Parent.Height - (shownow ? _txtComment.Location.Y : _hScrollMemory.Location.Y);
            _set.ScanImage.Height = _set.ScanImage.Parent.Height - h - 5;
            _set.ScanImage.Invalidate();

            // Unchecking Hold raises OnHoldChanged if it was checked, which disables hold mode
            // again.
            _chkHold.Checked = false;
            _txtComment.ResetText();
        }

        /// <summary>
        /// HScrollBar lets the user reach only Maximum - LargeChange + 1, so LargeChange is added
        /// to Maximum. For 25 entries with LargeChange 2, the top value is 26, which
        /// OnScrollValueChanged clamps to 25. The direct call then shows the current entry.
        /// </summary>
        public void LogOpen(ILpaLogReader reader) {
            _reader = reader;

            _hScrollMemory.LargeChange = _set.LoggedEntries.Count / 10;
            if (_hScrollMemory.LargeChange == 0) _hScrollMemory.LargeChange = 1;
            _hScrollMemory.Minimum = 1;
            _hScrollMemory.Maximum = _set.LoggedEntries.Count;
            _hScrollMemory.Maximum += _hScrollMemory.LargeChange;
            this.OnScrollValueChanged(null, null);
        }

        private LpaModel _model = null;
        private BaseAbstractCounterControl[] _counterControls;
        private LpaSet _set = null;
        private List<LpaSetMemory> _memory = null;
        private List<LpaDbRow> _logmemory = null;
        private ILpaLogReader _reader = null;

        private TrendGraph[] _trends = null;

        /// <summary>
        /// A value of 0 does nothing. Otherwise the value is a 1-based entry number, so entry index
        /// = Value - 1.
        /// </summary>
        private void OnScrollValueChanged(object o, EventArgs e) {
            if (ScrollChanged != null) ScrollChanged(this, e);
            
            if (_hScrollMemory.Value != 0) {
                // first handle log reader on its own
                // we do not generate MeasurementData objects for logs

                if (_model.ReadOnly) {
                    
                    // Assigning Value here raises ValueChanged, which re-enters this method with
                    // the clamped value before this call continues.
                    if (_hScrollMemory.Value > _set.LoggedEntries.Count)
                        _hScrollMemory.Value = _set.LoggedEntries.Count;
                    _set.RefreshToLog(_hScrollMemory.Value);
                    // Both numbers are padded to four digits; for example, entry 7 of 120 shows
                    // "0007/0120".
                    string cur = _hScrollMemory.Value.ToString().PadLeft(4, '0');
                    string total = _set.LoggedEntries.Count.ToString().PadLeft(4, '0');
                    _lblLogCount.Text = cur + "/" + total;

                    ConvertedPackage log = _set.LoggedEntries[_hScrollMemory.Value - 1];
                    FillCounterData(log.Measurements.Settings, _set.LoggedCounters[_hScrollMemory.Value - 1]);
                    _txtComment.Text = log.Comment;

                } else {
                    // regular
                    _set.RefreshToMemory(_hScrollMemory.Value, _memory);
                    _txtComment.Text = _memory[_hScrollMemory.Value - 1].Comment;
                }

                // regardless, this happens for both modes (regular/logging)  
                if (Program.MemoryReader != null && Program.MemoryReader.AutoUpdate && _memory != null) {
                    LpaSetMemory[] selections = new LpaSetMemory[_model.Sets.Count];
                    // The same selected memory entry is passed once for each set in the model.
                    for (int i = 0; i < selections.Length; i++) selections[i] = _memory[_hScrollMemory.Value - 1];
                    Program.MemoryReader.ReflectProtocol(_model.MemoryPeek, selections);
                }
            }
        }

        // -------------------------------------------------------------------
        // GUI Control

        /// <summary> Returns false if the current user may not clear counters and trends</summary>
        public bool ClearCounters() {
            // The min/max/average statistics and tooltips are reset for every user; counter
            // controls and set counts are cleared only when the current user has the
            // ClearCountersAndTrends right.
            _toolTip.RemoveAll();
            for (int i = 0; i < 5; i++) {
                _limits[i, 0] = Int32.MaxValue;
                _limits[i, 1] = Int32.MinValue;
                _limits[i, 2] = 0;
                _avgcalc[i].Clear();
            }

            // clear counter data
            // clear trending performed in trend graph state
            if (_model.State.CurrentUser.ClearCountersAndTrends) { 
                foreach (BaseAbstractCounterControl cd in _panelCounters.Controls) cd.ClearCountsGui();
                _set.ClearCounts();
            } else return false;

            return true;
        }
    }
}
