/*
 * Shared helpers for LPA measurement data. LpaOps turns measurement settings into pass/fail
 * verdicts, trend-graph readings, scan data, running failure counters, flattened name/value
 * dictionaries and scrap percentages, and it checks profiles and log files against the current
 * setup. Most verdicts rest on the two Contains overloads, which test fail flags, and on Passed,
 * which picks the flags that count for each analysis mode; Increment and GetScanData both reuse
 * Passed. LpaOptions holds process-wide switches that Parse fills from command-line arguments, and
 * ValidProfile reads one of them. LpaSettings stores per-device window and popup layout in a
 * configuration directory, and LpaColorSettings loads integer ARGB values from an INI file into
 * trend and image colour objects by reflection.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using Talrenix.Communications;
using Talrenix.Imaging;
using Talrenix.IO;
using Talrenix.Lpa.Imaging;
using Talrenix.Lpa.Protocol;
using Talrenix.Utilities;

namespace Talrenix.Lpa.Library
{
    public static class LpaOps
    {
        /// <summary>
        /// Also used as the Windows event log source name that the static constructor registers.
        /// </summary>
        public const string ProgramName = "WireScan.NET";

        public const string DBLogFileExtension = ".lpadb";
        /// <summary>
        /// File dialog filter in the description|pattern form that WinForms dialogs use, built from
        /// the extension so it matches *.lpadb.
        /// </summary>
        public const string DBLogFileFilter = "LPA Database Log|*" + DBLogFileExtension;

        public const string ProfileFileExtension = ".lpaprof";
        public const string ProfileFileFilter = "LPA Profile|*" + ProfileFileExtension;

        /// <summary>
        /// Stays null when the static constructor fails; WriteEventLogEntry checks for that and
        /// drops the message.
        /// </summary>
        private static readonly EventLog _eventlog;
        private static ResourceManager _resources;
        public static AnalyzeErrorCodeHandler AnalyzeErrorCode = null;

        public static Form Invoker = null;

        /// <summary>
        /// Registers the source in the Application log if it is missing, then opens a log bound to
        /// it that overwrites the oldest entries when full. Creating a source can throw, for
        /// example without the rights to do so. Any failure is swallowed and turns logging off, so
        /// the type still loads.
        /// </summary>
        static LpaOps()
        {
            try
            {
                if (!EventLog.SourceExists(ProgramName))
                {
                    EventLog.CreateEventSource(ProgramName, "Application");
                }
                _eventlog = new EventLog();
                
                _eventlog.Source = ProgramName;
                _eventlog.ModifyOverflowPolicy(OverflowAction.OverwriteAsNeeded, 0);
            }
            catch
            {
                _eventlog = null;
            }
        }

        public static void WriteEventLogEntry(string message)
        {
            WriteEventLogEntry(message, EventLogEntryType.Information);
        }

        /// <summary>
        /// Does nothing when the event log could not be set up, so callers need no guard.
        /// </summary>
        public static void WriteEventLogEntry(string message, EventLogEntryType type)
        {
            if (_eventlog != null)
            {
                _eventlog.WriteEntry(message,type);
            }
        }

        /// <summary>
        /// Write-once: the first non-null assignment sticks and any later one throws
        /// InvalidOperationException. Assigning null leaves the field unset, so a later non-null
        /// value is still accepted.
        /// </summary>
        public static ResourceManager RM
        {
            get
            {
                return _resources;
            }
            set
            {
                if (_resources == null)
                {
                    _resources = value;
                }
                else
                {
                    throw new InvalidOperationException("The resource manager can only be set once.");
                }
            }
        }

        /// <summary>
        /// Appends one point to the graph for the chosen tolerance. The actual value goes into
        /// Value1, and Pass is true unless that tolerance's fail flag is set. A tolerance not in
        /// the switch still adds a reading, left as the parameterless constructor made it.
        /// </summary>
        public static void AddTrendReading(TrendGraph graph, Tolerance trend, MeasurementsSettings r)
        {
            TrendGraphReading reading = new TrendGraphReading();

            switch (trend)
            {
                case Tolerance.SealPosition:
                    reading.Value1 = r.SealPositionActual;
                    reading.Pass = !Contains(MeasurementFail.SealPosition, r.MeasurementFail);
                    break;

                case Tolerance.WirePosition:
                    reading.Value1 = r.WirePositionActual;
                    reading.Pass = !Contains(MeasurementFail.WirePosition, r.MeasurementFail);
                    break;

                case Tolerance.WireWidth:
                    reading.Value1 = r.CondDiamActual;
                    reading.Pass = !Contains(MeasurementFail.WireWidth, r.MeasurementFail);
                    break;

                case Tolerance.StripLength:
                    reading.Value1 = r.StripLengthActual;
                    reading.Pass = !Contains(MeasurementFail.StripLength, r.MeasurementFail);
                    break;

                case Tolerance.WireSplay:
                    reading.Value1 = r.WireSplayActualFull;
                    reading.Pass = !Contains(MeasurementFail.WireSplay, r.MeasurementFail);
                    break;

                case Tolerance.SealWidth:
                    reading.Value1 = r.SealWidthActual;
                    reading.Pass = !Contains(MeasurementFail.SealWidth, r.MeasurementFail);
                    break;
                default:
                    break;
            }
            graph.AddReading(reading);
        }

        /// <summary>
        /// Converts each stored raw package into a ConvertedPackage, then hands the whole list to
        /// the overload below. An empty list gives an empty result.
        /// </summary>
        public static List<TrendGraphReading> GetTrendRange(List<RawPackage> rawRange, Tolerance trend)
        {
            List<ConvertedPackage> converted = new List<ConvertedPackage>();
            for (int i = 0; i < rawRange.Count; i++)
            {
                // ResponseParser turns each package's raw measurement data into a measurements
                // response before wrapping it.
                converted.Add(new ConvertedPackage(ResponseParser.ParseMeasurements(
                    rawRange[i].Measurements)));
            }

            return GetTrendRange(converted, trend);
        }

        /// <summary>
        /// Builds one reading per package, in list order, from the same value and fail-flag pairs
        /// that AddTrendReading uses. The two trailing constructor arguments are always 0 and null
        /// here. A tolerance not listed returns an empty list.
        /// </summary>
        public static List<TrendGraphReading> GetTrendRange(List<ConvertedPackage> converted, Tolerance trend)
        {
            List<TrendGraphReading> readings = new List<TrendGraphReading>();

            switch (trend)
            {
                case Tolerance.SealPosition:
                    for (int i = 0; i < converted.Count; i++)
                    {
                        readings.Add(new TrendGraphReading(
                            !Contains(MeasurementFail.SealPosition, converted[i].Measurements.Settings.MeasurementFail),
                            converted[i].Measurements.Settings.SealPositionActual, 0, null));
                    }
                    break;

                case Tolerance.WirePosition:
                    for (int i = 0; i < converted.Count; i++)
                    {
                        readings.Add(new TrendGraphReading(
                            !Contains(MeasurementFail.WirePosition, converted[i].Measurements.Settings.MeasurementFail),
                            converted[i].Measurements.Settings.WirePositionActual, 0, null));
                    }
                    break;

                case Tolerance.WireWidth:
                    for (int i = 0; i < converted.Count; i++)
                    {
                        readings.Add(new TrendGraphReading(
                            !Contains(MeasurementFail.WireWidth, converted[i].Measurements.Settings.MeasurementFail),
                            converted[i].Measurements.Settings.CondDiamActual, 0, null));
                    }
                    break;

                case Tolerance.StripLength:
                    for (int i = 0; i < converted.Count; i++)
                    {
                        readings.Add(new TrendGraphReading(
                            !Contains(MeasurementFail.StripLength, converted[i].Measurements.Settings.MeasurementFail),
                            converted[i].Measurements.Settings.StripLengthActual, 0, null));
                    }
                    break;

                case Tolerance.WireSplay:
                    for (int i = 0; i < converted.Count; i++)
                    {
                        readings.Add(new TrendGraphReading(
                            !Contains(MeasurementFail.WireSplay, converted[i].Measurements.Settings.MeasurementFail),
                            converted[i].Measurements.Settings.WireSplayActualFull, 0, null));
                    }
                    break;

                case Tolerance.SealWidth:
                    for (int i = 0; i < converted.Count; i++)
                    {
                        readings.Add(new TrendGraphReading(
                            !Contains(MeasurementFail.SealWidth, converted[i].Measurements.Settings.MeasurementFail),
                            converted[i].Measurements.Settings.SealWidthActual, 0, null));
                    }
                    break;
            }

            return readings;
        }

        /// <summary>
        /// Overall verdict. It starts true and ANDs in one negated flag test per check, so a single
        /// set flag fails the part. The flags that count depend on the mode: in Strip mode, for
        /// example, a seal position failure is ignored and the part still passes. A mode not in the
        /// switch checks nothing and passes.
        /// </summary>
        public static bool Passed(MeasurementsSettings m)
        {
            bool pass = true;
            OtherFail other = m.OtherFail;
            MeasurementFail measfail = m.MeasurementFail;

            switch (m.AnalysisMode)
            {
                case AnalysisMode.Seal:
                    pass &= !LpaOps.Contains(MeasurementFail.SealPosition, measfail);
                    pass &= !LpaOps.Contains(MeasurementFail.SealWidth, measfail);
                    pass &= !LpaOps.Contains(OtherFail.SealOrientation, other);
                    pass &= !LpaOps.Contains(OtherFail.SealPresence, other);
                    pass &= !LpaOps.Contains(OtherFail.OverLength, other);
                    break;

                case AnalysisMode.SealStrip:
                    pass &= !LpaOps.Contains(MeasurementFail.StripLength, measfail);
                    pass &= !LpaOps.Contains(MeasurementFail.WirePosition, measfail);
                    pass &= !LpaOps.Contains(MeasurementFail.SealPosition, measfail);
                    pass &= !LpaOps.Contains(MeasurementFail.WireWidth, measfail);
                    pass &= !LpaOps.Contains(MeasurementFail.WireSplay, measfail);
                    pass &= !LpaOps.Contains(MeasurementFail.SealWidth, measfail);
                    pass &= !LpaOps.Contains(MeasurementFail.EnsureNoSeal, measfail);
                    pass &= !LpaOps.Contains(OtherFail.SealNotFoundInLearn, other);
                    pass &= !LpaOps.Contains(OtherFail.SealPresence, other);
                    pass &= !LpaOps.Contains(OtherFail.SealOrientation, other);
                    pass &= !LpaOps.Contains(OtherFail.OverLength, other);
                    break;

                case AnalysisMode.Strip:
                    pass &= !LpaOps.Contains(MeasurementFail.StripLength, measfail);
                    pass &= !LpaOps.Contains(MeasurementFail.WireWidth, measfail);
                    pass &= !LpaOps.Contains(MeasurementFail.WireSplay, measfail);
                    break;

                // StripSlug checks measurement flags only; no OtherFail flag affects it.
                case AnalysisMode.StripSlug:
                    pass &= !LpaOps.Contains(MeasurementFail.SealPosition, measfail);
                    pass &= !LpaOps.Contains(MeasurementFail.SealWidth, measfail);
                    pass &= !LpaOps.Contains(MeasurementFail.WireWidth, measfail);
                    pass &= !LpaOps.Contains(MeasurementFail.WirePosition, measfail);
                    pass &= !LpaOps.Contains(MeasurementFail.StripLength, measfail);
                    break;
            }

            return pass;
        }

        /// <summary>
        /// Reads the measurement settings if the package has any. With none, the mode falls back to
        /// Seal and null settings are passed on.
        /// </summary>
        public static ScanData GetScanData(IMemoryPackage pkg)
        {
            MeasurementsSettings setting = null;
            if (pkg.Measurements != null)
            {
                setting = pkg.Measurements.Settings;
            }

            return GetScanData(setting != null ? setting.AnalysisMode : AnalysisMode.Seal, setting, pkg.StartData, pkg.WidthData, pkg.FullProfile);
        }

        /// <summary>
        /// Copies the inputs into a new ScanData. Pass is computed only when settings exist;
        /// otherwise it keeps ScanData's default. When a full profile is present, its own width
        /// data replaces wdr, so wdr matters only without a profile.
        /// </summary>
        public static ScanData GetScanData(AnalysisMode mode, MeasurementsSettings ms, WidthDataResponse sdr, WidthDataResponse wdr, FullProfileResponse fp)
        {
            ScanData sd = new ScanData();
            sd.AnalysisMode = mode;
            sd.WidthData = wdr;
            sd.StartData = sdr;
            sd.FullProfile = fp;

            if (ms != null)
            {
                sd.Measurements = ms;
                sd.Pass = LpaOps.Passed(ms);
            }
            if (sd.FullProfile != null)
            {
                sd.WidthData = sd.FullProfile.WidthDataResponse;
            }

            return sd;
        }

        /// <summary>
        /// Tests value's bits against instance. For a one-bit flag the AND is either 0 or value
        /// itself. With value 4 and instance 6 the AND is 4, so the result is true. With instance 3
        /// the AND is 0, so the result is false.
        /// </summary>
        public static bool Contains(MeasurementFail value, MeasurementFail instance)
        {
            return (value & instance) >= value;
        }

        public static bool Contains(OtherFail value, OtherFail instance)
        {
            return (value & instance) >= value;
        }
        #region LPA Counters

        /// <summary>
        /// Adds one package's failures to running counters. OverLength raises Presentation and
        /// Missing raises Missing. When either is set, every per-measurement counter is skipped for
        /// that package. Otherwise each set flag raises its own counter, so one package can raise
        /// several. Seal orientation and seal presence share one counter, raised once even if both
        /// are set. Exactly one of TotalPass or TotalFail is raised, decided by Passed for the
        /// package's mode.
        /// </summary>
        internal static void Increment(ILpaCounters counters, MeasurementsSettings ms)
        {
            MeasurementFail mf = ms.MeasurementFail;
            OtherFail of = ms.OtherFail;

            bool over = LpaOps.Contains(OtherFail.OverLength, of);
            bool miss = LpaOps.Contains(OtherFail.Missing, of);

            if (over)
            {
                counters.Presentation++;
            }

            if (miss)
            {
                counters.Missing++;
            }

            if ((!over) && (!miss))
            {
                bool so = LpaOps.Contains(OtherFail.SealOrientation, of);
                bool sp = LpaOps.Contains(OtherFail.SealPresence, of);

                bool sposition = LpaOps.Contains(MeasurementFail.SealPosition, mf);
                bool swidth = LpaOps.Contains(MeasurementFail.SealWidth, mf);

                if ((so) || (sp))
                {
                    counters.SealPresenceOrientation++;
                }

                if (sposition)
                {
                    counters.SealPosition++;
                }

                if (swidth)
                {
                    counters.SealWidth++;
                }

                if (LpaOps.Contains(MeasurementFail.WireWidth, mf))
                {
                    counters.WireWidth++;
                }

                if (LpaOps.Contains(MeasurementFail.StripLength, mf))
                {
                    counters.StripLength++;
                }

                if (LpaOps.Contains(MeasurementFail.WirePosition, mf))
                {
                    counters.WirePosition++;
                }

                if (LpaOps.Contains(MeasurementFail.WireSplay, mf))
                {
                    counters.WireSplay++;
                }

                if (LpaOps.Contains(MeasurementFail.EnsureNoSeal, mf))
                {
                    counters.EnsureNoSeal++;
                }
            }

            if (LpaOps.Passed(ms))
            {
                counters.TotalPass++;
            }
            else
            {
                counters.TotalFail++;
            }
        }

        /// <summary>
        /// Produces one counters entry per logged package, in order. Each new entry is seeded with
        /// Set from the entry before it and then incremented, so entry i builds on entries 0 to i.
        /// For the first entry, last clamps to 0 and the fresh object is seeded from itself. An
        /// empty list returns null, not an empty array.
        /// </summary>
        public static LpaCounters[] GenerateLoggedCounters(List<ConvertedPackage> logConverted)
        {
            LpaCounters[] counters = new LpaCounters[logConverted.Count];
            if (logConverted.Count == 0)
            {
                return null;
            }

            for (int i = 0; i < logConverted.Count; i++)
            {
                ConvertedPackage pkg = logConverted[i];

                counters[i] = new LpaCounters();
                int last = i - 1;
                if (last < 0)
                {
                    last = 0;
                }
                counters[i].Set(counters[last]);
                LpaOps.Increment(counters[i], pkg.Measurements.Settings);
            }

            return counters;
        }
        #endregion

        /// <summary>
        /// Lazily filled list of the base Response property names, shared by every GetDictionary
        /// call.
        /// </summary>
        private static List<string> _ignoreNames = null;

        /// <summary>
        /// Flattens a response into property-name to string pairs. Properties declared on the base
        /// Response are skipped, Comment excepted, so only members of the runtime type are looked
        /// at. Of those, only a property named Settings is expanded: each public instance property
        /// of its type except Modified becomes an entry holding its ToString text. Null values and
        /// getters that throw are left out, and a repeated name keeps the last value.
        /// </summary>
        public static Dictionary<string, string> GetDictionary(Response r)
        {
            if (_ignoreNames == null)
            {
                PropertyInfo[] _ignoreInfo = typeof(Response).GetProperties();

                _ignoreNames = new List<string>();
                foreach (PropertyInfo name in _ignoreInfo)
                {
                    _ignoreNames.Add(name.Name);
                }
                // Taking Comment off the skip list keeps the base-property filter from excluding
                // it.
                _ignoreNames.Remove("Comment");
            }

            Dictionary<string, string> ret = new Dictionary<string, string>();
            Type type = r.GetType();
            PropertyInfo[] info = type.GetProperties();

            foreach (PropertyInfo pi in info)
            {
                if (!_ignoreNames.Contains(pi.Name))
                {
                    switch (pi.Name)
                    {
                        case "Settings":
                            PropertyInfo[] baseProperties = pi.PropertyType.GetProperties(BindingFlags.Instance | BindingFlags.Public);

                            object instance;
                            object value;
                            foreach (PropertyInfo baseProp in baseProperties)
                            {
                                if (baseProp.Name != "Modified")
                                {
                                    if ((instance = GetValue(pi, r)) != null)
                                    {
                                        if ((value = GetValue(baseProp, instance)) != null)
                                        {
                                            ret[baseProp.Name] = value.ToString();
                                        }
                                    }
                                }
                            }
                            break;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Turns any exception from the getter into null, so one failing property does not abort
        /// GetDictionary.
        /// </summary>
        private static object GetValue(PropertyInfo pi, object instance)
        {
            object value;
            try
            {
                value = pi.GetValue(instance, null);
            }
            catch
            {
                return null;
            }
            return value;
        }

        /// <summary>
        /// Returns fails as a percentage of total, with two decimals and a percent sign. For
        /// example, 3 of 8 is 37.5, which splits into 37 and 5; padding the 5 gives 37.50%. 1 of 4
        /// is exactly 25 and prints with no decimal point, so 25.00% is built instead. A total of
        /// zero or less returns plain 0 with no percent sign.
        /// </summary>
        public static string CalculateScrap(int fails, int total)
        {
            if (total > 0)
            {
                double percent = ((double)fails / (double)total) * 100;
                double round = Math.Round(percent, 2);
                // The invariant culture ensures the decimal separator is a dot, so the split works
                // whatever the system locale.
                string[] split = round.ToString(CultureInfo.InvariantCulture).Split(new char[] { '.' });
                string first = split[0];
                string second;
                if (split.Length == 1)
                {
                    second = "00%";
                }
                else
                {
                    second = split[1].PadRight(2, '0') + "%";
                }
                return first + "." + second;
            }
            else
            {
                return "0";
            }
        }

        /// <summary>
        /// Returns a tolerance's actual value and its allowed band. Most bands run from target
        /// minus lower to target plus upper: a target of 500 with lower 20 and upper 30 gives 480
        /// to 530. Wire splay instead takes its lower and upper limits as absolute values. An
        /// unlisted tolerance returns zero for all three.
        /// </summary>
        public static void GetActualValue(Tolerance t, MeasurementsSettings ms, out int actual, out int lower, out int upper)
        {
            actual = 0;
            lower = 0;
            upper = 0;

            switch (t)
            {
                case Tolerance.SealPosition:
                    actual = ms.SealPositionActual;
                    int target0 = ms.SealPositionTarget;
                    lower = target0 - ms.SealPositionLower;
                    upper = target0 + ms.SealPositionUpper;
                    break;

                case Tolerance.WirePosition:
                    actual = ms.WirePositionActual;
                    int target1 = ms.WirePositionTarget;
                    lower = target1 - ms.WirePositionLower;
                    upper = target1 + ms.WirePositionUpper;
                    break;

                case Tolerance.WireWidth:
                    actual = ms.CondDiamActual;
                    int target2 = ms.CondDiamTarget;
                    lower = target2 - ms.CondDiamLower;
                    upper = target2 + ms.CondDiamUpper;
                    break;

                case Tolerance.StripLength:
                    actual = ms.StripLengthActual;
                    int target3 = ms.StripLengthTarget;
                    lower = target3 - ms.StripLengthLower;
                    upper = target3 + ms.StripLengthUpper;
                    break;

                case Tolerance.WireSplay:
                    actual = ms.WireSplayActualFull;
                    lower = ms.WireSplayLowerLimit;
                    upper = ms.WireSplayUpperLimit;
                    break;

                case Tolerance.SealWidth:
                    actual = ms.SealWidthActual;
                    int target5 = ms.SealWidthTarget;
                    lower = target5 - ms.SealWidthLower;
                    upper = target5 + ms.SealWidthUpper;
                    break;
            }
        }

        /// <summary>
        /// Enforced only when the Pawo option is on; otherwise every profile is accepted.
        /// Tolerances are checked in order and the first problem found is returned. The checks run
        /// in this order: Strip analysis mode, then the auto-learn bits, then the EnsureNoSeal
        /// enable bit.
        /// </summary>
        public static ProfileError ValidProfile(ILpaProfile profile)
        {
            if (LpaOptions.Pawo)
            {
                OtherBits bits;
                EnabledBits eb;

                foreach (MeasurementsSettings ms in profile.Tolerances)
                {
                    if (ms.AnalysisMode == AnalysisMode.Strip)
                    {
                        return ProfileError.AnalysisMode;
                    }

                    bits = ms.OtherBits;
                    // Any one of these four auto-learn bits is enough to reject the profile.
                    if (bits.AutoLearnEnsureNoSeal || bits.AutoLearnSealPosition || bits.AutoLearnSealWidth || bits.AutoLearnWireSplay)
                    {
                        return ProfileError.AutoLearn;
                    }

                    eb = ms.EnabledBits;
                    if (eb.EnsureNoSeal)
                    {
                        return ProfileError.EnsureNoSeal;
                    }
                }
            }

            return ProfileError.None;
        }

        /// <summary>
        /// Settings at or above SupportedVersions.Version27_2_0_0 carry their own counters.
        /// </summary>
        public static bool IsCountersIncluded(MeasurementsSettings ms)
        {
            return ms.Version >= SupportedVersions.Version27_2_0_0;
        }

        /// <summary>
        /// Prefers the counters carried in the latest peeked measurements when their version
        /// includes them. Otherwise, or with no measurements, falls back to the set's own counters.
        /// </summary>
        public static ILpaCounters GetCounters(LpaSet set)
        {
            if (set.MemoryPeek.Measurements != null)
            {
                MeasurementsSettings ms = set.MemoryPeek.Measurements.Settings;
                if(IsCountersIncluded(ms))
                {
                    return ms.Counters;
                }
            }
            return set.Counters;
        }

        /// <summary>
        /// Maps process errors onto error codes. Every value other than None and DisconnectedUsb
        /// becomes ErrorCode.ProcessError.
        /// </summary>
        public static ErrorCode Convert(ProcessError pe)
        {
            switch (pe)
            {
                case ProcessError.None:
                    return ErrorCode.None;

                case ProcessError.DisconnectedUsb:
                    return ErrorCode.DisconnectedUsb;

                default:
                    return ErrorCode.ProcessError;
            }
        }

        /// <summary>
        /// Splits on backslash and on slash, the separator of Mono's file dialogs.
        /// </summary>
        public static string GetFilename(string fullpath)
        {
            // Returns the last segment, so logs\run.lpadb gives run.lpadb. A path ending in a
            // separator gives an empty string, and a path with no separator comes back unchanged.
            string[] split = fullpath.Split(new char[] { '\\', '/' });
            return split[split.Length - 1];
        }

        /// <summary>
        /// Decides whether the log at path matches the live model closely enough to add to it. The
        /// double-inspection setting must match, as must the first set's analysis mode and version.
        /// Any exception, such as an unreadable file or a missing model set, answers false.
        /// </summary>
        public static bool CanAppend(LpaModel model, string path)
        {
            try
            {
                GlobalSettingsResponse gsr;
                MeasurementsResponse meas0;
                MeasurementsResponse meas1;
                LpaDbLogReader.GetResponses(path, out gsr, out meas0, out meas1);

                if (model.MemoryPeek.GlobalSettings.Settings.DoubleInspection != gsr.Settings.DoubleInspection)
                {
                    return false;
                }

                if (meas0.Settings.AnalysisMode != model.Sets[0].MemoryPeek.Measurements.Settings.AnalysisMode)
                {
                    return false;
                }

                if (meas0.Settings.Version != model.Sets[0].MemoryPeek.Measurements.Settings.Version)
                {
                    return false;
                }

                // A null meas1 means the log holds a single set, and in that case model.Sets[1] is
                // never read.
                if (meas1 != null)
                {
                    if (meas1.Settings.AnalysisMode != model.Sets[1].MemoryPeek.Measurements.Settings.AnalysisMode)
                    {
                        return false;
                    }

                    if (meas1.Settings.Version != model.Sets[1].MemoryPeek.Measurements.Settings.Version)
                    {
                        return false;
                    }
                }


                return true;
            }catch
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Process-wide switches that start false and are set by Parse.
    /// </summary>
    public static class LpaOptions
    {
        /// <summary>
        /// Argument spellings that Parse looks for.
        /// </summary>
        public static class Args
        {
            public const string Pawo = "pawo";
            public const string NoIdPoll = "noid";
            public const string NoPasswordForSecrets = "nopwdsecret";
            public const string Realtime = "rt";
            public const string SetupMode = "su";
            public const string AutoUpdate = "au";
        }

        // PAWO standalone mode
        public static bool Pawo = false;

        // disable device id regeneration check
        public static bool NoIdPoll = false;

        // disable pwds for secrets
        public static bool NoPasswordForSecrets = false;

        public static bool Realtime = false;

        public static bool SetupMode = false;

        public static bool AutoUpdate = false;

        public static bool Sollerio = false;

        /// <summary>
        /// Each flag is true only when some argument equals its spelling exactly, case included: rt
        /// turns on Realtime, but RT or -rt does not. Argument order does not matter and unknown
        /// arguments are ignored. Parse does not touch Sollerio.
        /// </summary>
        public static void Parse(string[] args)
        {
            LpaOptions.Pawo = Array.IndexOf<string>(args, LpaOptions.Args.Pawo) > -1;
            LpaOptions.NoIdPoll = Array.IndexOf<string>(args, LpaOptions.Args.NoIdPoll) > -1;
            LpaOptions.NoPasswordForSecrets = Array.IndexOf<string>(args, LpaOptions.Args.NoPasswordForSecrets) > -1;
            LpaOptions.Realtime = Array.IndexOf<string>(args, LpaOptions.Args.Realtime) > -1;
            LpaOptions.SetupMode = Array.IndexOf<string>(args, LpaOptions.Args.SetupMode) > -1;
            LpaOptions.AutoUpdate = Array.IndexOf<string>(args, LpaOptions.Args.AutoUpdate) > -1;
        }
    }

    /// <summary>
    /// Per-device settings; SetPaths gives each id its own file in DirPath.
    /// </summary>
    public class LpaSettings : XmlSettings
    {
        private string _name;
        private int _width = 640;
        private int _height = 480;
        private int _selectedtabindex;
        private System.Drawing.Point _location = new System.Drawing.Point(0, 0);
        private System.Windows.Forms.FormWindowState _formstate;
        private AnchorStyles _anchor = AnchorStyles.Left;
        private List<LpaSetSettings> _sets = new List<LpaSetSettings>();
        private string _logpath;
        
        /// <summary>
        /// Computed from the working directory when the type initialises, so a later change of
        /// directory does not move it. It must stay declared before Colors, because static fields
        /// initialise in text order and the LpaColorSettings constructor reads DirPath.
        /// </summary>
        public static string DirPath = System.Environment.CurrentDirectory + "\\configuration\\";
        public static readonly LpaColorSettings Colors = new LpaColorSettings();

        /// <summary>
        /// Runs after both field initialisers, so Colors exists and is loaded from colors.ini
        /// before any LpaSettings is used.
        /// </summary>
        static LpaSettings()
        {
            Colors.Reload();
        }

        public LpaSettings()
        {
        }

        public LpaSettings(int id) : base(id)
        {
        }

        /// <summary>
        /// For example, id 7 gives DirPath followed by 7.config.
        /// </summary>
        protected override void SetPaths(out string directoryPath, out string filePath)
        {
            directoryPath = LpaSettings.DirPath;
            filePath = directoryPath + this.Id + ".config";
        }

        #region Properties

        /// <summary>
        /// Falls back to LPA when no name, or an empty one, has been set.
        /// </summary>
        public string Name
        {
            get
            {
                if (!string.IsNullOrEmpty(_name))
                {
                    return _name;
                }
                return "LPA";
            }
            set
            {
                _name = value;
            }
        }

        public List<LpaSetSettings> Sets
        {
            get
            {
                return _sets;
            }
            set
            {
                _sets = value;
            }
        }

        public int SelectedTabIndex
        {
            get
            {
                return _selectedtabindex;
            }
            set
            {
                _selectedtabindex = value;
            }
        }

        public int Width
        {
            get
            {
                return _width;
            }
            set
            {
                _width = value;
            }
        }

        public int Height
        {
            get
            {
                return _height;
            }
            set
            {
                _height = value;
            }
        }

        public Point WindowLocation
        {
            get
            {
                return _location;
            }
            set
            {
                _location = value;
            }
        }

        public AnchorStyles ToolLocation
        {
            get
            {
                return _anchor;
            }
            set
            {
                _anchor = value;
            }
        }

        public FormWindowState WindowState
        {
            get
            {
                return _formstate;
            }
            set
            {
                _formstate = value;
            }
        }

        public string LogPath
        {
            get;
            set;
        }

        public string MachineName
        {
            get;
            set;
        }

        public string MachineSideID
        {
            get;
            set;
        }

        public string DefaultPath
        {
            get;
            set;
        }

        public bool AutoLogEnabled
        {
            get;
            set;
        }

        public DateTime LogStartDate
        {
            get;
            set;
        }

        public DateTime LogEndDate
        {
            get;
            set;
        }

        public bool Disabled
        {
            get;
            set;
        }

        public string ProfileFileName
        {
            get;
            set;
        }

        #endregion

        #region General Methods

        /// <summary>
        /// Loads every file in DirPath whose name is an integer followed by .config; other files
        /// are ignored. A file for id 0 is deleted instead of loaded. Files that fail to load are
        /// skipped, so the result can be shorter than the file count, and a missing directory gives
        /// an empty array.
        /// </summary>
        public static LpaSettings[] GetDeviceIds()
        {
            List<LpaSettings> ids = new List<LpaSettings>();

            if (Directory.Exists(LpaSettings.DirPath))
            {
                string[] files = Directory.GetFiles(LpaSettings.DirPath, "*.config");

                foreach (string file in files)
                {
                    string name = Path.GetFileName(file);

                    int id;
                    if (int.TryParse(name.Replace(".config", ""), out id))
                    {
                        if (id == 0)
                        {
                            File.Delete(file);
                        }
                        else
                        {
                            Parse(id, ids);
                        }
                    }
                }
            }

            return ids.ToArray();
        }

        /// <summary>
        /// Any exception from construction or Reload is swallowed, which leaves that id out of the
        /// list.
        /// </summary>
        private static void Parse(int id, List<LpaSettings> ids)
        {
            try
            {
                LpaSettings settings = new LpaSettings(id);
                settings.Reload();
                ids.Add(settings);
            }
            catch
            {
            }
        }

        #endregion

        /// <summary>
        /// Placement of a set's popups; the first and second popup each keep their own location and
        /// size.
        /// </summary>
        public class LpaSetSettings : Talrenix.PcControls.IPopupSettings
        {
            private Point _location = new Point(0, 0);
            private Point _location2 = new Point(0, 0);
            /// <summary>
            /// Both sizes start at DefaultPopupSize, 192 by 145.
            /// </summary>
            private Size _size = DefaultPopupSize;
            private Size _size2 = DefaultPopupSize;
            /// <summary>
            /// A value of 1 means fully opaque.
            /// </summary>
            private double _opacity = 1;
            private bool _show = true;
            private bool _popup;

            public static readonly Size DefaultPopupSize = new Size(192, 145);

            public LpaSetSettings()
            {
            }

            #region IPopupSettings Members

            public bool UsePopup
            {
                get
                {
                    return _popup;
                }
                set
                {
                    _popup = value;
                }
            }

            public Point PopupLocation
            {
                get
                {
                    return _location;
                }
                set
                {
                    _location = value;
                }
            }

            public Size PopupSize
            {
                get
                {
                    return _size;
                }
                set
                {
                    _size = value;
                }
            }

            public double PopupOpacity
            {
                get
                {
                    return _opacity;
                }
                set
                {
                    _opacity = value;
                }
            }

            public bool ShowButtons
            {
                get
                {
                    return _show;
                }
                set
                {
                    _show = value;
                }
            }

            public Size PopupSize2
            {
                get
                {
                    return _size2;
                }
                set
                {
                    _size2 = value;
                }
            }

            public Point PopupLocation2
            {
                get
                {
                    return _location2;
                }
                set
                {
                    _location2 = value;
                }
            }

            public bool ReversePlot
            {
                get;
                set;
            }

            public bool ReversePlot2
            {
                get;
                set;
            }
            #endregion
        }
    }

    /// <summary>
    /// Colour configuration kept in colors.ini in DirPath. Each key names a colour field and its
    /// value is an integer ARGB colour.
    /// </summary>
    public class LpaColorSettings : IniConfigurationSource
    {
        protected override string GetNewConfigurationName()
        {
            return "Colors";
        }

        public LpaColorSettings() : base(LpaSettings.DirPath + "colors.ini")
        {

        }

        readonly TrendGraphColors _trendColors = new TrendGraphColors();
        readonly ScanImageColors _imageColors = new ScanImageColors();

        public TrendGraphColors TrendColors
        {
            get
            {
                return _trendColors;
            }
        }

        public ScanImageColors ImageColors
        {
            get
            {
                return _imageColors;
            }
        }

        /// <summary>
        /// Parallel arrays in which value i belongs to name i; Save and ParseColors rely on that
        /// pairing.
        /// </summary>
        string[] _colornames;
        int[] _colorvalues;

        /// <summary>
        /// Reads the file, takes every key, parses its text as an integer and then applies the
        /// colours. int.Parse throws on text that is not an integer, so one bad entry stops the
        /// reload.
        /// </summary>
        public override void Reload()
        {
            base.Reload();
            _colornames = this.GetKeys();
            _colorvalues = new int[_colornames.Length];

            for (int i = 0; i < _colorvalues.Length; i++)
            {
                _colorvalues[i] = int.Parse(this[_colornames[i]]);
            }
            ParseColors();
        }

        /// <summary>
        /// Writes the current values back under their names, reapplies them to the colour objects
        /// and then saves the file. It needs a prior Reload, because it loops over the names loaded
        /// there.
        /// </summary>
        public override void Save()
        {
            for (int i = 0; i < _colornames.Length; i++)
            {
                this[_colornames[i]] = _colorvalues[i].ToString();
            }
            ParseColors();
            base.Save();
        }

        /// <summary>
        /// Splits each key at its dots. The first part picks the trend or image colour object by
        /// matching the type names held by BaseColorChooser. The second part names a public field,
        /// which is set to Color.FromArgb of the value; a value of -1, for example, gives opaque
        /// white. Keys whose type or field is not found are skipped.
        /// </summary>
        private void ParseColors()
        {
            if (_colornames.Length > 0)
            {
                Type trend = Talrenix.Lpa.Controls.BaseColorChooser._trendType;
                Type image = Talrenix.Lpa.Controls.BaseColorChooser._imageType;

                for (int i = 0; i < _colornames.Length; i++)
                {
                    string[] names = _colornames[i].Split(new char[] { '.' });
                    if (string.Equals(names[0], trend.Name))
                    {
                        FieldInfo value = trend.GetField(names[1]);
                        if (value != null)
                        {
                            value.SetValue(_trendColors, Color.FromArgb(_colorvalues[i]));
                        }
                    }
                    else if (string.Equals(names[0], image.Name))
                    {
                        FieldInfo value = image.GetField(names[1]);
                        if (value != null)
                        {
                            value.SetValue(_imageColors, Color.FromArgb(_colorvalues[i]));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A replacement array must have the same length as ColorNames, because Save indexes it by
        /// name position.
        /// </summary>
        public int[] ColorValues
        {
            get
            {
                return _colorvalues;
            }
            set
            {
                _colorvalues = value;
            }
        }

        public string[] ColorNames
        {
            get
            {
                return _colornames;
            }
            set
            {
                _colornames = value;
            }
        }
    }
}
