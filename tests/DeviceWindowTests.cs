using System;
using System.IO;
using System.Linq;
using System.Threading;
using Talrenix.Communications;
using Talrenix.Imaging;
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
                var settings = new LpaSettings(7) { Name = "Press 7" };
                settings.AC.Enabled = true;
                settings.AC.IPAddress = "127.0.0.1";
                settings.Save();

                LpaSettings found = Assert.Single(LpaSettings.GetDeviceIds());
                Assert.Equal(7, found.Id);
                Assert.Equal("Press 7", found.Name);
                Assert.True(found.AC.Enabled);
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
            using (var device = new DeviceStandIn(100))
            using (LpaModel model = device.Connect(201))
            {
                LpaSet set = Show(model.Sets[0]);
                var parsed = Wait<ParsedEventArgs>(done => set.DoneParsing += (s, e) => done(e));
                Assert.NotNull(parsed.ScanData.WidthData);
                Assert.Equal(1, parsed.ScanData.Measurements.WireNumber);
                Assert.Same(parsed.ScanData, ((ScanImageState)set.ScanImage.State).ScanData);
                Assert.True(set.Counters.TotalPass + set.Counters.TotalFail > 0);

                set.ClearCounts();
                Assert.Equal(0, set.Counters.TotalPass + set.Counters.TotalFail);
                set.State.CurrentUser.ClearCountersAndTrends = false;
                Assert.False(set.ClearTrends());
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

        [Fact]
        public void LearnWithoutAPartIsRefusedByTheDevice()
        {
            using (var device = new DeviceStandIn(60000))
            using (LpaModel model = device.Connect(203))
            {
                var message = Wait<SystemMessageResponse>(done =>
                {
                    model.SystemMessageReceived += (s, e) => done((SystemMessageResponse)e.Response);
                    model.Sets[0].QueueWrite(ModeFlags.Learning);
                    model.Sets[0].ExecuteQueue(false);
                });
                Assert.Equal(MessageNumber.FailedToLearn, message.MessageNumber);
            }
        }

        [Fact]
        public void DoubleInspectionAddsTheSecondWire()
        {
            using (var device = new DeviceStandIn(100))
            using (LpaModel model = device.Connect(204))
            {
                var changed = new ManualResetEvent(false);
                model.DoubleInspectionChanged += (s, e) => changed.Set();
                Assert.Equal(ErrorCode.None, model.QueueWrite(true));
                Assert.Equal(ErrorCode.None, model.WriteGlobalSettings(false));
                Assert.True(changed.WaitOne(5000));
                Assert.Equal(2, model.Sets.Count);

                LpaSet second = Show(model.Sets[1]);
                var parsed = Wait<ParsedEventArgs>(done => second.DoneParsing += (s, e) => done(e));
                Assert.Equal(2, parsed.ScanData.Measurements.WireNumber);
            }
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
