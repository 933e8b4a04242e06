using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Talrenix.Lpa.Library;
using Xunit;

namespace WireScan.Tests
{
    /// <summary>
    /// Automatic shift logging, tested from behind the upgrade check: no marker file is made, the
    /// window's auto-log timer handler is called directly with the shift settings given. The
    /// window needs the program's start-up (Program), so each case runs in a process of its own.
    /// </summary>
    public class AutoLoggingTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "wirescan-auto-" + Guid.NewGuid().ToString("N"));

        public AutoLoggingTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        /// <summary>Runs Probe in a process of its own; returns what the probe printed.</summary>
        private string RunProbe(string folder, params string[] shifts)
        {
            return TestSupport.RunProbe(string.Format("WireScan.Tests.AutoLoggingTests.Probe(\"{0}\", \"{1}\");", folder, string.Join(";", shifts)), _dir);
        }

        private static string Shift(int fromHours, int toHours)
        {
            return DateTime.Now.AddHours(fromHours).ToString("HH:mm") + "-" + DateTime.Now.AddHours(toHours).ToString("HH:mm");
        }

        /// <summary>
        /// In the probe's process: a window for machine "Press", side "L", logging to folder; for
        /// each shift "start-end" the settings take it and the timer ticks once, then the state is
        /// printed.
        /// </summary>
        public static void Probe(string folder, string shifts)
        {
            var model = new LpaModel(new LpaSettings(1));
            model.Registry.MachineName = "Press";
            model.Registry.MachineSideID = "L";
            model.Registry.DefaultPath = folder;
            model.Registry.AutoLogEnabled = true;
            model.State.RaiseEvent_PathMissing += path => Console.WriteLine("path missing: " + path);

            var form = new ImageForm(model);
            IntPtr handle = form.Handle;
            var settings = (WireScanSettings)typeof(ImageForm).Assembly.GetType("WireScan.Program")
                .GetField("Settings", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            MethodInfo tick = typeof(ImageForm).GetMethod("_timerAutoLog_Tick", BindingFlags.Instance | BindingFlags.NonPublic);
            FieldInfo status = typeof(ImageForm).GetField("_tsLogStatus", BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (string shift in shifts.Split(';'))
            {
                settings.ShiftStartTime = shift.Split('-')[0];
                settings.ShiftEndTime = shift.Split('-')[1];
                tick.Invoke(form, new object[] { null, EventArgs.Empty });
                Application.DoEvents();
                Console.WriteLine("logging: " + model.State.Logging + ", log: " + model.Registry.LogPath + ", status: " + ((ToolStripItem)status.GetValue(form)).Text);
            }
            model.LogStop(false);
        }

        [Fact]
        public void ALogStartsInsideTheShiftAndStopsAfterIt()
        {
            string output = RunProbe(_dir, Shift(-1, 1), Shift(-3, -1));

            string log = Path.Combine(_dir, "Press_L_" + DateTime.Now.ToString("yyyyMMdd") + ".lpadb");
            string[] lines = output.Trim().Split('\n');
            Assert.Equal("logging: True, log: " + log + ", status: Logging: " + Path.GetFileName(log), lines[lines.Length - 2]);
            Assert.StartsWith("logging: False, log: ,", lines[lines.Length - 1]);
            Assert.True(File.Exists(log));
        }

        [Fact]
        public void AMissingFolderRaisesThePathAlarmAndLogsNothing()
        {
            string missing = Path.Combine(_dir, "gone");
            string output = RunProbe(missing, Shift(-1, 1));

            Assert.Contains("path missing: " + Path.Combine(missing, "Press_L_"), output);
            Assert.Contains("logging: False, log: , status: Logging: path error", output);
        }
    }
}
