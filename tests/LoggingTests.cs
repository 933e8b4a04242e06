using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Talrenix.Communications;
using Talrenix.Imaging;
using Talrenix.Lpa.Imaging;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Xunit;

namespace WireScan.Tests
{
    /// <summary>
    /// Data logs (.lpadb): logging from a device window's model, appending, reading a log back as
    /// the log viewer does, and the log exporter's CSV.
    /// </summary>
    public class LoggingTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets a fresh folder, and files
        /// from one test never reach another.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "wirescan-log-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// DirPath is static and shared by the whole process, so the value from before the test is
        /// kept here for Dispose to restore.
        /// </summary>
        private readonly string _settings = LpaSettings.DirPath;

        public LoggingTests()
        {
            // The folder must exist before DirPath points at it, since logging saves the window's
            // settings there.
            Directory.CreateDirectory(_dir);
            // Logging saves the window's settings (its log path); they go to this test's folder.
            LpaSettings.DirPath = _dir + Path.DirectorySeparatorChar;
        }

        public void Dispose()
        {
            // Restored before the folder goes, so later settings saves do not aim at a deleted
            // path; the recursive delete removes every log and settings file the test wrote.
            LpaSettings.DirPath = _settings;
            Directory.Delete(_dir, true);
        }

        private static void WaitFor(Func<bool> condition)
        {
            // Polls up to 200 times at 50 ms, about ten seconds. The assert checks the condition
            // once more, so one that turns true on the last sleep still passes.
            for (int i = 0; i < 200 && !condition(); i++)
                Thread.Sleep(50);
            Assert.True(condition(), "timed out");
        }

        /// <summary>
        /// Stops the log and reads it once the rows up to the last one logged for wire 1 are in
        /// the file: stopping writes the rest on the pool.
        /// </summary>
        private static LpaDbLogReader StopAndRead(LpaModel model, string path)
        {
            // The id of wire 1's newest row is taken before stopping, because that is the last row
            // the stopped log can hold.
            int last = model.Sets[0].PreviousLogEntry.Id;
            model.LogStop(true);
            LpaDbLogReader reader = null;
            WaitFor(() =>
            {
                // Each attempt disposes the previous reader and opens a new one. Only the reader
                // that saw the row is returned, and the caller owns and disposes it.
                if (reader != null)
                    reader.Dispose();
                reader = new LpaDbLogReader(path);
                reader.Read();
                // Reading stops once wire 1 has rows and its last id has reached the captured one;
                // an empty first list keeps polling.
                return reader.Rows.Count > 0 && reader.Rows[0].Last().Id >= last;
            });
            return reader;
        }

        private static string Frame(string code, string data)
        {
            // The checksum is one character computed over the body including '>'. Frame("GN", g)
            // gives ">GN" + g + checksum + "\r".
            string body = ">" + code + data;
            return body + (char)Instruction.GetChecksum(body) + "\r";
        }

        /// <summary>
        /// A part's frames as a device sends them: its profile (CV) and its results (RD).
        /// </summary>
        private static string Part(int wire, Talrenix.Lpa.Protocol.Version version, int sealPositionActual, MeasurementFail fail)
        {
            var text = new StringBuilder();
            // The settings are built over text, so once the fields are set, text.ToString() is the
            // RD payload.
            var m = new MeasurementsSettings(text);
            m.ResetDefaults();
            m.Version = version;
            m.WireNumber = wire;
            m.AnalysisMode = AnalysisMode.SealStrip;
            // Target 32 with tolerances of 8 accepts 24 to 40. In the exporter's 1/8 mm steps that
            // is 3.000 to 5.000 mm: an actual of 0x22 (34) gives 4.250 and passes, and 0x30 (48)
            // gives 6.000 and is marked as a seal position fail.
            m.SealPositionTarget = 0x20;
            m.SealPositionLower = 8;
            m.SealPositionUpper = 8;
            m.SealPositionActual = sealPositionActual;
            m.MeasurementFail = fail;
            // The CV profile is the same fixed payload for every part, so parts differ only in
            // their RD results.
            return Frame("CV", string.Concat(Enumerable.Repeat("30", 128))) + Frame("RD", text.ToString());
        }

        /// <summary>
        /// A log written by the program's logger from known frames: the settings (GN), two parts
        /// of wire 1 (the first commented, the second failing its seal position) and one of wire 2.
        /// </summary>
        private string KnownLog(Talrenix.Lpa.Protocol.Version version)
        {
            string path = Path.Combine(_dir, "known-" + version + ".lpadb");
            var global = new StringBuilder();
            // Default global settings with the first character set to 'R'. The bare logger test
            // below builds the same GN payload.
            new GlobalSettings(global).ResetDefaults();
            global[0] = 'R';
            // This model is never connected: the logger gets every row through AddNewRow. Wire 0
            // carries the settings frame, and wires 1 and 2 carry parts.
            using (var model = new LpaModel(new LpaSettings(242)))
            {
                var logger = new LpaDbLogger(path, model);
                // LogStart comes before the first AddNewRow.
                model.LogStart(logger);
                logger.AddNewRow("", 0, Frame("GN", global.ToString()));
                // Wire 1 gets a passing, commented part at 34, then a seal position fail at 48;
                // wire 2 gets one passing part at 30.
                logger.AddNewRow("first", 1, Part(1, version, 0x22, MeasurementFail.None));
                logger.AddNewRow("", 1, Part(1, version, 0x30, MeasurementFail.SealPosition));
                logger.AddNewRow("", 2, Part(2, version, 0x1E, MeasurementFail.None));
                model.LogStop(true);
                WaitFor(() =>
                {
                    using (var reader = new LpaDbLogReader(path))
                    {
                        reader.Read();
                        // Two entry lists mean rows for both wire 1 and wire 2 have been written.
                        return reader.Entries.Count == 2;
                    }
                });
            }
            return path;
        }

        [Fact]
        public void BlocksAndSettingsAreLoggedAndReadBackPerWire()
        {
            string path = Path.Combine(_dir, "a.lpadb");
            using (var device = new DeviceStandIn(50))
            using (LpaModel model = device.Connect(240))
            {
                var changed = new ManualResetEvent(false);
                model.DoubleInspectionChanged += (s, e) => changed.Set();
                // Double inspection is switched on, so two sets log; the test then waits for set
                // 1's measurements so both sets have settings to log.
                model.QueueWrite(true);
                model.WriteGlobalSettings(false);
                Assert.True(changed.WaitOne(5000));
                WaitFor(() => model.Sets[1].MemoryPeek.Measurements != null);

                model.LogStart(new LpaDbLogger(path, model));
                // Every set must have logged a row before the comment is edited, so wire 1 has a
                // row to comment.
                WaitFor(() => model.Sets.All(set => set.PreviousLogEntry != null));
                LpaDbRow commented = model.Sets[0].PreviousLogEntry;
                commented.Comment = "checked";
                // The edit is keyed by the row's id, which is how the read-back check below finds
                // it.
                model.LogWriteComment(commented);

                // Settings written while logging are logged too.
                var output = new OutputSettings(new StringBuilder());
                output.ResetDefaults(2);
                // A distinctive pulse delay, so the logged outputs response can be told apart from
                // the one logged at start.
                output.PulseDelay = 0x123;
                Assert.Equal(ErrorCode.None, model.QueueWrite(output));
                Assert.Equal(ErrorCode.None, model.WriteOutputs(false));
                // Waiting for more than four further rows on wire 1 keeps logging going after the
                // write, so its settings are in the log before it stops.
                WaitFor(() => model.Sets[0].PreviousLogEntry.Id > commented.Id + 4);

                using (LpaDbLogReader reader = StopAndRead(model, path))
                {
                    // The settings snapshot opens with global settings, then one inputs response
                    // per input and one measurements response per wire.
                    Assert.IsType<GlobalSettingsResponse>(reader.Configs[0]);
                    Assert.Equal(LpaModel.InputCount, reader.Configs.OfType<InputsResponse>().Count());
                    Assert.Equal(2, reader.Configs.OfType<MeasurementsResponse>().Count());
                    Assert.Contains(reader.Configs.OfType<OutputsResponse>(), o => o.Settings.PulseDelay == 0x123);

                    Assert.Equal(2, reader.Entries.Count);
                    // Entries and rows are indexed by wire number minus one.
                    for (int wire = 1; wire <= 2; wire++)
                    {
                        Assert.NotEmpty(reader.Entries[wire - 1]);
                        Assert.All(reader.Rows[wire - 1], row => Assert.Equal(wire, row.WireNumber));
                        Assert.All(reader.Entries[wire - 1], e => Assert.Equal(wire, e.Measurements.Settings.WireNumber));
                        Assert.All(reader.Entries[wire - 1], e => Assert.Equal(128, e.WidthData.Widths.Length));
                    }
                    Assert.Equal("checked", reader.Rows[0].Single(row => row.Id == commented.Id).Comment);
                }
            }
        }

        [Fact]
        public void AppendIsRefusedUnlessModeVersionAndDoubleInspectionMatch()
        {
            string path = Path.Combine(_dir, "b.lpadb");
            // A log written with _29Jan07 frames, which CanAppend is expected to refuse below.
            string older = KnownLog(Talrenix.Lpa.Protocol.Version._29Jan07);
            using (var device = new DeviceStandIn(50))
            using (LpaModel model = device.Connect(241))
            {
                LpaSet set = model.Sets[0];
                model.LogStart(new LpaDbLogger(path, model));
                WaitFor(() => set.PreviousLogEntry != null);
                int rows;
                using (LpaDbLogReader reader = StopAndRead(model, path))
                    rows = reader.Rows[0].Last().Id;

                // Appending goes on from the last row, with a new settings snapshot.
                Assert.True(LpaOps.CanAppend(model, path));
                model.LogStart(new LpaDbLogger(path, model));
                // Appending continues the ids: waiting until ids pass rows + 9 means at least ten
                // new rows after the first log's last one.
                WaitFor(() => set.PreviousLogEntry.Id > rows + 9);
                using (LpaDbLogReader reader = StopAndRead(model, path))
                    Assert.Equal(2, reader.Configs.OfType<GlobalSettingsResponse>().Count());

                Assert.False(LpaOps.CanAppend(model, older));
                // A path with no file is refused as well.
                Assert.False(LpaOps.CanAppend(model, Path.Combine(_dir, "none.lpadb")));

                AnalysisMode mode = set.MemoryPeek.Measurements.Settings.AnalysisMode;
                // Changing the analysis mode makes the log's mode differ from the device's, so
                // appending is refused. Restoring the mode allows it again.
                set.QueueWrite(AnalysisMode.Strip);
                Assert.Equal(ErrorCode.None, set.ExecuteQueue(false));
                Assert.False(LpaOps.CanAppend(model, path));
                set.QueueWrite(mode);
                Assert.Equal(ErrorCode.None, set.ExecuteQueue(false));
                Assert.True(LpaOps.CanAppend(model, path));

                var changed = new ManualResetEvent(false);
                model.DoubleInspectionChanged += (s, e) => changed.Set();
                // Turning on double inspection changes the wire layout the log was written with,
                // so appending is refused.
                model.QueueWrite(true);
                model.WriteGlobalSettings(false);
                Assert.True(changed.WaitOne(5000));
                Assert.False(LpaOps.CanAppend(model, path));
            }
        }

        [Fact]
        public void AnOpenedLogShowsEachEntryAndKeepsCommentEdits()
        {
            string path = KnownLog(Talrenix.Lpa.Protocol.Version._09Apr13);
            using (var reader = new LpaDbLogReader(path))
            using (var model = new LpaModel(reader, false))
            {
                // As the log viewer builds it: a set with an image and trends per wire.
                LpaSet[] sets = new LpaSet[2];
                for (int i = 0; i < 2; i++)
                    sets[i] = model.AddSet(i + 1, new ScanImage(), Enumerable.Range(0, 5).Select(n => new TrendGraph()).ToArray());
                model.LogLoad(reader);

                LpaSet first = sets[0];
                Assert.Equal(2, first.LoggedEntries.Count);
                Assert.Single(sets[1].LoggedEntries);
                Assert.Equal("first", first.LoggedEntries[0].Comment);
                // LoggedCounters[1] holds the counts up to the second entry of wire 1: one pass,
                // one fail, and that fail on seal position.
                Assert.Equal(1, first.LoggedCounters[1].TotalPass);
                Assert.Equal(1, first.LoggedCounters[1].TotalFail);
                Assert.Equal(1, first.LoggedCounters[1].SealPosition);

                // Index 1 counts back from the newest entry, so it shows wire 1's first entry
                // (actual 0x22) and puts the trend marker at index 0.
                first.RefreshToLog(1);
                Assert.Equal(0x22, ((ScanImageState)first.ScanImage.State).ScanData.Measurements.SealPositionActual);
                Assert.Equal(0, ((TrendGraphState)first.Trends[0].State).LineMarkerIndex);

                // The viewer counts back from the newest entry: the first of two is 1 back.
                reader.QueueUpdateComment("seen again", 1, 1);
                // The queued comment is written to the file here. The reread after both are
                // disposed shows it replaced "first" while the second entry's comment stayed
                // empty.
                reader.ExecuteCommentUpdate();
            }
            using (var reread = new LpaDbLogReader(path))
            {
                reread.Read();
                Assert.Equal("seen again", reread.Entries[0][0].Comment);
                Assert.Equal("", reread.Entries[0][1].Comment);
            }
        }

        [Fact]
        public void EmptyAndInvalidLogsAreToldApart()
        {
            string settingsOnly = Path.Combine(_dir, "settings.lpadb");
            using (var model = new LpaModel(new LpaSettings(243)))
            {
                var logger = new LpaDbLogger(settingsOnly, model);
                model.LogStart(logger);
                // Started and stopped with no parts, this log holds only a settings snapshot, and
                // the reader returns no entries for it.
                model.LogStop(true);
            }
            string text = Path.Combine(_dir, "text.lpadb");
            File.WriteAllText(text, "not a log");

            // The settings-only file is written on the pool after stop, so its existence is
            // awaited before reading.
            WaitFor(() => File.Exists(settingsOnly));
            using (var reader = new LpaDbLogReader(settingsOnly))
            {
                reader.Read();
                Assert.Empty(reader.Entries);
            }
            using (var reader = new LpaDbLogReader(text))
                Assert.Throws<System.Data.SQLite.SQLiteException>(() => reader.Read());

            // A logger given no model writes the rows it is given.
            string bare = Path.Combine(_dir, "bare.lpadb");
            var global = new StringBuilder();
            new GlobalSettings(global).ResetDefaults();
            global[0] = 'R';
            // With no model, the logger is driven directly by Start and Stop instead of LogStart
            // and LogStop, and disposing it is left to the using block.
            using (var logger = new LpaDbLogger(bare))
            {
                logger.Start();
                logger.AddNewRow("", 0, Frame("GN", global.ToString()));
                logger.AddNewRow("", 1, Part(1, Talrenix.Lpa.Protocol.Version._09Apr13, 0x22, MeasurementFail.None));
                logger.Stop();
                WaitFor(() =>
                {
                    using (var reader = new LpaDbLogReader(bare))
                    {
                        reader.Read();
                        return reader.Entries.Count == 1;
                    }
                });
            }
        }

        [Fact]
        public void TheExporterWritesOneCsvRowPerEntry()
        {
            string path = KnownLog(Talrenix.Lpa.Protocol.Version._09Apr13);
            string csv = Path.Combine(_dir, "export.csv");
            using (var reader = new LpaDbLogReader(path))
            {
                reader.Read();
                // Only wire 1's two entries are exported, and the test waits for the exporter's
                // Finished event.
                var exporter = new LpaMinimalExporter(csv, reader.Entries[0], null);
                var finished = new ManualResetEvent(false);
                exporter.Finished += (s, e) => finished.Set();
                exporter.Start();
                Assert.True(finished.WaitOne(10000));
            }

            // Cells are split on commas and stripped of quotes, which holds as long as no cell
            // contains a comma.
            string[][] lines = File.ReadAllLines(csv).Select(l => l.Split(',').Select(c => c.Trim('"')).ToArray()).ToArray();
            // One header line plus one line per exported entry.
            Assert.Equal(3, lines.Length);
            string[] header = lines[0];
            Assert.All(lines, l => Assert.Equal(header.Length, l.Length));
            // Columns are found by header name. A missing name gives index -1, and indexing with
            // it throws.
            Func<int, string, string> cell = (row, name) => lines[row][Array.IndexOf(header, name)];

            Assert.Equal("first", cell(1, "Comment"));
            Assert.Equal("1", cell(1, "WireNumber"));
            // Row 1 is the passing first part, so its pass total is 1 and its seal position fail
            // count is 0; row 2 is the failing part at 6.000 mm.
            Assert.Equal("1", cell(1, "TotalPassFail"));
            Assert.Equal("0", cell(1, "SealPositionFail"));
            // Seal position in mm (1/8 mm steps): lower = target - lower tolerance, then actual, upper.
            Assert.Equal("3.000", cell(1, "SealPositionLower"));
            Assert.Equal("4.250", cell(1, "SealPositionActual"));
            Assert.Equal("5.000", cell(1, "SealPositionUpper"));
            Assert.Equal("1", cell(2, "TotalFailFail"));
            Assert.Equal("1", cell(2, "SealPositionFail"));
            Assert.Equal("6.000", cell(2, "SealPositionActual"));
        }
    }
}
