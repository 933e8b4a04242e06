/*
 * Exports log entries to a CSV file on a background thread. Each row holds the date, time,
 * comment, wire number, one count per LpaCounters fail property, lower/actual/upper triples for
 * seven tolerance measures and the raw settings text. Column names for fails and tolerances are
 * gathered by reflection once and cached in static fields. Counters for all entries are computed
 * up front by LpaOps.GenerateLoggedCounters and read by entry position. Any exception goes to
 * ExceptionThrown, and the finally block closes the file and raises the finished event whether the
 * export completes, is cancelled or fails.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using System.Reflection;
using Talrenix.Lpa.Protocol;
using Talrenix.Utilities;
using System.Windows.Forms;

namespace Talrenix.Lpa.Library
{
    public class LpaMinimalExporter : LogExporter
    {
        static readonly Type CountersType = typeof(LpaCounters);
        /// <summary>
        /// Lazy caches filled on first use and shared by every instance.
        /// </summary>
        static PropertyInfo[] _tolprops;
        static string[] _failnames;
        List<ConvertedPackage> _entries;

        public event EventHandler ExceptionThrown;

        /// <summary>
        /// Built once; the header column order follows the order GetProperties returns.
        /// </summary>
        static PropertyInfo[] ToleranceProps
        {
            get
            {
                if (_tolprops == null)
                {
                    PropertyInfo[] props = typeof(MeasurementsSettings).GetProperties();
                    List<PropertyInfo> ret = new List<PropertyInfo>(props.Length);

                    foreach (PropertyInfo prop in props)
                    {
                        string name = prop.Name;
                        // This is a case-sensitive substring test, so names like
                        // WireSplayActualFull or WireSplayLowerLimit also match.
                        if (name.IndexOf("Lower") > -1 ||
                            name.IndexOf("Upper") > -1 ||
                            name.IndexOf("Actual") > -1 ||
                            name.IndexOf("Target") > -1)
                        {
                            ret.Add(prop);
                        }
                    }
                    _tolprops = ret.ToArray();
                }
                return _tolprops;
            }
        }

        static string[] FailNames
        {
            get
            {
                if (_failnames == null)
                {
                    // Every public instance property of LpaCounters except Pass, Fail and Parts is
                    // taken as a fail column name.
                    PropertyInfo[] props = CountersType.GetProperties(BindingFlags.Public | BindingFlags.Instance);
                    List<string> ret = new List<string>();
                    foreach (PropertyInfo prop in props)
                    {
                        string name = prop.Name;
                        switch (name)
                        {
                            case "Pass":
                            case "Fail":
                            case "Parts":
                                continue;
                            default:
                                ret.Add(prop.Name);
                                break;
                        }
                    }
                    _failnames = ret.ToArray();
                }
                return _failnames;
            }
        }

        public LpaMinimalExporter(string path, List<ConvertedPackage> logentries, Control c): base(path,c )
        {
            _entries = logentries;
        }

        public override void Cancel()
        {
            running = false;
        }

        public override void Start()
        {
            Thread thrd = new Thread(() =>
            {
                running = true;
                // This is read with counters[current] below, so it must hold at least one element
                // per entry.
                LpaCounters[] counters = LpaOps.GenerateLoggedCounters(_entries);

                // Declared outside try so finally can close it even when a later write throws; it
                // stays null if the constructor fails.
                StreamWriter writer = null;
                try
                {
                    writer = new StreamWriter(path);
                    bool first = true;
                    current = 0;
                    while (current < _entries.Count)
                    {
                        // The return exits through finally, so on cancel the writer is closed
                        // again and the finished event still fires.
                        if (!running)
                        {
                            writer.Close();
                            return;

                        }

                        ConvertedPackage entry = _entries[current];
                        if (first)
                        {
                            first = false;
                            writer.Write("\"Date\",\"Time\",\"Comment\",\"WireNumber\",");
                            foreach (string label in FailNames)
                            {
                                writer.Write("\"");
                                writer.Write(label);
                                writer.Write("Fail");
                                writer.Write("\",");
                            }
                            // Properties whose lowercased name contains target get no header
                            // column. Header names come from reflection, but row cells come from
                            // the seven fixed ConvertToFiendly calls below, so the two are
                            // produced independently.
                            foreach (PropertyInfo tolprop in ToleranceProps)
                            {
                                if (!tolprop.Name.ToLower().Contains("target"))
                                {
                                    writer.Write("\"");
                                    writer.Write(tolprop.Name);
                                    writer.Write("\",");
                                }
                            }
                            writer.WriteLine("\"Raw\"");
                        }
                        MeasurementsSettings s = entry.Measurements.Settings;

                        // ToShortDateString and ToLongTimeString follow the current culture's
                        // formats.
                        writer.Write("\"" + entry.DateTime.ToShortDateString() + "\",");
                        writer.Write("\"" + entry.DateTime.ToLongTimeString() + "\",");
                        // A null comment concatenates as an empty string, giving an empty quoted
                        // field.
                        writer.Write("\"" + entry.Comment + "\",");
                        writer.Write("\"" + s.WireNumber + "\",");
                        foreach (string label in FailNames)
                        {
                            // Labels come from this same type's properties; a name it cannot
                            // resolve writes 0.
                            PropertyInfo prop = CountersType.GetProperty(label);
                            if (prop == null)
                            {
                                writer.Write("\"0\"" + ",");
                            }
                            else
                            {
                                writer.Write("\"" + prop.GetValue(counters[current], null) + "\",");
                            }
                        }

                        float actual = s.SealPositionActual;
                        float lower = s.SealPositionLower;
                        float upper = s.SealPositionUpper;
                        float target = s.SealPositionTarget;
                        string[] output;

                        // Each call yields three quoted cells, each ending in a comma, so the Raw
                        // column can follow the last group.
                        output = ConvertToFiendly(actual, lower, upper, target, "SealPosition");
                        writer.Write(output[0]);
                        writer.Write(output[1]);
                        writer.Write(output[2]);

                        actual = s.SealWidthActual;
                        lower = s.SealWidthLower;
                        upper = s.SealWidthUpper;
                        target = s.SealWidthTarget;
                        output = ConvertToFiendly(actual, lower, upper, target, "SealWidth");
                        writer.Write(output[0]);
                        writer.Write(output[1]);
                        writer.Write(output[2]);

                        actual = s.WirePositionActual;
                        lower = s.WirePositionLower;
                        upper = s.WirePositionUpper;
                        target = s.WirePositionTarget;
                        output = ConvertToFiendly(actual, lower, upper, target, "WirePosition");
                        writer.Write(output[0]);
                        writer.Write(output[1]);
                        writer.Write(output[2]);

                        actual = s.CondDiamActual;
                        lower = s.CondDiamLower;
                        upper = s.CondDiamUpper;
                        target = s.CondDiamTarget;
                        // The CondDiam values are written under the WireWidth name, which switches
                        // ConvertToFiendly to a step of 1.
                        output = ConvertToFiendly(actual, lower, upper, target, "WireWidth");
                        writer.Write(output[0]);
                        writer.Write(output[1]);
                        writer.Write(output[2]);

                        actual = s.StripLengthActual;
                        lower = s.StripLengthLower;
                        upper = s.StripLengthUpper;
                        target = s.StripLengthTarget;
                        output = ConvertToFiendly(actual, lower, upper, target, "StripLength");
                        writer.Write(output[0]);
                        writer.Write(output[1]);
                        writer.Write(output[2]);

                        actual = s.WireSplayActual;
                        lower = s.WireSplayLower;
                        upper = s.WireSplayUpper;
                        target = s.WireSplayTarget;
                        output = ConvertToFiendly(actual, lower, upper, target, "WireSplay");
                        writer.Write(output[0]);
                        writer.Write(output[1]);
                        writer.Write(output[2]);

                        actual = s.WireSplayActualFull;
                        lower = s.WireSplayLowerLimit;
                        upper = s.WireSplayUpperLimit;
                        target = s.WireSplayTarget;
                        // The second WireSplay group passes 0 as lower, so its first cell is the
                        // target times 1; with target 10 and upper limit 3 the cells are 10.000,
                        // the actual value, and 13.000.
                        output = ConvertToFiendly(actual, 0, upper, target, "WireSplay");
                        writer.Write(output[0]);
                        writer.Write(output[1]);
                        writer.Write(output[2]);

                        writer.WriteLine("\"" + s.ToString() + "\"");
                        base.ThrowEntryParsedEvent();

                        current++;
                    }

                }
                catch (Exception exc)
                {
                    // The exception object is passed as the sender and the event args are null.
                    if (ExceptionThrown != null)
                    {
                        ExceptionThrown(exc, null);
                    }
                    // Returning still runs finally, which closes the writer and raises the
                    // finished event.
                    return;
                }
                finally
                {
                    if (writer != null)
                    {
                        writer.Close();
                    }
                    // running is cleared on every exit path, including after an exception.
                    running = false;
                    base.ThrowFinishedEvent();
                }

            });
            thrd.Priority = ThreadPriority.BelowNormal;
            thrd.IsBackground = true;
            thrd.Name = "LpaMinimalExporter.Start";
            thrd.Start();
            
        }

        /// <summary>
        /// Scales the lower bound, actual value and upper bound by a step of 0.125, or 1 when the
        /// name contains width or splay. For SealPosition with target 40, lower 4, upper 4 and
        /// actual 41: (40 - 4) * 0.125 = 4.500, 41 * 0.125 = 5.125, (40 + 4) * 0.125 = 5.500. Lower
        /// and upper act as offsets from the target.
        /// </summary>
        private string[] ConvertToFiendly(float actual, float lower, float upper, float target, string propName)
        {
            string[] output = new string[3];
            double value;
            string formatted;
            double fixedStep = 0.125;
            if (propName.ToLower().Contains("width") || propName.ToLower().Contains("splay"))
            {
                fixedStep = 1;
            }
            value = (target - lower) * fixedStep;
            formatted = (value).ToString("0.000");
            output[0] = "\"" + formatted + "\",";

            value = (actual) * fixedStep;
            formatted = (value).ToString("0.000");
            output[1] = "\"" + formatted + "\",";

            value = (target + upper) * fixedStep;
            formatted = (value).ToString("0.000");
            output[2] = "\"" + formatted + "\",";
            return output;
        }
	}
}
