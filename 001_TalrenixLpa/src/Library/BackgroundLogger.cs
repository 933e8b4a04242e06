/*
 * Collects failed-measurement records from connections and periodically writes them to a CSV file.
 * Bind subscribes to a Connection's ObjectParsed event. Each parsed Block whose measurements
 * report a failure becomes one quoted CSV line, pushed to the front of _entries under a lock on
 * that list. A timer armed by Start calls DumpLog, which merges the pending lines with those
 * already in the file, rewrites the file under the header and clears the pending list. Dispose
 * runs one last dump.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.IO;
using System.Text.RegularExpressions;
using Talrenix.Communications;
using Talrenix.Lpa.Imaging;
using Talrenix.Lpa.Protocol;

namespace Talrenix.Lpa.Library
{
    public class BackgroundLogger : IDisposable
    {
        /// <summary>
        /// Raised from DumpLog with the caught exception as sender and null event args. It can fire
        /// on the timer's thread.
        /// </summary>
        public event EventHandler ExceptionThrown;

        public const string Extension = ".csv";

        /// <summary>
        /// Period of the dump timer in milliseconds: 15000 ms is 15 seconds.
        /// </summary>
        const int DumpInterval = 15000;

        /// <summary>
        /// The column order must match GenerateEntry. DumpLog also searches the first line of an
        /// existing file for this exact string to decide whether the file's lines can be merged.
        /// </summary>
        const string Header = "\"Date\",\"Time\",\"Device\",\"WireNumber\",\"Faults\",\"Cond Diameter Enable\",\"Cond Diameter Lower\",\"Cond Diamete Target\",\"Cond Diamter Actual\",\"Cond Diamete Upper\""
            +",\"Strip Length Enable\",\"Strip Length Lower\",\"Strip Length Target\",\"Strip Length Actual\",\"Strip Length Upper\""
            +",\"Seal Position Enable\",\"Seal Position Lower\",\"Seal Position Target\",\"Seal Position Actual\",\"Seal Position Upper\""
            +",\"Seal Width Enable\",\"Seal Width Lower\",\"Seal Width Target\",\"Seal Width Actual\",\"Seal Width Upper\""
            +",\"Wire Splay Enable\",\"Wire Splay Upper\",\"Wire Splay Actual\""
            +",\"Wire Position Enable\",\"Wire Position Lower\",\"Wire Position Target\",\"Wire Position Actual\",\"Wire Position Upper\""
            +",\"Part Number\"";

        /// <summary>
        /// The part number is read from this file for every entry that is logged.
        /// </summary>
        string _partNumberPath = AppDomain.CurrentDomain.BaseDirectory + "\\Part-Number.txt";

        /// <summary>
        /// Holds the pending lines, newest first, because OnObjectParsed uses AddFirst. The list is
        /// also the lock object that OnObjectParsed and DumpLog share.
        /// </summary>
        LinkedList<String> _entries = new LinkedList<String>();

        /// <summary>
        /// Maximum number of lines per file. With Cycle on, the oldest lines beyond this count are
        /// dropped. With Cycle off, a file that already holds this many lines causes the log to
        /// move to a new numbered file name.
        /// </summary>
        int _split = 5000;
        public int Split { get { return _split; } set { _split = value; } }

        bool _cycle;
        public bool Cycle { get { return _cycle; } set { _cycle = value; } }

        string _path;

        Timer _dumptimer;

        public BackgroundLogger()
        {
            // A due time and period of -1 create the timer disabled, so nothing is dumped until
            // Start.
            _dumptimer = new Timer(new TimerCallback(DumpLog), null, -1, -1);
        }

        public BackgroundLogger(String path) : this()
        {
            _path = path;
        }

        public void SetPath(String path)
        {
            _path = path;
        }

        public void Start()
        {
            // The first dump comes after 15 s and then every 15 s.
            _dumptimer.Change(DumpInterval, DumpInterval);
        }

        public void Stop()
        {
            // Disables the timer; pending entries stay in memory until the next DumpLog call, for
            // example from Dispose.
            _dumptimer.Change(-1, -1);
        }

        public void Dispose()
        {
            // Writes out any pending entries before the timer is released.
            DumpLog(null);

            if (_dumptimer != null)
                _dumptimer.Dispose();

            GC.SuppressFinalize(this);
        }

        void DumpLog(object state)
        {
            // Both of these early returns happen before the lock is taken.
            if (String.IsNullOrEmpty(_path))
                return;

            if (_entries.Count == 0)
                return;

            try
            {
                // The lock is taken inside try, so finally releases it even on failure.
                // OnObjectParsed adds entries under this lock.
                Monitor.Enter(_entries);

                // Allow logging to occur with new file if existing file was missing.

                if (File.Exists(_path))
                {
                    // Find entries already in file
                    LinkedList<String> inFile = new LinkedList<String>();
                    // Set when the first line lacks the header. The file's lines are then
                    // discarded instead of merged.
                    bool fileCorrupt = false;

                    using (StreamReader sr = new StreamReader(_path))
                    {
                        // Need to check header first in case this file already has the header
                        String entry = sr.ReadLine();
                        // The header only has to occur somewhere within the first line, not match
                        // it exactly.
                        if (entry != null && entry.IndexOf(Header) >= 0)
                        {
                            while ((entry = sr.ReadLine()) != null)
                                inFile.AddLast(entry);
                        }
                        else
                        {
                            fileCorrupt = true;
                        }
                    }

                    if (fileCorrupt == true)
                    {
                        // The file is deleted and inFile stays empty, so only the pending entries
                        // are written to a fresh file.
                        File.Delete(_path);
                    }

                    // order is reverse in case of cycling. _entries starts out in reverse order, we need to munge inFile order to match
                    if (_cycle)
                    {
                        // File lines are appended after the pending lines, which keeps the newest
                        // first. For example, pending [C] and file [B, A] give [C, B, A].
                        foreach (String s in inFile)
                            _entries.AddLast(s);

                        // Trims from the oldest end. For example, with Split 5000, three new lines
                        // plus 4999 file lines leave the 5000 newest.
                        while (_entries.Count > _split)
                            _entries.RemoveLast();
                    }
                    else
                    {
                        // not cycling
                        if (inFile.Count < _split)
                            foreach (String s in inFile)
                                _entries.AddLast(s);
                        else
                        {
                            // create new file
                            // add counter to filename
                            String head = "";
                            // This branch is reached when not cycling and the file already has at
                            // least Split lines. The existing file is left as it is and its lines
                            // are not merged; the pending entries go to a new path with a counter.
                            // The directory part is rebuilt from both kinds of slash using the
                            // platform separator.
                            String[] parts = _path.Split('\\', '/');

                            // Add all directories to head
                            for (int i = 0; i < parts.Length - 1; i++)
                                head += parts[i] + Path.DirectorySeparatorChar;

                            // Remove any existing counter from the filename
                            String name = Regex.Replace(parts[parts.Length - 1], @"\(.*\)", "");
                            // A previous "(n)" counter is stripped before splitting on dots. The
                            // name needs at least one dot, because parts.Length - 2 is used next.
                            parts = name.Split('.');

                            // Append # of files
                            String[] files = Directory.GetFiles(head, parts[parts.Length - 2] + "*");

                            // For example, logs\fails(2).csv becomes fails.csv. If the pattern
                            // fails* matches fails.csv, fails(1).csv and fails(2).csv, the new
                            // path is logs\fails(3).csv. The extension always comes from the
                            // Extension constant.
                            _path = head + parts[0] + '(' + files.Length + ')' + Extension;
                        }
                    }
                }

                // Write new file
                using (StreamWriter sw = new StreamWriter(_path))
                {
                    // The whole file is replaced: the header is followed by the merged entries,
                    // because StreamWriter(path) overwrites an existing file.
                    sw.WriteLine(Header);

                    foreach (String str in _entries)
                        sw.WriteLine(str);
                }

                // Cleared only after the write completes; if anything above throws, the entries
                // stay pending.
                _entries.Clear();
            }
            catch (Exception ex)
            {
                // Exceptions go to ExceptionThrown instead of propagating out of the timer
                // callback; with no subscriber they are dropped.
                if (ExceptionThrown != null)
                    ExceptionThrown(ex, null);
            }
            finally
            {
                Monitor.Exit(_entries);
            }
        }

        public void Bind(Connection c)
        {
            if (c != null)
            {
                // Removing the handler first keeps repeated Bind calls from subscribing it twice.
                c.ObjectParsed -= OnObjectParsed;
                c.ObjectParsed += OnObjectParsed;

                // When the connection closes, Unbind removes the ObjectParsed handler.
                c.ConnectionClosed += new EventHandler(OnConnectionClosed);
            }
        }

        void OnConnectionClosed(object sender, EventArgs e)
        {
            Unbind(sender as Connection);
        }

        public void Unbind(Connection c)
        {
            if (c != null)
            {
                c.ObjectParsed -= OnObjectParsed;
            }
        }

        /// <summary>
        /// Returns the first line of the part-number file, or "" when the file is absent or empty.
        /// Because it runs for each logged entry, a change to the file applies from the next entry
        /// on.
        /// </summary>
        public String ReadPartNumber()
        {
            if (File.Exists(_partNumberPath))
            {
                using (StreamReader reader = new StreamReader(_partNumberPath))
                {
                    String pn = reader.ReadLine();

                    // An empty file gives no line, so the part number is empty.
                    if (pn == null)
                    {
                        pn = "";
                    }
                    return pn;
                }
            }
            
            return "";
        }

        void OnObjectParsed(object sender, object obj)
        {
            // The exact type is compared, so only Block objects are logged and subclasses are
            // skipped.
            if (obj.GetType() == typeof(Block))
            {
                Block block = (Block)obj;
                Connection c = sender as Connection;

                if (c == null)
                    return;
                String pn = ReadPartNumber();

                MeasurementsResponse mr = block.Measurements;

                // A line is queued only when measurements exist and report an other-fail or a
                // measurement-fail flag, so passing results are not logged.
                if (mr != null)
                    if (mr.Settings.OtherFail != OtherFail.None || mr.Settings.MeasurementFail != MeasurementFail.None)
                        lock (_entries)
                            _entries.AddFirst(GenerateEntry(c, mr.Settings, pn));
            }
        }

        /// <summary>
        /// Builds one CSV line in Header column order, every value quoted.
        /// </summary>
        static String GenerateEntry(Connection c, MeasurementsSettings ms, String partNumber)
        {
            StringBuilder sb = new StringBuilder();
            // One timestamp supplies both the date and the time columns, formatted with the
            // current culture.
            DateTime now = DateTime.Now;

            sb.Append('\"');
            sb.Append(now.ToShortDateString());
            sb.Append("\",\"");
            sb.Append(now.ToLongTimeString());
            sb.Append("\",\"");
            sb.Append(c.ToString());
            sb.Append("\",\"");
            sb.Append(ms.WireNumber.ToString());
            sb.Append("\",\"");
            
            if (ms.MeasurementFail != MeasurementFail.None)
            {
                // Commas are removed from the enum text, so a combined value written as "A, B"
                // becomes "A B".
                String tempMeasurementFail = ms.MeasurementFail.ToString().Replace(",", "");

                // work around - known issue that the measurement fail should be "Conductor Diameter"
                if (tempMeasurementFail.Contains("WireWidth"))
                {
                    tempMeasurementFail = tempMeasurementFail.Replace("WireWidth", "Conductor Diameter");
                }                

                sb.Append(tempMeasurementFail);
            }
            // Other failures are appended as space-prefixed words in the same quoted Faults field.
            // Both seal flags map to the single word SealPresenceOrientation.
            if (LpaOps.Contains(OtherFail.SealPresence, ms.OtherFail) || LpaOps.Contains(OtherFail.SealOrientation, ms.OtherFail))
                sb.Append(" SealPresenceOrientation");
            if (LpaOps.Contains(OtherFail.Missing, ms.OtherFail))
                sb.Append(" Missing");
            if (LpaOps.Contains(OtherFail.OverLength, ms.OtherFail))
                sb.Append(" Presentation");
            
            sb.Append('\"');
            sb.Append(',');

            sb.Append('\"');
            // Each measurement group writes its enable bit first, then lower, target, actual and
            // upper, in the same order as the header.
            sb.Append(ms.EnabledBits.WireWidth.ToString());
            sb.Append("\",\"");
            sb.Append(ms.CondDiamLower.ToString());
            sb.Append("\",\"");
            sb.Append(ms.CondDiamTarget.ToString());
            sb.Append("\",\"");
            sb.Append(ms.CondDiamActual.ToString());
            sb.Append("\",\"");
            sb.Append(ms.CondDiamUpper.ToString());
            sb.Append("\",");

            //2
            sb.Append('\"');
            sb.Append(ms.EnabledBits.StripLength.ToString());            
            sb.Append("\",\"");
            sb.Append(ms.StripLengthLower.ToString());
            sb.Append("\",\"");
            sb.Append(ms.StripLengthTarget.ToString());
            sb.Append("\",\"");
            sb.Append(ms.StripLengthActual.ToString());
            sb.Append("\",\"");
            sb.Append(ms.StripLengthUpper.ToString());
            sb.Append("\",");

            //3
            sb.Append('\"');
            sb.Append(ms.EnabledBits.SealPosition.ToString());
            sb.Append("\",\"");
            sb.Append(ms.SealPositionLower.ToString());
            sb.Append("\",\"");
            sb.Append(ms.SealPositionTarget.ToString());
            sb.Append("\",\"");
            sb.Append(ms.SealPositionActual.ToString());
            sb.Append("\",\"");
            sb.Append(ms.SealPositionUpper.ToString());
            sb.Append("\",");

            //4
            sb.Append('\"');
            sb.Append(ms.EnabledBits.SealWidth.ToString());
            sb.Append("\",\"");
            sb.Append(ms.SealWidthLower.ToString());
            sb.Append("\",\"");
            sb.Append(ms.SealWidthTarget.ToString());
            sb.Append("\",\"");
            sb.Append(ms.SealWidthActual.ToString());
            sb.Append("\",\"");
            sb.Append(ms.SealWidthUpper.ToString());
            sb.Append("\",");

            //5
            sb.Append('\"');
            // The header gives splay only upper and actual columns.
            sb.Append(ms.EnabledBits.WireSplay.ToString());
            sb.Append("\",\"");
            sb.Append(ms.WireSplayUpper.ToString());
            sb.Append("\",\"");
            sb.Append(ms.WireSplayActual.ToString());
            sb.Append("\",");

            //6
            sb.Append('\"');
            sb.Append(ms.EnabledBits.WirePosition.ToString());
            sb.Append("\",\"");
            sb.Append(ms.WirePositionLower.ToString());
            sb.Append("\",\"");
            sb.Append(ms.WirePositionTarget.ToString());
            sb.Append("\",\"");
            sb.Append(ms.WirePositionActual.ToString());
            sb.Append("\",\"");
            sb.Append(ms.WirePositionUpper.ToString());
            sb.Append("\",");

            sb.Append('\"');
            // The part number fills the last column, matching the final header field.
            sb.Append(partNumber);
            sb.Append('\"');

            return sb.ToString();
        }
    }
}
