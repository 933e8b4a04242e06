using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Talrenix.Communications;
using Talrenix.Imaging;
using Talrenix.Lpa.Controls;
using Talrenix.Lpa.Imaging;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Talrenix.Utilities;
using Xunit;

namespace WireScan.Tests
{
    /// <summary>
    /// What a device window rests on: its stored settings, its model connected to the device
    /// stand-in, and the sets that show the parts, learn and count.
    /// </summary>
    public class DeviceWindowTests
    {
        /// <summary>A set given an image and trends, as ImageForm gives them.</summary>
        internal static LpaSet Show(LpaSet set)
        {
            set.InitializeImageAndTrends(new ScanImage(), Enumerable.Range(0, 5).Select(i => new TrendGraph()).ToArray());
            return set;
        }

        internal static T Wait<T>(Action<Action<T>> subscribe) where T : class
        {
            T result = null;
            var done = new ManualResetEvent(false);
            subscribe(r => { result = r; done.Set(); });
            Assert.True(done.WaitOne(10000), "timed out");
            return result;
        }

        [Fact]
        public void StoredWindowsAreFoundAtStart()
        {
            string folder = LpaSettings.DirPath;
            LpaSettings.DirPath = Path.Combine(Path.GetTempPath(), "wirescan-ids-" + Guid.NewGuid().ToString("N")) + "\\";
            try
            {
                // A window's model keeps where it connected, and saves it when the window is put away.
                using (var device = new DeviceStandIn())
                {
                    using (LpaModel model = device.Connect(7))
                        model.Registry.Name = "Press 7";

                    LpaSettings found = Assert.Single(LpaSettings.GetDeviceIds());
                    Assert.Equal(7, found.Id);
                    Assert.Equal("Press 7", found.Name);
                    Assert.True(found.AC.Enabled);
                    Assert.Equal((int)ConnectionType.Tcp, found.AC.ConnectionType);
                    Assert.Equal("127.0.0.1", found.AC.IPAddress);
                    Assert.Equal(device.Port, found.AC.TcpPort);
                }
            }
            finally
            {
                Directory.Delete(LpaSettings.DirPath.Replace('\\', Path.DirectorySeparatorChar), true);
                LpaSettings.DirPath = folder;
            }
        }

        [Fact]
        public void PartsAreShownAndCounted()
        {
            using (var device = new DeviceStandIn(1000))
            using (LpaModel model = device.Connect(201))
            {
                LpaSet set = Show(model.Sets[0]);
                var parsed = Wait<ParsedEventArgs>(done => set.DoneParsing += (s, e) => done(e));
                Assert.NotNull(parsed.ScanData.WidthData);
                Assert.Equal(1, parsed.ScanData.Measurements.WireNumber);
                Assert.Same(parsed.ScanData, ((ScanImageState)set.ScanImage.State).ScanData);
                Assert.True(set.Counters.TotalPass + set.Counters.TotalFail > 0);

                // This firmware's counters are the device's: cleared there, they count the next part as the first.
                set.ClearCounts();
                Assert.Equal(0, set.Counters.TotalPass + set.Counters.TotalFail);
                Wait<ParsedEventArgs>(done => set.DoneParsing += (s, e) => done(e));
                ILpaCounters counters = LpaOps.GetCounters(set);
                Assert.Equal(1, counters.TotalPass + counters.TotalFail);
                set.State.CurrentUser.ClearCountersAndTrends = false;
                Assert.False(set.ClearTrends());

                // The fail counters grey the count of a disabled check, and not once it is enabled again.
                using (var failCounters = new BaseFailCountersControl(set, true))
                {
                    var settings = new MeasurementsSettings(new StringBuilder());
                    settings.ResetDefaults();
                    var wireWidth = (Label)typeof(BaseFailCountersControl).GetField("_vWW", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(failCounters);
                    string fail;
                    settings.EnabledBits.WireWidth = false;
                    failCounters.FillData(settings, counters, out fail);
                    Assert.Equal(Color.LightGray, wireWidth.ForeColor);
                    settings.EnabledBits.WireWidth = true;
                    failCounters.FillData(settings, counters, out fail);
                    Assert.Equal(Color.Black, wireWidth.ForeColor);
                }
            }
        }

        [Fact]
        public void LearnTakesTheLastPartAsTargets()
        {
            using (var device = new DeviceStandIn(1000))
            using (LpaModel model = device.Connect(202))
            {
                LpaSet set = Show(model.Sets[0]);
                // The device learns only from a part with its seal, and the next part is a second
                // away.
                Wait<ParsedEventArgs>(done => set.DoneParsing += (s, e) =>
                {
                    if (!LpaOps.Contains(OtherFail.SealPresence, e.ScanData.Measurements.OtherFail))
                        done(e);
                });

                var learned = new ManualResetEvent(false);
                set.Learned += (s, e) => learned.Set();
                Assert.Equal(ErrorCode.None, set.QueueWrite(ModeFlags.Learning));
                Assert.Equal(ErrorCode.None, set.ExecuteQueue(false));
                Assert.True(learned.WaitOne(5000));
                MeasurementsSettings echo = set.MemoryPeek.Measurements.Settings;
                Assert.Equal(ModeFlags.Learning, echo.ModeFlag);
                Assert.Equal(echo.StripLengthActual, echo.StripLengthTarget);

                // The queue is seeded from the echo without its learn flag, so a tolerance write
                // after a learn does not learn again.
                Assert.Equal(ErrorCode.None, set.QueueWrite(7));
                Assert.Equal(ErrorCode.None, set.ExecuteQueue(false));
                Assert.Equal(ModeFlags.None, set.MemoryPeek.Measurements.Settings.ModeFlag);
            }
        }

        /// <summary>
        /// The window's Learn items write a learn to the chosen wires only. With no part seen every
        /// learn fails, the window asks to try again, and Yes learns that wire once more.
        /// </summary>
        [Fact]
        public void TheWindowLearnsTheChosenWires()
        {
            string output;
            using (var device = new DeviceStandIn(60000))
                output = TestSupport.RunProbe("WireScan.Tests.DeviceWindowTests.LearnProbe(" + device.Port + ");");
            Assert.Contains("Image1: 1 1, asked 2\n", output);
            Assert.Contains("Image2: 2, asked 1\n", output);
            Assert.Contains("Both: 1 2, asked 2\n", output);
        }

        /// <summary>
        /// In a process of its own: a window, opened as the program opens one, on a model connected
        /// to the stand-in on port and switched to double inspection. Each Learn item is clicked in
        /// turn; the wires whose learn write went out and the questions asked are printed. The first
        /// question is answered Yes, the others No.
        /// </summary>
        public static void LearnProbe(int port)
        {
            LpaModel model = DeviceStandIn.Connect(port, 206);
            ImageForm form = Program.InitializeNewImageForm(model);
            Program.Container.Show();
            form.MdiParent = Program.Container;
            form.Show();
            model.QueueWrite(true);
            model.WriteGlobalSettings(false);
            var wires = new List<int>();
            foreach (LpaSet set in model.Sets)
                set.Learning += (s, e) => { lock (wires) wires.Add(((LpaSet)s).WireNumber); };
            // Other boxes (the version check, which reads this shell's version) are closed unasked.
            int asked = 0, questions = 0;
            TestSupport.AnswerBoxes(box =>
            {
                if (!box.Controls.Cast<Control>().Any(c => c.Text == "Yes"))
                    return DialogResult.OK;
                asked++;
                return questions++ == 0 ? DialogResult.Yes : DialogResult.No;
            });
            foreach (string item in new[] { "Image1", "Image2", "Both" })
            {
                lock (wires)
                    wires.Clear();
                asked = 0;
                ((ToolStripItem)typeof(ImageForm).GetField("_tsLearn" + item, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).PerformClick();
                TestSupport.Pump(() => false, 2500);
                lock (wires)
                    Console.WriteLine(item + ": " + string.Join(" ", wires) + ", asked " + asked);
            }
            model.Dispose();
        }

        [Fact]
        public void ALostDeviceIsNoticed()
        {
            var device = new DeviceStandIn(100);
            using (LpaModel model = device.Connect(205))
            {
                var state = Wait<ConnectionStateEventArgs>(done =>
                {
                    model.ConnectionStateChanged += (s, e) => done(e);
                    device.Dispose();
                });
                Assert.Equal(ConnectionState.Offline, state.ConnectionState);
                Assert.Equal(ConnectError.CommFailure, state.ConnectError);
                Assert.False(model.Connected);
            }
        }
    }
}
