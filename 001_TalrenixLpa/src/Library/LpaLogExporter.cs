/*
 * Exports a list of converted log entries to a CSV file on a background thread. Each entry's
 * measurements are turned into a label-to-value dictionary by LpaOps.GetDictionary; the first
 * entry's keys become the header after DateTime and Comment columns, and every entry adds one row.
 * While writing, fail values are grouped by wire number, and after the last row CalculateFails
 * appends per-wire counts of each MeasurementFail and OtherFail member. Progress and completion
 * are reported through the base class events, and Cancel stops the loop between entries.
 */
using System;
using System.IO;
using System.Threading;
using System.Reflection;
using System.Collections.Generic;
using System.Windows.Forms;
using Talrenix.Communications;
using Talrenix.Utilities;
using Talrenix.Lpa.Protocol;

namespace Talrenix.Lpa.Library
{
    public class LpaLogExporter : LogExporter
    {
        List<ConvertedPackage> _entries;
        const string DateTimeLabel = "DateTime";
        const string CommentLabel = "Comment";


        public LpaLogExporter(string path, List<ConvertedPackage> logentries, Control c) : base(path,c) 
        {
            _entries = logentries;
        }

        public override void Start()
        {
            Thread thrd = new Thread(() =>
            {
                // fails[w - 1] collects the MeasurementFail and OtherFail of every entry whose
                // WireNumber is w.
                List<List<Enum>> fails = new List<List<Enum>>();

                running = true;
                using (StreamWriter writer = new StreamWriter(path))
                {
                    writer.AutoFlush = false;
                    bool first = true;
                    current = 0;
                    while (current < _entries.Count)
                    {
                        // Cancel is checked once per entry; returning here skips the fail summary
                        // and ThrowFinishedEvent.
                        if (!running)
                        {
                            writer.Close();
                            return;

                        }
                        int index = 0;
                        ConvertedPackage entry = _entries[current];
                        // Only the first entry's keys form the header, so columns line up only
                        // while every entry's dictionary yields the same keys in the same order.
                        Dictionary<string, string> dict = LpaOps.GetDictionary(entry.Measurements);
                        if (first)
                        {
                            writer.Write("\"" + DateTimeLabel + "\"" + ",");
                            writer.Write("\"" + CommentLabel + "\"" + ",");
                            foreach (string label in dict.Keys)
                            {
                                writer.Write("\"" + label + "\"");
                                // A comma follows every label except the last: with 3 keys, index
                                // reaches 1 and 2 before a comma and 3 at the end.
                                if (++index != dict.Count)
                                    writer.Write(',');
                            }
                            writer.WriteLine();
                            first = false;
                        }
                        index = 0;
                        writer.Write("\"" + entry.DateTime + "\",");
                        // A null or empty comment still writes an empty quoted field, keeping the
                        // column count fixed.
                        writer.Write(string.IsNullOrEmpty(entry.Comment)? "\"\"," : "\"" + entry.Comment + "\",");
                        foreach (string label in dict.Keys)
                        {
                            writer.Write("\"" + dict[label] + "\"");
                            if (++index != dict.Count)
                                writer.Write(',');
                        }
                        writer.WriteLine();
                        MeasurementsSettings settings = entry.Measurements.Settings;
                        // Grows the list so index WireNumber - 1 exists; a first entry on wire 3
                        // adds three lists, leaving wires 1 and 2 empty. A WireNumber below 1
                        // throws.
                        while (fails.Count < settings.WireNumber)
                        {
                            fails.Add(new List<Enum>());
                        }
                        fails[settings.WireNumber - 1].Add(settings.MeasurementFail);
                        fails[settings.WireNumber - 1].Add(settings.OtherFail);
                        base.ThrowEntryParsedEvent();
                        current++;
                    }
                    CalculateFails(writer, fails);
                }
                running = false;
                base.ThrowFinishedEvent();
            });
            thrd.Name = "LpaLogExporter.Start";
            thrd.Priority = ThreadPriority.BelowNormal;
            thrd.IsBackground = true;
            thrd.Start();
        }

        public override void Cancel()
        {
            running = false;
        }

        /// <summary>
        /// For each wire and each member of both enums, counts the stored values that
        /// CommOps.Contains matches to that member, then writes a blank line followed by a "Wire n"
        /// block of Name,count lines for each wire.
        /// </summary>
        static void CalculateFails(StreamWriter writer, List<List<Enum>> fails)
        {
            FieldInfo[] mfields = typeof(MeasurementFail).GetFields(BindingFlags.Public | BindingFlags.Static);
            FieldInfo[] ofields = typeof(OtherFail).GetFields(BindingFlags.Public | BindingFlags.Static);
            int[,] mCounters = new int[fails.Count, mfields.Length];
            int[,] oCounters = new int[fails.Count, ofields.Length];

            for (int i = 0; i < fails.Count; i++)
            {
                // Each wire's list mixes both enum types, so every stored value is tested against
                // the members of both.
                foreach (Enum fail in fails[i])
                {
                    for (int j = 0; j < mfields.Length; j++)
                    {
                        MeasurementFail f = (MeasurementFail)mfields[j].GetValue(null);
                        if (CommOps.Contains(f, fail))
                        {
                            mCounters[i, j]++;
                        }
                    }
                    for (int j = 0; j < ofields.Length; j++)
                    {
                        OtherFail f = (OtherFail)ofields[j].GetValue(null);
                        if (CommOps.Contains(f, fail))
                        {
                            oCounters[i, j]++;
                        }
                    }
                }
            }

            writer.WriteLine();
            for (int i = 0; i < fails.Count; i++)
            {
                writer.WriteLine(); writer.WriteLine("Wire " + (i + 1));
                for (int j = 0; j < mfields.Length; j++)
                {
                    writer.Write(mfields[j].Name);
                    writer.Write(',');
                    writer.WriteLine(mCounters[i, j]);
                }
                for (int j = 0; j < ofields.Length; j++)
                {
                    writer.Write(ofields[j].Name);
                    writer.Write(',');
                    writer.WriteLine(oCounters[i, j]);
                }
            }
        }

    }
}
