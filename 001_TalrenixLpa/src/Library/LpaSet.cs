using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using Talrenix.Communications;
using Talrenix.Imaging;
using Talrenix.Lpa.Imaging;
using Talrenix.Lpa.Protocol;
using Talrenix.Utilities;

namespace Talrenix.Lpa.Library
{
    /// <summary>
    /// One inspection channel (wire) of an LpaModel: its device memory and history, its scan
    /// image and trends, its counters and its queue of measurement settings to write. Writes go
    /// through the model's connection with the same instructions LpaModel uses.
    /// </summary>
    public class LpaSet : IDisposable, ITranslatable
    {
        #region Fields

        /// <summary>
        /// Each trend shows one tolerance, in Tolerance order: trend i is (Tolerance)i.
        /// </summary>
        private static readonly EventHandler<DecoratorEventArgs>[] _trendLegends =
        {
            LpaTrendGraphDecorators.DrawYLegendSealPosition,
            LpaTrendGraphDecorators.DrawYLegendSealWidth,
            LpaTrendGraphDecorators.DrawYLegendWirePosition,
            LpaTrendGraphDecorators.DrawYLegendStripLength,
            LpaTrendGraphDecorators.DrawYLegendWireSplay
        };
        private static readonly string[] _trendTitles = { "i_SP", "i_SW", "i_WP", "i_SL", "i_WS" };

        internal LpaModel _model;
        internal List<LpaSetMemory> _memory = new List<LpaSetMemory>();
        internal MeasurementsSettings _nextQueue;

        private readonly int _wireNumber;
        private readonly LpaSetMemory _memPeek = new LpaSetMemory();
        private readonly LpaSetState _state = new LpaSetState();
        private readonly LpaCounters _counters = new LpaCounters();
        private readonly OtherBits _otherBitsMemory = new OtherBits(new StringBuilder("00"), 0, 2);
        private readonly Dictionary<LpaSetMemory, LpaDbRow> _logRows = new Dictionary<LpaSetMemory, LpaDbRow>();
        private readonly LpaModel.CallbackWorkerHandler _callbackMeasurements;
        private ScanImage _scanImage;
        private IList<TrendGraph> _trends = new List<TrendGraph>();
        private ImageSyncer _syncer;
        private AnalysisMode _analysisMode;
        private List<ConvertedPackage> _loggedEntries = new List<ConvertedPackage>();
        private LpaCounters[] _loggedCounters;
        private EventHandler<DecoratorEventArgs> _commDecorator;
        private static FormFailMsgbox _failBox;

        /// <summary>
        /// A failed part shows its fail message in the fault box.
        /// </summary>
        public static bool ShowFailMessage;

        /// <summary>
        /// The next write's MeasurementsWritten is not raised: a quiet write.
        /// </summary>
        public bool TempIgnore;

        /// <summary>
        /// The user chose the view indicators, so writes no longer reset them to the enabled
        /// tolerances.
        /// </summary>
        public bool IgnoreSync;

        #endregion

        #region Constructor

        /// <summary>
        /// Wire numbers are 1-based.
        /// </summary>
        public LpaSet(int wireNumber)
        {
            _wireNumber = wireNumber;
            _callbackMeasurements = new LpaModel.CallbackWorkerHandler(CallbackMeasurementsWritten);
        }

        #endregion

        #region Events

        public event EventHandler AnalysisChanged;
        public event EventHandler<ParsedEventArgs> DoneParsing;
        public event EventHandler<LogValueChangedEventArgs> LogValueChanged;
        public event EventHandler MeasurementsWritten;
        public event EventHandler Learned;
        public event EventHandler Learning;

        public Delegate[] MeasurementsWrittenInvocationList
        {
            get { return MeasurementsWritten == null ? null : MeasurementsWritten.GetInvocationList(); }
            set
            {
                MeasurementsWritten = null;
                foreach (Delegate d in value)
                    MeasurementsWritten += (EventHandler)d;
            }
        }

        public void ClearMeasurementsWrittenEvents()
        {
            MeasurementsWritten = null;
        }

        /// <summary>
        /// A counter panel that is not shown has no window handle, so it can't marshal its update;
        /// it is skipped and the others are still told.
        /// </summary>
        private void RaiseAnalysisChanged()
        {
            if (AnalysisChanged == null)
                return;
            foreach (EventHandler handler in AnalysisChanged.GetInvocationList())
            {
                try
                {
                    handler(this, EventArgs.Empty);
                }
                catch (InvalidOperationException)
                {
                }
            }
        }

        private void Raise(EventHandler handler)
        {
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        #endregion

        #region Properties

        public int WireNumber
        {
            get { return _wireNumber; }
        }

        public LpaModel LpaModel
        {
            get { return _model; }
        }

        public bool Connected
        {
            get { return _model != null && _model.Connected; }
        }

        public LpaSetState State
        {
            get { return _state; }
        }

        public LpaSetMemory MemoryPeek
        {
            get { return _memPeek; }
        }

        /// <summary>
        /// Raises AnalysisChanged when the mode changes.
        /// </summary>
        public AnalysisMode AnalysisMode
        {
            get { return _analysisMode; }
            set
            {
                if (_analysisMode == value)
                    return;
                _analysisMode = value;
                RaiseAnalysisChanged();
            }
        }

        /// <summary>
        /// The parts counted since the last ClearCounts.
        /// </summary>
        public ILpaCounters Counters
        {
            get { return _counters; }
        }

        /// <summary>
        /// Auto-learn choices remembered here while they are not written.
        /// </summary>
        public OtherBits OtherBitsMemory
        {
            get { return _otherBitsMemory; }
        }

        public ScanImage ScanImage
        {
            get { return _scanImage; }
        }

        public IList<TrendGraph> Trends
        {
            get { return _trends; }
        }

        public ImageSyncer Syncer
        {
            get { return _syncer; }
        }

        public string ProfileName { get; set; }

        /// <summary>
        /// The log row written for the latest part while logging.
        /// </summary>
        public LpaDbRow PreviousLogEntry { get; private set; }

        /// <summary>
        /// The entries of the opened log for this wire.
        /// </summary>
        public List<ConvertedPackage> LoggedEntries
        {
            get { return _loggedEntries; }
        }

        /// <summary>
        /// Running counters of the opened log, one per entry.
        /// </summary>
        public LpaCounters[] LoggedCounters
        {
            get { return _loggedCounters; }
        }

        #endregion

        #region Read

        public ErrorCode ReadMeasurements()
        {
            if (!Connected)
                return ErrorCode.NoConnection;

            Instruction i = InstructionGenerator.CreateReadMeasurements((WireNumber)_wireNumber);
            if (_model.Connection.Process(i) == ProcessError.None)
            {
                MeasurementsResponse mr = i.Tag as MeasurementsResponse;
                _memPeek.Measurements = mr;
                AnalysisMode = mr.Settings.AnalysisMode;
                return ErrorCode.None;
            }
            return ErrorCode.ProcessError;
        }

        /// <summary>
        /// Reads the measurement settings when none are cached.
        /// </summary>
        public bool VerifyResponses()
        {
            if (_memPeek.Measurements == null)
                ReadMeasurements();
            return _memPeek.Measurements != null;
        }

        #endregion

        #region Queueing

        public ErrorCode QueueWrite(bool sealStripVariation, int sealVariationLimit, int stripVariationLimit, int variationFilter)
        {
            ErrorCode ec = CheckState(_state.CurrentUser.Tolerances) | CheckMeasurements();
            if (ec == ErrorCode.None)
            {
                _nextQueue.OtherBits.SealStripVariation = sealStripVariation;
                _nextQueue.SealVariationLimit = sealVariationLimit;
                _nextQueue.StripVariationLimit = stripVariationLimit;
                _nextQueue.VariationFilter = variationFilter;
            }
            return ec;
        }

        public ErrorCode QueueWrite(int sealWidthThreshold)
        {
            ErrorCode ec = CheckState(_state.CurrentUser.Tolerances) | CheckMeasurements();
            if (ec == ErrorCode.None)
                _nextQueue.SealWidthThreshold = sealWidthThreshold;
            return ec;
        }

        public ErrorCode QueueWrite(int multiLearnCount, int learnCountBeforeFail)
        {
            ErrorCode ec = CheckState(_state.CurrentUser.LearnSettings) | CheckMeasurements();
            if (ec == ErrorCode.None)
            {
                _nextQueue.MultiLearnCount = multiLearnCount;
                _nextQueue.LearnCountBeforeFail = learnCountBeforeFail;
            }
            return ec;
        }

        public ErrorCode QueueWrite(AnalysisMode mode)
        {
            ErrorCode ec = CheckState(_state.CurrentUser.Tolerances) | CheckMeasurements();
            if (ec == ErrorCode.None)
                _nextQueue.AnalysisMode = mode;
            return ec;
        }

        public ErrorCode QueueWrite(ModeFlags flag)
        {
            ErrorCode ec = CheckState(_state.CurrentUser.Learn) | CheckMeasurements();
            if (ec == ErrorCode.None)
                _nextQueue.ModeFlag = flag;
            return ec;
        }

        /// <summary>
        /// Takes the limits and the enabled and other bits; the rest of the queued settings stay.
        /// </summary>
        public ErrorCode QueueWrite(ITolerances tolerances)
        {
            ErrorCode ec = CheckState(_state.CurrentUser.Tolerances) | CheckMeasurements();
            if (ec == ErrorCode.None)
            {
                _nextQueue.SealPositionLower = tolerances.SealPositionLower;
                _nextQueue.SealPositionUpper = tolerances.SealPositionUpper;
                _nextQueue.WirePositionLower = tolerances.WirePositionLower;
                _nextQueue.WirePositionUpper = tolerances.WirePositionUpper;
                _nextQueue.StripLengthLower = tolerances.StripLengthLower;
                _nextQueue.StripLengthUpper = tolerances.StripLengthUpper;
                _nextQueue.CondDiamLower = tolerances.CondDiamLower;
                _nextQueue.CondDiamUpper = tolerances.CondDiamUpper;
                _nextQueue.WireSplayLower = tolerances.WireSplayLower;
                _nextQueue.WireSplayUpper = tolerances.WireSplayUpper;
                _nextQueue.SealWidthLower = tolerances.SealWidthLower;
                _nextQueue.SealWidthUpper = tolerances.SealWidthUpper;
                _nextQueue.EnabledBits = tolerances.EnabledBits;
                _nextQueue.OtherBits = tolerances.OtherBits;
            }
            return ec;
        }

        /// <summary>
        /// Sends the queued settings once and drops them, as LpaModel.WriteGlobalSettings does.
        /// </summary>
        public ErrorCode ExecuteQueue(bool spawnThread)
        {
            if (_nextQueue == null)
                return ErrorCode.NoQueue;
            MeasurementsSettings ms = _nextQueue;
            _nextQueue = null;
            return OverrideWriteMeasurements(ms, spawnThread);
        }

        public ErrorCode OverrideWriteMeasurements(MeasurementsSettings ms, bool spawnThread)
        {
            if (_model == null || _model.Connection == null)
                return ErrorCode.NoConnection;
            ms.WireNumber = _wireNumber;
            if (ms.ModeFlag == ModeFlags.Learning)
                Raise(Learning);
            return _model.OverrideWrite(_callbackMeasurements, spawnThread, InstructionGenerator.CreateWriteMeasurements(ms));
        }

        /// <summary>
        /// The echo replaces the cached settings. A learn echo carries the learned targets.
        /// </summary>
        private void CallbackMeasurementsWritten(ErrorCode ec, params Instruction[] ins)
        {
            MeasurementsResponse mr = ins[0].Tag as MeasurementsResponse;
            if (mr != null)
            {
                _memPeek.Measurements = mr;
                AnalysisMode = mr.Settings.AnalysisMode;
                if (_syncer != null && !IgnoreSync)
                    SetTolerancesEnabled(GetEnabledTolerances());
                if (mr.Settings.ModeFlag == ModeFlags.Learning)
                    Raise(Learned);
            }

            if (TempIgnore)
                TempIgnore = false;
            else
                Raise(MeasurementsWritten);
        }

        /// <summary>
        /// Reads the settings from the device if none are cached, then copies them into the queue
        /// when nothing is queued. The copy carries no mode flag, so a learn is never repeated.
        /// </summary>
        private ErrorCode CheckMeasurements()
        {
            if (!VerifyResponses())
                return ErrorCode.ProcessError;

            if (_nextQueue == null)
            {
                _nextQueue = _memPeek.Measurements.Settings.Duplicate();
                _nextQueue.ModeFlag = ModeFlags.None;
            }
            return ErrorCode.None;
        }

        private ErrorCode CheckState(bool authorized)
        {
            if (_model == null)
                return ErrorCode.NoConnection;
            if (_model._ignoreCheckState)
                return ErrorCode.None;
            if (!authorized)
                return ErrorCode.Unauthorized;
            if (!Connected)
                return ErrorCode.NoConnection;
            return ErrorCode.None;
        }

        #endregion

        #region Parts

        /// <summary>
        /// Stores a part (or a learn result) as the latest memory, counts it, and while logging
        /// writes its frames to the log.
        /// </summary>
        internal void HandleNext(Block b)
        {
            var mem = new LpaSetMemory(b);
            _memPeek.WidthData = b.WidthData;
            _memPeek.StartData = b.StartData;
            _memPeek.Measurements = b.Measurements;
            _memPeek.FullProfile = null;
            _memPeek.Comment = null;

            MeasurementsSettings ms = b.Measurements.Settings;
            if (ms.ModeFlag != ModeFlags.Learning)
                LpaOps.Increment(_counters, ms);

            lock (_memory)
            {
                _memory.Add(mem);
                while (_memory.Count > LpaModel.MemoryCount)
                {
                    _logRows.Remove(_memory[0]);
                    _memory.RemoveAt(0);
                }
            }

            if (_model != null && _model.State.Logging && _model._logger != null && !b.WidthData.IsBlank)
            {
                string data = b.WidthData.ToString() + (b.StartData == null ? "" : b.StartData.ToString()) + b.Measurements.ToString();
                LpaDbRow row = _model._logger.AddNewRow("", _wireNumber, data);
                PreviousLogEntry = row;
                lock (_memory)
                    _logRows[mem] = row;
            }
        }

        /// <summary>
        /// Shows the latest memory and raises DoneParsing on the UI thread; a learn result also
        /// raises Learned.
        /// </summary>
        internal void TriggerObjectParsed(object obj)
        {
            ScanData sd = LpaOps.GetScanData(_memPeek);
            if (sd.Measurements != null)
                AnalysisMode = sd.Measurements.AnalysisMode;

            bool learned = sd.Measurements != null && sd.Measurements.ModeFlag == ModeFlags.Learning;
            if (!_state.IgnoreDrawImage)
                Show(sd, !learned);

            var e = new ParsedEventArgs(sd);
            Form invoker = LpaOps.Invoker;
            if (invoker != null && invoker.IsHandleCreated)
                invoker.BeginInvoke(new MethodInvoker(delegate { RaiseDoneParsing(e); }));
            else
                RaiseDoneParsing(e);

            if (learned)
                Raise(Learned);
        }

        private void RaiseDoneParsing(ParsedEventArgs e)
        {
            if (DoneParsing != null)
                DoneParsing(this, e);

            // The fail counters put the reasons of a failed part into the arguments.
            if (ShowFailMessage && !string.IsNullOrEmpty(e.FailMessage))
            {
                if (_failBox == null || _failBox.IsDisposed)
                    _failBox = new FormFailMsgbox();
                _failBox.SetMessageText(e.FailMessage, _wireNumber);
                if (!_failBox.Visible)
                    _failBox.Show();
            }
        }

        /// <summary>
        /// Draws the scan with its learn, missing and fail flashes, and adds the part to the trends.
        /// </summary>
        private void Show(ScanData sd, bool addToTrends)
        {
            MeasurementsSettings ms = sd.Measurements;
            if (_scanImage != null && ms != null)
            {
                _scanImage.PostDecorators -= ScanImageDecorators.DrawLearnText;
                _scanImage.PostDecorators -= ScanImageDecorators.DrawMissing;
                if (ms.ModeFlag == ModeFlags.Learning)
                    _scanImage.PostDecorators += ScanImageDecorators.DrawLearnText;
                if (LpaOps.Contains(OtherFail.Missing, ms.OtherFail))
                    _scanImage.PostDecorators += ScanImageDecorators.DrawMissing;

                _scanImage.ClearFlashes();
                _syncer.Reset();
                for (int i = 0; i < 5; i++)
                {
                    int actual, lower, upper;
                    LpaOps.GetActualValue((Tolerance)i, ms, out actual, out lower, out upper);
                    _scanImage.SetFlash((Tolerance)i, actual < lower || actual > upper);
                }
            }
            if (_scanImage != null)
                _scanImage.Draw(sd);

            if (ms == null)
                return;
            for (int i = 0; i < _trends.Count && i < _trendLegends.Length; i++)
            {
                SetLimits(_trends[i], (Tolerance)i, ms);
                if (addToTrends)
                    LpaOps.AddTrendReading(_trends[i], (Tolerance)i, ms);
                else
                    _trends[i].Invalidate();
            }
        }

        private static void SetLimits(TrendGraph trend, Tolerance t, MeasurementsSettings ms)
        {
            int actual, lower, upper;
            LpaOps.GetActualValue(t, ms, out actual, out lower, out upper);
            TrendGraphState state = (TrendGraphState)trend.State;
            state.Values.LowerLimit = lower;
            state.Values.UpperLimit = upper;
        }

        /// <summary>
        /// The history of parts and, while logging, the log row of each (null when none).
        /// </summary>
        public void GetMemoryCollection(ref List<LpaSetMemory> memory, ref List<LpaDbRow> logmemory)
        {
            lock (_memory)
            {
                memory = new List<LpaSetMemory>(_memory);
                logmemory = new List<LpaDbRow>(_memory.Count);
                foreach (LpaSetMemory m in _memory)
                {
                    LpaDbRow row;
                    logmemory.Add(_logRows.TryGetValue(m, out row) ? row : null);
                }
            }
        }

        /// <summary>
        /// Shows the part at the 1-based position of a held history.
        /// </summary>
        public void RefreshToMemory(int index, List<LpaSetMemory> memory)
        {
            if (_scanImage != null)
                _scanImage.Draw(LpaOps.GetScanData(memory[index - 1]));
        }

        #endregion

        #region Log

        /// <summary>
        /// Takes the entries of an opened log and fills the trends with them.
        /// </summary>
        public void SetLog(List<ConvertedPackage> entries)
        {
            _loggedEntries = entries;
            _loggedCounters = LpaOps.GenerateLoggedCounters(entries);
            for (int i = 0; i < _trends.Count && i < _trendLegends.Length; i++)
            {
                _trends[i].Clear();
                foreach (TrendGraphReading r in LpaOps.GetTrendRange(entries, (Tolerance)i))
                    _trends[i].AddReading(r);
            }
            if (entries.Count > 0)
                RefreshToLog(entries.Count);
        }

        /// <summary>
        /// Shows the log entry at the 1-based position and marks it on the trends.
        /// </summary>
        public void RefreshToLog(int index)
        {
            ConvertedPackage pkg = _loggedEntries[index - 1];
            _memPeek.SetFrom(pkg);
            ScanData sd = LpaOps.GetScanData(pkg);
            if (sd.Measurements != null)
                AnalysisMode = sd.Measurements.AnalysisMode;
            if (_scanImage != null)
                _scanImage.Draw(sd);
            int first = Math.Max(0, _loggedEntries.Count - TrendGraph.Capacity);
            for (int i = 0; i < _trends.Count && i < _trendLegends.Length; i++)
            {
                if (sd.Measurements != null)
                    SetLimits(_trends[i], (Tolerance)i, sd.Measurements);
                ((TrendGraphState)_trends[i].State).LineMarkerIndex = index - 1 - first;
                _trends[i].Invalidate();
            }
            if (LogValueChanged != null)
                LogValueChanged(this, new LogValueChangedEventArgs(pkg));
        }

        #endregion

        #region Image and trends

        public void InitializeImageAndTrends(ScanImage image, IList<TrendGraph> trends)
        {
            _scanImage = image;
            _trends = trends;
            _scanImage.Decorators += ScanImageDecorators.DrawGrid;
            _syncer = new ImageSyncer(image, true);
            for (int i = 0; i < trends.Count && i < _trendLegends.Length; i++)
                trends[i].Decorators += _trendLegends[i];
            if (LpaOps.RM != null)
                Translate(LpaOps.RM, ResourceManager.CultureInfo);
        }

        /// <summary>
        /// The tolerances that the device checks, in Tolerance order.
        /// </summary>
        public bool[] GetEnabledTolerances()
        {
            bool[] enabled = new bool[6];
            if (_memPeek.Measurements != null)
            {
                EnabledBits eb = _memPeek.Measurements.Settings.EnabledBits;
                enabled[(int)Tolerance.SealPosition] = eb.SealPosition;
                enabled[(int)Tolerance.SealWidth] = eb.SealWidth;
                enabled[(int)Tolerance.WirePosition] = eb.WirePosition;
                enabled[(int)Tolerance.StripLength] = eb.StripLength;
                enabled[(int)Tolerance.WireSplay] = eb.WireSplay;
                enabled[(int)Tolerance.WireWidth] = eb.WireWidth;
            }
            return enabled;
        }

        /// <summary>
        /// Shows the indicators of the enabled tolerances on the image.
        /// </summary>
        public void SetTolerancesEnabled(bool[] enabled)
        {
            if (_syncer != null)
                _syncer.SetFrom(enabled);
        }

        public void SetTolerancesDraggable(bool draggable)
        {
            foreach (TrendGraph trend in _trends)
                trend.CanDrag = draggable;
        }

        /// <summary>
        /// Returns false if the current user may not clear trends.
        /// </summary>
        public bool ClearTrends()
        {
            if (_state.CurrentUser != null && !_state.CurrentUser.ClearCountersAndTrends)
                return false;
            foreach (TrendGraph trend in _trends)
                trend.Clear();
            return true;
        }

        /// <summary>
        /// Clears the counts here and, where the device keeps the counters shown (LpaOps.GetCounters),
        /// on the device with a ForceClearAccumulators write, which is not reported as written tolerances.
        /// </summary>
        public void ClearCounts()
        {
            _counters.Clear();
            MeasurementsResponse mr = _memPeek.Measurements;
            if (mr != null && Connected && LpaOps.IsCountersIncluded(mr.Settings))
            {
                MeasurementsSettings ms = mr.Settings.Duplicate();
                ms.ModeFlag = ModeFlags.ForceClearAccumulators;
                TempIgnore = true;
                OverrideWriteMeasurements(ms, true);
            }
        }

        /// <summary>
        /// Takes the colours from colors.ini.
        /// </summary>
        public void LoadColors()
        {
            if (_scanImage != null)
                ((ScanImageState)_scanImage.State).Colors = LpaSettings.Colors.ImageColors;
            foreach (TrendGraph trend in _trends)
            {
                ((TrendGraphState)trend.State).Colors = (TrendGraphColors)LpaSettings.Colors.TrendColors.Clone();
                trend.Invalidate();
            }
        }

        /// <summary>
        /// Shows the device's connection state on the scan image.
        /// </summary>
        internal void OnStatusPollChanged(object sender, PollStatus status)
        {
            if (_scanImage == null)
                return;
            EventHandler<DecoratorEventArgs> decorator = null;
            switch (status)
            {
                case PollStatus.Offline:
                    decorator = ScanImageDecorators.DrawPollStatusOffline;
                    break;
                case PollStatus.ConnectFail:
                    decorator = ScanImageDecorators.DrawPollStatusConnectFail;
                    break;
                case PollStatus.PollFail:
                    decorator = ScanImageDecorators.DrawPollStatusPollFail;
                    break;
            }
            if (decorator == _commDecorator)
                return;
            if (_commDecorator != null)
                _scanImage.CommDecorators -= _commDecorator;
            _commDecorator = decorator;
            if (decorator != null)
                _scanImage.CommDecorators += decorator;
            if (_scanImage.IsHandleCreated)
                _scanImage.BeginInvoke(new MethodInvoker(_scanImage.Invalidate));
        }

        public void Translate(ResourceManager resources, CultureInfo culture)
        {
            if (_scanImage != null)
                ((ScanImageState)_scanImage.State).Translate(resources, culture);
            for (int i = 0; i < _trends.Count && i < _trendTitles.Length; i++)
            {
                _trends[i].Title = resources.GetString(_trendTitles[i], culture);
                _trends[i].Invalidate();
            }
        }

        #endregion

        /// <summary>
        /// The window's name and the wire, as the popup shows it.
        /// </summary>
        public override string ToString()
        {
            return (_model == null ? "" : _model.Registry.Name + " - ") + LpaOps.RM.GetString("image_Wire") + _wireNumber;
        }

        #region Disposal

        public void Dispose()
        {
            AnalysisChanged = null;
            DoneParsing = null;
            LogValueChanged = null;
            MeasurementsWritten = null;
            Learned = null;
            Learning = null;
        }

        #endregion
    }
}
