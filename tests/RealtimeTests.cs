/*
 * Tests three realtime controllers by building each one on a host form whose public fields carry
 * the control names the controller looks up, then watching the frames sent on the model's
 * Connection. Sent has to subscribe before the controller is created so the controller's first
 * frame is recorded, and Has pumps window messages while it waits for a frame. Each test checks
 * the frame sent when the controller starts, the frames its buttons send, a save and reload of the
 * captured data, and the frame sent when the host is disposed or closed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Windows.Forms;
using Talrenix.Communications;
using Talrenix.Lpa.Imaging;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Talrenix.Lpa.Realtime;
using Talrenix.Utilities;
using Xunit;

namespace WireScan.Tests
{
    /// <summary>
    /// The realtime tool, the realtime (CCD range) setup and scope mode against the device
    /// stand-in. Their controllers take their controls by name from the window they are built
    /// on; the hosts below carry those controls as 003's forms do, without 003's Program.
    /// </summary>
    public class RealtimeTests
    {
        /// <summary>
        /// The strings are loaded once, before any test in the class runs.
        /// </summary>
        static RealtimeTests()
        {
            TestSupport.LoadStrings();
        }

        private sealed class RealtimeHost : Form
        {
            public ComboBox _cmbTrigger = new ComboBox();
            /// <summary>
            /// The value 1200 is 04B0 in hex, the first four digits of the :RTF frame the test
            /// expects, and it is also the sample count checked after capture.
            /// </summary>
            public NumericUpDown _numDuration = new NumericUpDown { Minimum = 100, Maximum = 10000, Value = 1200 };
            public Button _btnStart = new Button(), _btnStop = new Button();
            public ProgressBar _progress = new ProgressBar();
            public TextBox _txtFiringPulse = new TextBox(), _txtLearnInput = new TextBox(), _txtWire12 = new TextBox(), _txtComment = new TextBox();
            public RealtimeViewControl _view = new RealtimeViewControl { Size = new System.Drawing.Size(808, 244) };
            public RealtimeViewControl _preview = new RealtimeViewControl { Size = new System.Drawing.Size(808, 42) };

            public RealtimeHost()
            {
                // Only these controls are added to the form; the text boxes are still created as
                // fields.
                Controls.AddRange(new Control[] { _cmbTrigger, _numDuration, _btnStart, _btnStop, _progress, _view, _preview });
            }
        }

        private sealed class SetupHost : Form
        {
            /// <summary>
            /// The minimum of 0.125 is one eighth of a millimetre, the step the setup range is sent
            /// in.
            /// </summary>
            public NumericUpDown _numMin = new NumericUpDown { DecimalPlaces = 3, Minimum = 0.125m, Maximum = 15.825m, Value = 2m };
            public NumericUpDown _numMax = new NumericUpDown { DecimalPlaces = 3, Minimum = 0.125m, Maximum = 15.825m, Value = 4.5m };
            public Button _btnSet = new Button();
            /// <summary>
            /// The controller places its ScanImage in this panel, and the test reads it back as the
            /// panel's first child.
            /// </summary>
            public Panel _panelImage = new Panel { Size = new System.Drawing.Size(412, 269) };

            public SetupHost()
            {
                Controls.AddRange(new Control[] { _numMin, _numMax, _btnSet, _panelImage });
            }
        }

        private sealed class ScopeHost : Form
        {
            public Connection _c;
            public RealtimeCcdControl _ccd;
            public Label _lblSamplesToCapture = new Label();
            public Button _btnCollect = new Button(), _btnCapture = new Button();
            public RadioButton _rdoSnapshot = new RadioButton(), _rdoContinuous = new RadioButton { Checked = true };
            public CheckBox _chkHold = new CheckBox();
            /// <summary>
            /// With Minimum and Maximum both at 1, the bar starts with no frames to scroll; holding
            /// sets Maximum to the number of frames kept.
            /// </summary>
            public HScrollBar _scrollBar = new HScrollBar { Minimum = 1, Maximum = 1, LargeChange = 1 };
            public HScrollBar _scrollView = new HScrollBar { Minimum = 1, Maximum = 1, LargeChange = 1 };
            public NumericUpDown _numCaptureCount = new NumericUpDown { Value = 100 };
            public ToolStripButton _tsLoadSnapList = new ToolStripButton(), _tsBackToOnline = new ToolStripButton();
            public ToolStripComboBox _tsGridCombo = new ToolStripComboBox();

            public ScopeHost(Connection c)
            {
                _c = c;
                _ccd = new RealtimeCcdControl(c) { Size = new System.Drawing.Size(640, 480) };
                var strip = new ToolStrip();
                strip.Items.AddRange(new ToolStripItem[] { _tsLoadSnapList, _tsBackToOnline, _tsGridCombo });
                Controls.AddRange(new Control[] { strip, _ccd, _btnCollect, _btnCapture, _rdoSnapshot, _rdoContinuous, _chkHold, _scrollBar, _scrollView, _numCaptureCount });
            }
        }

        /// <summary>The frames the PC sends, without their checksum and CR.</summary>
        private static List<string> Sent(Connection c)
        {
            // The handler and Has lock the same list, so a frame is never added while Has is
            // searching it.
            var sent = new List<string>();
            c.RawDataSent += (s, e) =>
            {
                string frame = CommOps.GetString(e.Bytes, e.Offset, e.Count);
                lock (sent)
                    sent.Add(frame.Substring(0, frame.Length - 2));
            };
            return sent;
        }

        private static bool Has(List<string> sent, string frame)
        {
            // The wait gives up after 3 seconds and returns false, so the caller's Assert.True
            // fails.
            return TestSupport.Pump(() => { lock (sent) return sent.Contains(frame); }, 3000);
        }

        [Fact]
        public void RealtimeCaptureIsSavedAndReloadedUnchanged()
        {
            using (var d = new DeviceStandIn())
            using (var model = d.Connect(201))
            using (var host = new RealtimeHost())
            {
                // The recorder is attached before the controller is built, so the entry frame :RCE
                // is captured.
                List<string> sent = Sent(model.Connection);
                var blocks = new List<RealtimeSamplesResponse>();
                // Every parsed RealtimeSamplesResponse is kept, so the whole capture can be saved
                // and compared later.
                model.Connection.ObjectParsed += (s, o) => { var r = o as RealtimeSamplesResponse; if (r != null) lock (blocks) blocks.Add(r); };
                host.Show();
                // The controller is not kept in a variable; it works through the host's controls.
                new RealtimeController(host, model.Connection);
                Assert.True(Has(sent, ":RCE"));

                host._btnStart.PerformClick();
                Assert.True(Has(sent, ":RTF 04B00164"));
                Assert.True(Has(sent, ":RCB"));
                // The Start button is enabled again only when the capture has been retrieved,
                // which can take up to 10 seconds.
                Assert.True(TestSupport.Pump(() => host._btnStart.Enabled, 10000), "the capture was not retrieved");
                Assert.Equal(1200, ((RealtimeViewState)host._view.State).SampleCount);
                // The blocks together hold 1200 samples, the same count as the view.
                Assert.Equal(1200, blocks.Sum(b => b.SampleCount));

                string path = Path.GetTempFileName();
                var description = new RealtimeFileData.Description("learn", "firing", "wire 1", "a comment");
                RealtimeFileData.SaveData(path, description, blocks);
                IList<Response> loaded;
                RealtimeFileData.Description loadedDescription;
                RealtimeFileData.LoadData(path, out loaded, out loadedDescription);
                File.Delete(path);
                Assert.Equal(description, loadedDescription);
                // The blocks are compared by their text and then by every sample in order, so a
                // change in the header or in the data fails the test.
                Assert.Equal(blocks.Select(b => b.ToString()), loaded.Select(r => r.ToString()));
                Assert.Equal(blocks.SelectMany(b => b.Samples), loaded.Cast<RealtimeSamplesResponse>().SelectMany(b => b.Samples));

                host._btnStart.PerformClick();
                // Stop straight after Start must send :RCH.
                host._btnStop.PerformClick();
                Assert.True(Has(sent, ":RCH"));
                // The host is disposed inside the using block so that :RCX can be checked before
                // the device and model are disposed.
                host.Dispose();
                Assert.True(Has(sent, ":RCX"));
            }
        }

        [Fact]
        public void SetupModeSendsTheRangeInEighthMillimetreSteps()
        {
            using (var d = new DeviceStandIn())
            using (var model = d.Connect(202))
            using (var host = new SetupHost())
            {
                List<string> sent = Sent(model.Connection);
                host.Show();
                // Building the controller starts setup mode, which the :RCU frame shows.
                new SetupModeController(host, model.Sets[0]);
                Assert.True(Has(sent, ":RCU"));
                // 2 mm and 4.5 mm are the 16th and 36th eighth of a millimetre: 0x0F and 0x23.
                Assert.True(Has(sent, ":RTF 00010F23"));

                var image = (ScanImage)host._panelImage.Controls[0];
                var state = (ScanImageState)image.State;
                // The test waits up to 5 seconds for a live scan with width data before drawing
                // it.
                Assert.True(TestSupport.Pump(() => state.ScanData != null && state.ScanData.WidthData != null, 5000), "no live scan");
                // The wire ends near 14 mm, outside the 2 to 4.5 mm lines drawn over the scan.
                ScanData drawn;
                using (var bitmap = new System.Drawing.Bitmap(image.Width, image.Height))
                    do
                    {
                        drawn = state.ScanData;
                        image.DrawToBitmap(bitmap, new System.Drawing.Rectangle(0, 0, image.Width, image.Height));
                    } while (drawn != state.ScanData);
                Assert.False(drawn.Pass);

                host.Dispose();
                Assert.True(Has(sent, ":RCX"));
            }
        }

        [Fact]
        public void ScopeSnapshotsRoundTrip()
        {
            using (var d = new DeviceStandIn())
            using (var model = d.Connect(203))
            using (var host = new ScopeHost(model.Connection))
            {
                List<string> sent = Sent(model.Connection);
                host.Show();
                // The controller takes everything it needs from the host, including its _c
                // connection and _ccd control.
                var scope = new RealtimeCcdController(host);
                int frames = 0;
                host._ccd.SampleCollected += delegate { frames++; };
                Assert.True(Has(sent, ":RCC"));

                // The first click on Collect starts collecting and sends :RTR; the second click,
                // after Hold, stops it and sends :RCH.
                host._btnCollect.PerformClick();
                Assert.True(scope.IsCollecting);
                Assert.True(Has(sent, ":RTR 00000000"));
                Assert.True(TestSupport.Pump(() => frames >= 3, 5000), "no CCD frames");
                // Held while frames still come in: the scroll bar replays the frames kept.
                host._chkHold.Checked = true;
                List<RealtimePlotResponse[]> held = host._ccd.GenerateMemory();
                // The scroll bar's Maximum matches the number of frames kept, so each frame kept
                // has a scroll position.
                Assert.Equal(held.Count, host._scrollBar.Maximum);
                host._btnCollect.PerformClick();
                Assert.True(Has(sent, ":RCH"));

                // Capture and Load Snapshots File write and read the file with these.
                MethodInfo save = typeof(RealtimeCcdController).GetMethod("Serialize", BindingFlags.NonPublic | BindingFlags.Static);
                MethodInfo load = typeof(RealtimeCcdController).GetMethod("Deserialize", BindingFlags.NonPublic | BindingFlags.Static);
                string path = Path.GetTempFileName();
                save.Invoke(null, new object[] { held, path });
                var loaded = (List<RealtimePlotResponse[]>)load.Invoke(null, new object[] { path });
                File.Delete(path);
                Assert.Equal(held.Select(f => f.Length), loaded.Select(f => f.Length));
                Assert.Equal(held.SelectMany(f => f).Select(p => p.ToString()), loaded.SelectMany(f => f).Select(p => p.ToString()));
                // The frames are compared by count, by text and by plot data, so the file must
                // keep every frame unchanged.
                Assert.Equal(held.SelectMany(f => f).SelectMany(p => p.PlotData), loaded.SelectMany(f => f).SelectMany(p => p.PlotData));
                // A file that holds anything but frames is refused before it is read.
                using (FileStream other = File.Create(path))
                    new BinaryFormatter().Serialize(other, new List<string> { "frame" });
                // Reflection wraps the thrown exception in a TargetInvocationException, so the
                // SerializationException is checked as its InnerException.
                Assert.IsType<SerializationException>(Assert.Throws<TargetInvocationException>(() => load.Invoke(null, new object[] { path })).InnerException);
                File.Delete(path);
                // Drawing the last reloaded frame shows that a frame read from the file can be
                // shown in the control.
                host._ccd.Draw(loaded[loaded.Count - 1]);

                // Closing the host, not only disposing it, makes the controller send :RCX.
                host.Close();
                Assert.True(Has(sent, ":RCX"));
            }
        }
    }
}
