/*
 * Tests a logger that writes the failing parts of a connected device to a CSV file, using a
 * DeviceStandIn process and a model connected to it. xUnit builds a new instance for each test, so
 * each test gets its own temporary directory, and Dispose removes it along with Part-Number.txt
 * beside the test binaries. Collect binds a logger, waits for the device's fail counter to pass a
 * target, then unbinds and disposes it so that the file is written. Parts reads back the data
 * rows. The cases cover filling a file and moving on to a numbered next one, cycling within one
 * file, and a locked file reported through ExceptionThrown.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Talrenix.Lpa.Library;
using Xunit;

namespace WireScan.Tests
{
    /// <summary>
    /// The background (error) logger: a CSV of the failing parts of the connected devices, with
    /// the part number from Part-Number.txt beside the program.
    /// </summary>
    public class BackgroundLoggerTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, so parallel tests never share a
        /// folder.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "wirescan-bg-" + Guid.NewGuid().ToString("N"));
        private readonly string _partNumber = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Part-Number.txt");

        public BackgroundLoggerTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            // File.Delete does nothing when the file is missing, and the recursive
            // Directory.Delete also removes every CSV the loggers wrote.
            File.Delete(_partNumber);
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// Binds the logger to the device until more than fails failing parts were counted, then
        /// disposes it, which writes the file as the 15 s timer does.
        /// </summary>
        private static void Collect(BackgroundLogger logger, LpaModel model, int fails)
        {
            // The start count is taken before Bind, so failures counted earlier do not count
            // toward fails.
            int start = model.Sets[0].Counters.TotalFail;
            logger.Bind(model.Connection);
            // Stops once TotalFail exceeds start + fails, so fails + 1 new failing parts are seen:
            // with start 10 and fails 2 it stops at 13. The cap of 300 sleeps of 50 ms is about 15
            // s, and after that it carries on quietly, leaving a short file for the asserts to
            // catch.
            for (int i = 0; i < 300 && model.Sets[0].Counters.TotalFail <= start + fails; i++)
                Thread.Sleep(50);
            logger.Unbind(model.Connection);
            logger.Dispose();
        }

        private static string[] Parts(string path)
        {
            // Skip(1) drops the header row. ReadAllLines throws on a missing file, so any assert
            // on Parts also requires the file to exist.
            return File.ReadAllLines(path).Skip(1).ToArray();
        }

        [Fact]
        public void FailingPartsGoToTheFileUntilItIsFullThenToTheNextOne()
        {
            string path = Path.Combine(_dir, "bg.csv");
            using (var device = new DeviceStandIn(20))
            using (LpaModel model = device.Connect(244))
            {
                File.WriteAllText(_partNumber, "PN-1\n");
                // Collect here waits for three failing parts against a Split of 2, so this file
                // reaches its limit.
                Collect(new BackgroundLogger(path) { Split = 2 }, model, 2);
                string header = File.ReadLines(path).First();
                Assert.StartsWith("\"Date\",\"Time\",\"Device\",\"WireNumber\",\"Faults\"", header);
                Assert.EndsWith(",\"Part Number\"", header);
                Assert.True(Parts(path).Length >= 2);
                Assert.All(Parts(path), line => Assert.Contains(",\"1\",", line));
                // Each value stands under its own name.
                Assert.All(Parts(path), line => Assert.Equal(header.Split(',').Length, line.Split(new[] { "\",\"" }, StringSplitOptions.None).Length));
                // Part-Number.txt was written before Collect, so each row ends with its first
                // line, without the newline.
                Assert.All(Parts(path), line => Assert.EndsWith(",\"PN-1\"", line));

                File.WriteAllText(_partNumber, "PN-2\n");
                // The snapshot is taken before the second logger runs, so the Equal below shows
                // that the full file was neither appended to nor rewritten.
                string[] full = Parts(path);
                Collect(new BackgroundLogger(path) { Split = 2 }, model, 1);
                Assert.Equal(full, Parts(path));
                // The next file's name carries "(1)" before the extension.
                string next = Path.Combine(_dir, "bg(1).csv");
                Assert.NotEmpty(Parts(next));
                Assert.All(Parts(next), line => Assert.EndsWith(",\"PN-2\"", line));
            }
        }

        [Fact]
        public void ACycledFileKeepsTheNewestParts()
        {
            string path = Path.Combine(_dir, "bg.csv");
            using (var device = new DeviceStandIn(20))
            using (LpaModel model = device.Connect(245))
            {
                File.WriteAllText(_partNumber, "PN-1\n");
                Collect(new BackgroundLogger(path) { Split = 3, Cycle = true }, model, 1);
                File.WriteAllText(_partNumber, "PN-2\n");
                // The second logger waits for four failing parts against a Split of 3, yet the
                // file holds exactly three rows, all PN-2, and no bg(1).csv appears. The PN-1 rows
                // were dropped in place.
                Collect(new BackgroundLogger(path) { Split = 3, Cycle = true }, model, 3);

                Assert.Equal(3, Parts(path).Length);
                Assert.All(Parts(path), line => Assert.EndsWith(",\"PN-2\"", line));
                Assert.False(File.Exists(Path.Combine(_dir, "bg(1).csv")));
            }
        }

        [Fact]
        public void AFileInUseIsReportedAndLeftAlone()
        {
            string path = Path.Combine(_dir, "bg.csv");
            // Known contents let the last assert show the file was never changed.
            File.WriteAllText(path, "in use\n");
            using (var device = new DeviceStandIn(20))
            using (LpaModel model = device.Connect(246))
            using (new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                var logger = new BackgroundLogger(path);
                Exception reported = null;
                // The exception arrives as the event's sender, not in its arguments, hence the
                // cast of s.
                logger.ExceptionThrown += (s, e) => reported = s as Exception;
                Collect(logger, model, 1);
                Assert.IsAssignableFrom<IOException>(reported);
            }
            // This runs after the FileShare.None stream is disposed, when the file can be read
            // again.
            Assert.Equal("in use\n", File.ReadAllText(path));
        }
    }
}
