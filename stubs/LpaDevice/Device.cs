// Stand-in for the LPA analyzer hardware, which can't be had: the device's memory and behaviour.
// The settings are kept as the very texts 001 reads (GN 29, CO 19, CI 7, RD 138 characters) and
// are read and changed through 001's own classes, so the layouts match exactly.

using System;
using System.Collections.Generic;
using System.Text;
using Talrenix.Lpa.Protocol;

namespace LpaDevice
{
    internal class Device
    {
        private const int RealtimeTick = 10;    // ms between realtime frames (RP or RS)
        private const int RsBlockSize = 500;    // samples per RS frame
        private const int TriggerDelay = 500;   // ms until a simulated input triggers a capture
        private const string ProgramName = "LPA STAND-IN 2.25";
        private const string ProgramChecksum = "5A17C3";
        private const string Firmware = "V2.25.00";

        private enum Mode { Normal, Setup, Realtime, Ccd }

        private enum Capture { Idle, Waiting, Capturing, Transfer }

        private enum Defect { WireWidth, StripLength, WirePosition, WireSplay, SealPosition, SealWidth, SealOrientation, SealPresent }

        private readonly int _interval;
        private readonly Random _random = new Random();

        private readonly StringBuilder _global = new StringBuilder();
        private readonly StringBuilder[] _outputs = new StringBuilder[2];
        private readonly StringBuilder[] _inputs = new StringBuilder[4];
        private readonly Wire[] _wires = new Wire[2];
        private readonly Dictionary<int, int> _validation = new Dictionary<int, int>();
        private string _serial = "00000000012345";
        private string _mac = "0050C2A10001";

        private Mode _mode;
        private DateTime _nextPart;
        private DateTime _nextRealtime;

        // Last RT: trigger type and duration in ms (one sample per ms).
        private char _rtType = 'I';
        private int _rtDuration = 1000;

        private Capture _capture;
        private DateTime _captureStart;
        private readonly List<int> _samples = new List<int>();
        private int _transferred;

        private bool _ccdRunning, _ccdSingle;

        public Device(int interval)
        {
            _interval = interval;

            GlobalSettings gs = new GlobalSettings(_global);
            gs.ResetDefaults();
            _global[0] = 'R';
            SetDoubleCapable();

            // Defaults as the program's own reset writes them; both read machine_defaults row 0.
            for (int i = 0; i < _outputs.Length; i++)
            {
                _outputs[i] = new StringBuilder();
                new OutputSettings(_outputs[i]).ResetDefaults(i + 1);
                _outputs[i][0] = 'R';
            }
            for (int i = 0; i < _inputs.Length; i++)
            {
                _inputs[i] = new StringBuilder();
                LpaDefaults.LoadDefault((InputNumber)i, LpaDefaults.IOTable[0], new InputSettings(_inputs[i]));
                _inputs[i][0] = 'R';
            }

            // Widths are in profile units (at most 128, so CS can centre them), lengths in columns
            // of 1/8 mm: cond, insulation, seal height, seal end, seal width, wire end, strip, splay.
            _wires[0] = new Wire(1, new Nominal(0x30, 0x50, 0x7C, 0x20, 0x14, 0x70, 0x28, 0x38));
            _wires[1] = new Wire(2, new Nominal(0x2C, 0x48, 0x74, 0x1C, 0x12, 0x6C, 0x24, 0x34));
        }

        /// <summary>A new client starts in normal inspection.</summary>
        public void Reset()
        {
            _mode = Mode.Normal;
            _capture = Capture.Idle;
            _ccdRunning = false;
            _nextPart = DateTime.UtcNow.AddMilliseconds(_interval);
        }

        #region Requests

        public void Handle(string code, string data, IFrameSink sink)
        {
            int number;
            switch (code)
            {
                case "ID":
                    sink.Send("ID", ProgramName + ProgramChecksum);
                    break;
                case "SN":
                    SendDeviceInfo(sink);
                    break;
                case "WS":
                    // Serial number (14) and MAC (12); the answer is the device info.
                    if (data.Length != 26)
                    {
                        Error(sink, "WS needs 26 characters");
                        return;
                    }
                    _serial = data.Substring(0, 14);
                    _mac = data.Substring(14, 12);
                    SendDeviceInfo(sink);
                    break;
                case "GN":
                    HandleGlobal(data, sink);
                    break;
                case "CO":
                    HandleNumbered("CO", _outputs, 1, data, sink);
                    break;
                case "CI":
                    HandleNumbered("CI", _inputs, 0, data, sink);
                    break;
                case "RD":
                    // ":RD01": the wire number is in the code field, so it arrives as the data.
                    if (!TryWire(data, out number))
                    {
                        Error(sink, "no such wire");
                        return;
                    }
                    sink.Send("RD", _wires[number - 1].Text.ToString());
                    break;
                case "WR":
                    HandleWriteMeasurements(data, sink);
                    break;
                case "CV":
                    // Read image: the last part of that wire as a whole block.
                    if (!TryWire(data, out number))
                    {
                        Error(sink, "no such wire");
                        return;
                    }
                    Wire w = _wires[number - 1];
                    if (w.WidthData == null)
                        Inspect(w);
                    SendPart(w, sink);
                    break;
                case "RC":
                    HandleRealtimeControl(data, sink);
                    break;
                case "RT":
                    HandleRealtimeTrigger(data, sink);
                    break;
                case "VM":
                case "VQ":
                    HandleValidationMode(code, data, sink);
                    break;
                default:
                    Error(sink, "unknown command");
                    break;
            }
        }

        private void HandleGlobal(string data, IFrameSink sink)
        {
            if (data.Length > 0 && data[0] == 'R')
            {
                sink.Send("GN", "R" + _global.ToString(1, 28));
                return;
            }
            if (data.Length != 29 || data[0] != 'W' || !IsHex(data, 1, 28))
            {
                Error(sink, "bad GN");
                return;
            }

            int oldThreshold = new GlobalSettings(_global).CcdThreshold;
            _global.Length = 0;
            _global.Append(data);
            GlobalSettings gs = new GlobalSettings(_global);

            // CcdMode says what to do with the threshold field. The automatic calibration
            // (AutoStepCcdController) sends step codes: 2 sensor covered, 1 uncovered (the
            // threshold found is then reported back), 0 calibration cancelled (the threshold
            // stays, as the controller's Cancel restores the old value).
            switch (gs.CcdMode)
            {
                case CcdMode.DontChange:
                    gs.CcdThreshold = oldThreshold;
                    break;
                case CcdMode.SetAutomatically:
                    int step = gs.CcdThreshold;
                    gs.CcdThreshold = step == 1 ? 0x28 + _random.Next(8)
                                    : oldThreshold;
                    gs.CcdMode = CcdMode.SetManually;
                    break;
            }
            SetDoubleCapable();
            sink.Send("GN", _global.ToString());
        }

        /// <summary>
        /// CO and CI. A read is 'R' + the number in two decimal digits; a write is 'W' + the
        /// settings text, which carries the number at 1-2. Either is answered with the stored text.
        /// </summary>
        private void HandleNumbered(string code, StringBuilder[] table, int first, string data, IFrameSink sink)
        {
            int length = table[0].Length;
            int number;
            if (data.Length >= 3 && data[0] == 'R' && int.TryParse(data.Substring(1, 2), out number) &&
                number >= first && number < first + table.Length)
            {
                sink.Send(code, "R" + table[number - first].ToString(1, length - 1));
            }
            else if (data.Length == length && data[0] == 'W' && IsHex(data, 1, length - 1) &&
                     Hex.TryParse(data.Substring(1, 2), out number) &&
                     number >= first && number < first + table.Length)
            {
                table[number - first].Length = 0;
                table[number - first].Append(data);
                sink.Send(code, data);
            }
            else
            {
                Error(sink, "bad " + code);
            }
        }

        /// <summary>
        /// WR: stores the settings of one wire and answers them as RD with the same wire number.
        /// ModeFlag Learning makes the last part's actuals the new targets; ForceClearAccumulators
        /// clears the counters. Neither flag is kept in the stored settings.
        /// </summary>
        private void HandleWriteMeasurements(string data, IFrameSink sink)
        {
            int number;
            if (data.Length != 138 || !IsHex(data, 0, 138) || !TryWire(data.Substring(56, 2), out number))
            {
                Error(sink, "bad WR");
                return;
            }
            Wire w = _wires[number - 1];
            StringBuilder text = new StringBuilder(data);

            // The device owns its version and the last part's results.
            CopyRange(w.Text, text, 0, 2);      // Version
            CopyRange(w.Text, text, 22, 8);     // cond/strip/seal actuals, MeasurementFail
            CopyRange(w.Text, text, 32, 14);    // splay, OtherFail, pixels, seal width actual
            CopyRange(w.Text, text, 52, 2);     // wire position actual

            MeasurementsSettings m = new MeasurementsSettings(text);
            if (m.ModeFlag == ModeFlags.ForceClearAccumulators)
                text.Remove(92, 40).Insert(92, new string('0', 40));
            else
                CopyRange(w.Text, text, 92, 40);

            bool learn = m.ModeFlag == ModeFlags.Learning;
            bool learned = learn && w.WidthData != null && !w.SealMissing;
            if (learned)
            {
                m.CondDiamTarget = m.CondDiamActual;
                m.StripLengthTarget = m.StripLengthActual;
                m.SealPositionTarget = m.SealPositionActual;
                m.SealWidthTarget = m.SealWidthActual;
                m.WirePositionTarget = m.WirePositionActual;
                m.WireSplayTarget = m.WireSplayActualFull;
                m.MeasurementFail = MeasurementFail.None;
                m.OtherFail = OtherFail.None;
            }
            SetSplayLimits(m);

            m.ModeFlag = learned ? ModeFlags.Learning : ModeFlags.None;
            sink.Send("RD", text.ToString());
            m.ModeFlag = ModeFlags.None;
            w.Text.Length = 0;
            w.Text.Append(text);

            // No part seen yet (or its seal missing): an error message with the set index.
            if (learn && !learned)
                sink.Send("SM", "E" + Hex.Of((int)MessageNumber.FailedToLearn, 2) + Hex.Of(number - 1, 2));
        }

        private void HandleRealtimeControl(string data, IFrameSink sink)
        {
            DateTime now = DateTime.UtcNow;
            switch (data.Length == 1 ? data[0] : '?')
            {
                case 'E':   // realtime tool opened: parts stop
                    _mode = Mode.Realtime;
                    _capture = Capture.Idle;
                    break;
                case 'U':   // setup mode: parts go on (the setup view draws them), flagged SetupMode
                    _mode = Mode.Setup;
                    break;
                case 'X':
                    _mode = Mode.Normal;
                    _capture = Capture.Idle;
                    _ccdRunning = false;
                    _nextPart = now.AddMilliseconds(_interval);
                    break;
                case 'C':   // CCD view: plots only once begun (RT I one, RT R until halted)
                    _mode = Mode.Ccd;
                    _ccdRunning = false;
                    break;
                case 'B':
                    if (_mode == Mode.Realtime)
                    {
                        _capture = Capture.Waiting;
                        _captureStart = now;
                        _nextRealtime = now;
                    }
                    else if (_mode == Mode.Ccd)
                    {
                        // RT I takes one snapshot, RT R plots until halted.
                        _ccdRunning = true;
                        _ccdSingle = _rtType == (char)RTType.Immediate;
                        _nextRealtime = now;
                    }
                    break;
                case 'H':
                    _capture = Capture.Idle;
                    _ccdRunning = false;
                    break;
                default:
                    Error(sink, "bad RC");
                    return;
            }
            sink.Send("00", "");
        }

        /// <summary>RT: type char, ' ', duration (4 hex), CCD low and high (2 hex each; not used here).</summary>
        private void HandleRealtimeTrigger(string data, IFrameSink sink)
        {
            int duration, low, high;
            if (data.Length != 10 || data[1] != ' ' || !Hex.TryParse(data.Substring(2, 4), out duration) ||
                !Hex.TryParse(data.Substring(6, 2), out low) || !Hex.TryParse(data.Substring(8, 2), out high))
            {
                Error(sink, "bad RT");
                return;
            }
            _rtType = data[0];
            _rtDuration = Math.Max(1, duration);    // RS with SampleMaxCount 0 would divide by zero in 001
            sink.Send("00", "");
        }

        /// <summary>VM sets and VQ asks a channel's mode; both answer VM channel (2 decimal) + mode (2 hex).</summary>
        private void HandleValidationMode(string code, string data, IFrameSink sink)
        {
            int channel, mode = 0;
            if (data.Length != (code == "VM" ? 4 : 2) || !int.TryParse(data.Substring(0, 2), out channel) ||
                (code == "VM" && !int.TryParse(data.Substring(2, 2), out mode)))
            {
                Error(sink, "bad " + code);
                return;
            }
            if (code == "VM")
                _validation[channel] = mode;
            else
                _validation.TryGetValue(channel, out mode);
            sink.Send("VM", data.Substring(0, 2) + Hex.Of(mode, 2));
        }

        /// <summary>'L', monitor type, active channels, firmware, protocol version, serial, MAC: 40 chars.</summary>
        private void SendDeviceInfo(IFrameSink sink)
        {
            string channels = DoubleInspection ? "3" : "1";
            sink.Send("SN", "L00" + channels + Firmware + "25" + _serial + _mac);
        }

        private static void Error(IFrameSink sink, string why)
        {
            Console.WriteLine("   (" + why + ")");
            sink.Send("01", "");
        }

        #endregion

        #region Pushed frames

        /// <summary>
        /// Sends what is due now and returns the milliseconds until something is due again.
        /// </summary>
        public int Push(IFrameSink sink)
        {
            DateTime now = DateTime.UtcNow;
            if (_mode == Mode.Normal || _mode == Mode.Setup)
            {
                if (now >= _nextPart)
                {
                    _nextPart = now.AddMilliseconds(_interval);
                    for (int i = 0; i < (DoubleInspection ? 2 : 1); i++)
                    {
                        Inspect(_wires[i]);
                        SendPart(_wires[i], sink);
                    }
                }
                return Until(_nextPart, now);
            }

            bool running = _mode == Mode.Realtime ? _capture != Capture.Idle : _ccdRunning;
            if (!running)
                return 100;
            if (now >= _nextRealtime)
            {
                if (_mode == Mode.Realtime)
                {
                    _nextRealtime = now.AddMilliseconds(RealtimeTick);
                    RealtimeStep(now, sink);
                }
                else
                {
                    _nextRealtime = now.AddMilliseconds(_interval);
                    SendCcdFrame(sink);
                    if (_ccdSingle)
                        _ccdRunning = false;
                }
            }
            return Until(_nextRealtime, now);
        }

        private static void SendPart(Wire w, IFrameSink sink)
        {
            sink.Send("CV", w.WidthData);
            sink.Send("CS", w.StartData);
            sink.Send("RD", w.Text.ToString());
        }

        /// <summary>
        /// A realtime capture: live RP points while waiting for the trigger and while capturing
        /// (one sample per ms, one point per tick), then the whole capture as RS blocks.
        /// </summary>
        private void RealtimeStep(DateTime now, IFrameSink sink)
        {
            int elapsed = (int)(now - _captureStart).TotalMilliseconds;
            switch (_capture)
            {
                case Capture.Waiting:
                    int delay = _rtType == (char)RTType.Immediate ? 0 : TriggerDelay;
                    if (elapsed < delay)
                    {
                        sink.Send("RP", Hex.Of(Sample(elapsed, false), 2));
                        break;
                    }
                    _capture = Capture.Capturing;
                    _captureStart = now;
                    _samples.Clear();
                    break;

                case Capture.Capturing:
                    while (_samples.Count < Math.Min(elapsed, _rtDuration))
                        _samples.Add(Sample(_samples.Count, true));
                    if (_samples.Count > 0)
                        sink.Send("RP", Hex.Of(_samples[_samples.Count - 1], 2));
                    if (_samples.Count >= _rtDuration)
                    {
                        _capture = Capture.Transfer;
                        _transferred = 0;
                    }
                    break;

                case Capture.Transfer:
                    // MaxCcd, Duration, SampleMaxCount, SamplePosition, SampleCount, then samples.
                    int count = Math.Min(RsBlockSize, _samples.Count - _transferred);
                    StringBuilder sb = new StringBuilder();
                    sb.Append(Hex.Of(128, 4));   // MaxCcd: the CCD's 128 columns
                    sb.Append(Hex.Of(_rtDuration, 4));
                    sb.Append(Hex.Of(_samples.Count, 4));
                    sb.Append(Hex.Of(_transferred, 4));
                    sb.Append(Hex.Of(count, 4));
                    for (int i = 0; i < count; i++)
                        sb.Append(Hex.Of(_samples[_transferred + i], 2));
                    sink.Send("RS", sb.ToString());
                    _transferred += count;
                    if (_transferred >= _samples.Count)
                        _capture = Capture.Idle;
                    break;
            }
        }

        /// <summary>
        /// One sample at ms t: a part passes for 50 ms each second (firing pulse, wire in range),
        /// a learn pulse every 5 s, and the trigger bit once triggered.
        /// </summary>
        private static int Sample(int t, bool triggered)
        {
            int value = t % 1000 < 50 ? (int)RTMask.InRange | 0x01 : (int)RTMask.BelowRange;
            if (t % 5000 >= 2500 && t % 5000 < 2600)
                value |= 0x02;
            if (triggered)
                value |= 0x08;
            return value;
        }

        /// <summary>
        /// One CCD frame: an RM per column 0-127, each 100 voltage rows from the bottom as runs of
        /// (intensity, count); the wire's shadow darkens columns 48-79. Column 127 ends the frame.
        /// </summary>
        private void SendCcdFrame(IFrameSink sink)
        {
            for (int column = 0; column < 128; column++)
            {
                int level = (column >= 48 && column < 80 ? 12 : 80) + _random.Next(5) - 2;
                sink.Send("RM", Hex.Of(column, 2) +
                                "0" + Hex.Of(level - 2, 2) + "601" + "F02" + "601" +
                                "0" + Hex.Of(100 - level - 2, 2));
            }
        }

        #endregion

        #region Parts

        /// <summary>
        /// Inspects one simulated part: its geometry comes from the wire's targets with a little
        /// spread (about one part in ten has a defect that an enabled check catches), its profile
        /// is drawn from that geometry, and the results, fail flags and counters go into the
        /// wire's 138-character text.
        /// </summary>
        private void Inspect(Wire w)
        {
            MeasurementsSettings m = w.Settings;
            Nominal n = w.Nominal;
            EnabledBits eb = m.EnabledBits;
            bool sealExpected = m.AnalysisMode != AnalysisMode.Strip && !eb.EnsureNoSeal;

            // A target of 0 (e.g. after the program's reset) falls back to the nominal part.
            int cond = Around(m.CondDiamTarget, n.Cond, 2);
            int strip = Around(m.StripLengthTarget, n.Strip, 1);
            int wireEnd = Around(m.WirePositionTarget, n.WireEnd, 1);
            int seal = Around(m.SealPositionTarget, n.Seal, 1);
            int sealWidth = Around(m.SealWidthTarget, n.SealWidth, 1);
            int splay = Around(m.WireSplayTarget, n.Splay, 2);
            bool hasSeal = sealExpected;
            bool reversed = false;

            if (_random.Next(10) == 0)
            {
                List<Defect> possible = new List<Defect>();
                if (eb.WireWidth) possible.Add(Defect.WireWidth);
                if (eb.StripLength) possible.Add(Defect.StripLength);
                if (eb.WirePosition) possible.Add(Defect.WirePosition);
                if (eb.WireSplay) possible.Add(Defect.WireSplay);
                if (sealExpected && eb.SealPosition) possible.Add(Defect.SealPosition);
                if (sealExpected && eb.SealWidth) possible.Add(Defect.SealWidth);
                if (sealExpected && eb.SealOrien) possible.Add(Defect.SealOrientation);
                if (eb.EnsureNoSeal && m.AnalysisMode != AnalysisMode.Strip) possible.Add(Defect.SealPresent);

                if (possible.Count > 0)
                {
                    switch (possible[_random.Next(possible.Count)])
                    {
                        case Defect.WireWidth:
                            cond = OutsideValue(m.CondDiamTarget - m.CondDiamLower, m.CondDiamTarget + m.CondDiamUpper, 2, 120);
                            break;
                        case Defect.StripLength:
                            strip = OutsideValue(m.StripLengthTarget - m.StripLengthLower, m.StripLengthTarget + m.StripLengthUpper, 2, wireEnd - 6);
                            break;
                        case Defect.WirePosition:
                            wireEnd = OutsideValue(m.WirePositionTarget - m.WirePositionLower, m.WirePositionTarget + m.WirePositionUpper, 16, 126);
                            break;
                        case Defect.WireSplay:
                            splay = OutsideValue(m.WireSplayLowerLimit, m.WireSplayUpperLimit, 2, 128);
                            break;
                        case Defect.SealPosition:
                            seal = OutsideValue(m.SealPositionTarget - m.SealPositionLower, m.SealPositionTarget + m.SealPositionUpper, 2, wireEnd - strip - 3);
                            break;
                        case Defect.SealWidth:
                            sealWidth = OutsideValue(m.SealWidthTarget - m.SealWidthLower, m.SealWidthTarget + m.SealWidthUpper, 1, seal);
                            break;
                        case Defect.SealOrientation:
                            if (_random.Next(2) == 0)
                                reversed = true;
                            else
                                hasSeal = false;
                            break;
                        case Defect.SealPresent:
                            hasSeal = true;
                            break;
                    }
                }
            }

            // Keep the part drawable: seal, insulation and strip fit in 128 columns.
            wireEnd = Clamp(wireEnd, 16, 126);
            strip = Clamp(strip, 2, wireEnd - 6);
            seal = Clamp(seal, 2, wireEnd - strip - 3);
            sealWidth = Clamp(sealWidth, 1, seal);
            cond = Clamp(cond, 2, 120);
            splay = Clamp(splay, 2, 128);

            // The profile: seal (a full section and a collar toward the insulation; reversed puts
            // the collar first), insulation, then the bare conductor flaring to the splay at its tip.
            int insulation = Clamp(Math.Max(n.Insulation, cond + 16), 2, 128);
            int sealHeight = Clamp(Math.Max(n.SealHeight, insulation + 16), 2, 128);
            int collar = (sealHeight + insulation) / 2;
            int stripStart = wireEnd - strip + 1;
            StringBuilder widths = new StringBuilder();
            StringBuilder starts = new StringBuilder();
            for (int column = 0; column < 128; column++)
            {
                int width;
                if (column < 1 || column > wireEnd)
                    width = 0;
                else if (hasSeal && column <= seal)
                    width = (reversed ? column > seal - sealWidth : column <= sealWidth) ? sealHeight : collar;
                else if (column < stripStart)
                    width = insulation + _random.Next(3) - 1;
                else if (column > wireEnd - 4)
                    width = cond + (splay - cond) * (column - (wireEnd - 4)) / 4;
                else
                    width = cond;
                width = width == 0 ? 0 : Clamp(width, 1, 128);
                widths.Append(Hex.Of(width, 2));
                // The top edge, so that the profile is centred on a 256-unit scale.
                starts.Append(Hex.Of(width == 0 ? 0 : (128 - width) / 2, 2));
            }

            // Fail flags against the stored tolerances, only for enabled checks. Wire splay has
            // absolute limits; the others are target - lower .. target + upper (LpaOps).
            MeasurementFail mf = MeasurementFail.None;
            OtherFail of = OtherFail.None;
            if (eb.WireWidth && Fails(cond, m.CondDiamTarget, m.CondDiamLower, m.CondDiamUpper))
                mf |= MeasurementFail.WireWidth;
            if (eb.StripLength && Fails(strip, m.StripLengthTarget, m.StripLengthLower, m.StripLengthUpper))
                mf |= MeasurementFail.StripLength;
            if (eb.WirePosition && Fails(wireEnd, m.WirePositionTarget, m.WirePositionLower, m.WirePositionUpper))
                mf |= MeasurementFail.WirePosition;
            if (eb.WireSplay && (splay < m.WireSplayLowerLimit || splay > m.WireSplayUpperLimit))
                mf |= MeasurementFail.WireSplay;
            if (sealExpected)
            {
                if (eb.SealPosition && Fails(hasSeal ? seal : 0, m.SealPositionTarget, m.SealPositionLower, m.SealPositionUpper))
                    mf |= MeasurementFail.SealPosition;
                if (eb.SealWidth && Fails(hasSeal ? sealWidth : 0, m.SealWidthTarget, m.SealWidthLower, m.SealWidthUpper))
                    mf |= MeasurementFail.SealWidth;
                if (eb.SealOrien && !hasSeal)
                    of |= OtherFail.SealPresence;
                else if (eb.SealOrien && reversed)
                    of |= OtherFail.SealOrientation;
            }
            if (eb.EnsureNoSeal && hasSeal)
                mf |= MeasurementFail.EnsureNoSeal;

            m.ModeFlag = ModeFlags.None;
            m.CondDiamActual = cond;
            m.StripLengthActual = strip;
            m.StripLengthPixels = strip;
            m.WirePositionActual = wireEnd;
            m.SealPositionActual = hasSeal ? seal : 0;
            m.SealPositionPixels = hasSeal ? seal : 0;
            m.SealWidthActual = hasSeal ? sealWidth : 0;
            m.WireSplayPixels = splay;
            m.WireSplayActualFull = splay;
            m.MeasurementFail = mf;
            // Parts seen in setup mode are flagged and not counted.
            if (_mode == Mode.Setup)
                of |= OtherFail.SetupMode;
            else
                Count(m.Counters, mf, of);
            m.OtherFail = of;

            w.WidthData = widths.ToString();
            w.StartData = starts.ToString();
            w.SealMissing = sealExpected && !hasSeal;
        }

        private static void Count(MeasurementsSettings.LpaCounters c, MeasurementFail mf, OtherFail of)
        {
            if ((of & (OtherFail.SealOrientation | OtherFail.SealPresence)) != 0) c.SealPresenceOrientation++;
            if ((mf & MeasurementFail.EnsureNoSeal) != 0) c.EnsureNoSeal++;
            if ((mf & MeasurementFail.SealPosition) != 0) c.SealPosition++;
            if ((mf & MeasurementFail.SealWidth) != 0) c.SealWidth++;
            if ((mf & MeasurementFail.WirePosition) != 0) c.WirePosition++;
            if ((mf & MeasurementFail.WireWidth) != 0) c.WireWidth++;
            if ((mf & MeasurementFail.StripLength) != 0) c.StripLength++;
            if ((mf & MeasurementFail.WireSplay) != 0) c.WireSplay++;
            if (mf == MeasurementFail.None && of == OtherFail.None)
                c.TotalPass++;
            else
                c.TotalFail++;
        }

        /// <summary>
        /// The splay limits are absolute (LpaOps uses them as they are); the device derives them
        /// from the splay target and the lower/upper percentages the program writes.
        /// </summary>
        private static void SetSplayLimits(MeasurementsSettings m)
        {
            m.WireSplayLowerLimit = Math.Max(0, m.WireSplayTarget - m.WireSplayTarget * m.WireSplayLower / 100);
            m.WireSplayUpperLimit = m.WireSplayTarget + m.WireSplayTarget * m.WireSplayUpper / 100;
        }

        private int Around(int target, int nominal, int spread)
        {
            return (target > 0 ? target : nominal) + _random.Next(2 * spread + 1) - spread;
        }

        /// <summary>A value just outside low..high, on a side that stays within min..max.</summary>
        private int OutsideValue(int low, int high, int min, int max)
        {
            int above = high + 1 + _random.Next(3);
            int below = low - 1 - _random.Next(3);
            bool up = _random.Next(2) == 0;
            if ((up && above > max) || (!up && below < min))
                up = !up;
            return Clamp(up ? above : below, min, max);
        }

        private static bool Fails(int actual, int target, int lower, int upper)
        {
            return actual < target - lower || actual > target + upper;
        }

        private static int Clamp(int value, int min, int max)
        {
            return Math.Max(min, Math.Min(value, max));
        }

        #endregion

        #region Helpers

        private bool DoubleInspection
        {
            get { return new GlobalSettings(_global).DoubleInspection; }
        }

        /// <summary>DoubleCapable (19-20) is read-only and always "01".</summary>
        private void SetDoubleCapable()
        {
            _global[19] = '0';
            _global[20] = '1';
        }

        private static bool TryWire(string hex, out int number)
        {
            return Hex.TryParse(hex, out number) && hex.Length == 2 && (number == 1 || number == 2);
        }

        private static bool IsHex(string s, int start, int count)
        {
            for (int i = start; i < start + count; i++)
                if (!Uri.IsHexDigit(s[i]))
                    return false;
            return true;
        }

        private static void CopyRange(StringBuilder from, StringBuilder to, int start, int count)
        {
            for (int i = start; i < start + count; i++)
                to[i] = from[i];
        }

        private static int Until(DateTime due, DateTime now)
        {
            return Math.Max(0, (int)Math.Ceiling((due - now).TotalMilliseconds));
        }

        #endregion

        /// <summary>The part a wire's machine makes when its targets say nothing (0).</summary>
        private class Nominal
        {
            public readonly int Cond, Insulation, SealHeight, Seal, SealWidth, WireEnd, Strip, Splay;

            public Nominal(int cond, int insulation, int sealHeight, int seal, int sealWidth, int wireEnd, int strip, int splay)
            {
                Cond = cond;
                Insulation = insulation;
                SealHeight = sealHeight;
                Seal = seal;
                SealWidth = sealWidth;
                WireEnd = wireEnd;
                Strip = strip;
                Splay = splay;
            }
        }

        /// <summary>One inspection channel: its 138-character settings with the last results.</summary>
        private class Wire
        {
            public readonly Nominal Nominal;
            public readonly StringBuilder Text = new StringBuilder();
            public string WidthData;    // last part's CV and CS data; null before the first part
            public string StartData;
            public bool SealMissing;    // the last part lacked the seal it should have

            public Wire(int number, Nominal nominal)
            {
                Nominal = nominal;
                MeasurementsSettings m = Settings;
                m.ResetDefaults();
                m.Version = Talrenix.Lpa.Protocol.Version._09Apr13;
                m.WireNumber = number;
                m.CondDiamTarget = nominal.Cond;
                m.StripLengthTarget = nominal.Strip;
                m.SealPositionTarget = nominal.Seal;
                m.SealWidthTarget = nominal.SealWidth;
                m.WirePositionTarget = nominal.WireEnd;
                m.WireSplayTarget = nominal.Splay;
                SetSplayLimits(m);
            }

            /// <summary>
            /// 001's view of the text. Made afresh each time: its bit fields cache their value when
            /// made, and the text is replaced on writes.
            /// </summary>
            public MeasurementsSettings Settings
            {
                get { return new MeasurementsSettings(Text); }
            }
        }
    }
}
