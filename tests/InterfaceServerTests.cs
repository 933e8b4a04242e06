/*
 * Runs the interface server against a Host over a socat pseudo-terminal pair, with a model
 * connected to DeviceStandIn. It checks the server's replies, the writes it sends on its own, its
 * resends and its error frames. ServerLink builds this setup once for the test class and tears it
 * down at the end. Each test first drains the host's buffer, and most then send an SC write with
 * data 1 to enable communications. Server is static, so all tests share one server, its registered
 * models and its ProfileReceived event. Tests that change shared settings restore them in finally
 * blocks.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using LpaHost;
using Talrenix.Lpa.Interface;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Xunit;

namespace WireScan.Tests
{
    /// <summary>
    /// The interface server on one end of a socat pty pair and the host stand-in on the other
    /// (acknowledging the server's writes), with a model connected to the device stand-in and
    /// registered with the server as a device window registers its model.
    /// </summary>
    public sealed class ServerLink : IDisposable
    {
        /// <summary>
        /// Device id the fixture's model connects and registers under; frames are addressed to it
        /// and show it as 0007.
        /// </summary>
        public const int Id = 7;
        private readonly Process _socat;
        /// <summary>
        /// A Guid makes this directory unique to the fixture instance; it holds both pty links.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "wirescan-server-" + Guid.NewGuid().ToString("N"));
        internal readonly DeviceStandIn Device = new DeviceStandIn(300);
        public readonly Host Host;
        public readonly LpaModel Model;
        /// <summary>
        /// The server's end of the pty pair; the restart test reopens this same path.
        /// </summary>
        public string Port { get { return Path.Combine(_dir, "server"); } }

        public ServerLink()
        {
            Directory.CreateDirectory(_dir);
            // socat joins the "host" and "server" links as two ends of one raw pty pair; Socat
            // waits only for the "host" link before the server is started.
            _socat = Socat(Path.Combine(_dir, "host"), "pty,raw,echo=0,link=" + Path.Combine(_dir, "server"));
            Assert.True(Server.Start(Port, 115200));
            // AutoAck makes the host acknowledge each write the server sends, so the server does
            // not resend it (see the retry test).
            Host = new Host(Path.Combine(_dir, "host"), 115200) { AutoAck = true };
            Model = Device.Connect(Id);
            Server.Add(Model);
            // Waits up to 5 s (50 × 100 ms) for the first set to hold WidthData, so tests start
            // with read data; the loop ends quietly if it never arrives.
            for (int i = 0; i < 50 && Model.Sets[0].MemoryPeek.WidthData == null; i++)
                Thread.Sleep(100);
        }

        /// <summary>socat between a raw pty linked at path and the other address.</summary>
        public static Process Socat(string path, string other)
        {
            // Started without the shell, so the two socat addresses pass as arguments separated by
            // one space.
            var p = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + path + " " + other) { UseShellExecute = false });
            // Polls up to 5 s for the link file to appear; the process is returned either way.
            for (int i = 0; i < 50 && !File.Exists(path); i++)
                Thread.Sleep(100);
            return p;
        }

        /// <summary>Sends a frame and takes the first reply starting with the prefix (null if none).</summary>
        public string Ask(string command, CommandType type, int device, string data, string reply, int timeout = 3000)
        {
            // Reply prefixes can reach past the command, e.g. "CNA0008" matches the command, the
            // type letter and device 8 in one check.
            Host.Send(command, type, device, data);
            return Host.Take(reply, timeout);
        }

        public void Enable()
        {
            // Data 1 turns communications on; the first test shows that data 0 keeps them off and
            // holds queued writes.
            Assert.NotNull(Ask("SC", CommandType.Write, 0, "1", "SCA"));
        }

        /// <summary>
        /// Stops the static server first, then releases the host, model and device, and kills socat
        /// before deleting the directory that holds its links.
        /// </summary>
        public void Dispose()
        {
            Server.Stop();
            Host.Dispose();
            Model.Dispose();
            Device.Dispose();
            _socat.Kill();
            Directory.Delete(_dir, true);
        }
    }

    /// <summary>
    /// xUnit creates one ServerLink for the whole class and hands the same instance to every test.
    /// </summary>
    public class InterfaceServerTests : IClassFixture<ServerLink>
    {
        private readonly ServerLink _link;
        private readonly Host _host;

        public InterfaceServerTests(ServerLink link)
        {
            _link = link;
            _host = link.Host;
            // xUnit constructs the class anew for each test, so this drops frames left by setup or
            // an earlier test before any Take.
            _host.TakeAll();
        }

        private static string Frame(string command, CommandType type, int device, string data)
        {
            return Host.Frame(command, type, device, data);
        }

        [Fact]
        public void NothingIsSentBeforeScEnableAndTheLatestQueuedWritesFollowIt()
        {
            // With communications off, an ID read gets no reply within 1 s, and the creates and
            // the learn below are queued instead of sent.
            Assert.NotNull(_link.Ask("SC", CommandType.Write, 0, "0", "SCA"));
            Assert.Null(_link.Ask("ID", CommandType.Read, ServerLink.Id, "", "ID", 1000));
            Server.SendCreateDevice(0x21);
            Server.SendCreateDevice(0x22);
            Assert.Equal(ErrorCode.None, _link.Model.Sets[0].QueueWrite(ModeFlags.Learning));
            Assert.Equal(ErrorCode.None, _link.Model.Sets[0].ExecuteQueue(false));
            Assert.Null(_host.Take("DA", 500));
            // A write that leaves communications off keeps every queued frame.
            Assert.NotNull(_link.Ask("SC", CommandType.Write, 0, "0", "SCA"));

            // Enabling flushes the queue, but only the latest create (0x22) goes out as DAW; 0x21
            // is not sent, and the learn follows as an LRW frame.
            _link.Enable();
            Assert.Equal(Frame("DA", CommandType.Write, 0x22, "00"), _host.Take("DAW", 2000));
            Assert.NotNull(_host.Take("LRW", 2000));
            Assert.Null(_host.Take("DAW", 500));
        }

        [Fact]
        public void AServerStoppedAndStartedOnTheSamePortAnswersAtOnce()
        {
            // Three stop/start cycles on the same path. Each restart needs the model added again,
            // and the SC enable must be answered within 1 s.
            for (int i = 0; i < 3; i++)
            {
                Server.Stop();
                Assert.Null(Server.ComPort);
                Assert.True(Server.Start(_link.Port, 115200));
                Server.Add(_link.Model);
                Assert.NotNull(_link.Ask("SC", CommandType.Write, 0, "1", "SCA", 1000));
            }
        }

        [Fact]
        public void IdGivesTheFirmwareOfTheDevice()
        {
            _link.Enable();
            // Waits up to 5 s for the model to have an IdRequest, so the server has firmware text
            // to answer with.
            for (int i = 0; i < 50 && _link.Model.MemoryPeek.IdRequest == null; i++)
                Thread.Sleep(100);
            Assert.Equal(Frame("ID", CommandType.Acknowledge, ServerLink.Id, "LPA STAND-IN 2.25"),
                _link.Ask("ID", CommandType.Read, ServerLink.Id, "", "ID"));
            // Asked of every device (00), each answers under its own id.
            Assert.Equal(Frame("ID", CommandType.Acknowledge, ServerLink.Id, "LPA STAND-IN 2.25"),
                _link.Ask("ID", CommandType.Read, 0, "", "ID"));
        }

        [Fact]
        public void LsListsTheConnectedModelsOnly()
        {
            _link.Enable();
            // Model 8 is registered but never connected, so it is left out. Data 0107 follows the
            // count-then-ids layout the SP test builds: one model, id 07.
            using (var offline = new LpaModel(new LpaSettings(8)))
            {
                Server.Add(offline);
                try
                {
                    Assert.Equal(Frame("LS", CommandType.Acknowledge, 0, "0107"), _link.Ask("LS", CommandType.Read, 0, "", "LS"));
                }
                finally
                {
                    Server.Remove(offline);
                }
            }
        }

        [Fact]
        public void SpListsThePortNumbers()
        {
            _link.Enable();
            // Only COMn and /dev/ttySn names count. Data is the count in two hex digits, then each
            // number in two, e.g. ttyS0 and ttyS1 give 020001.
            var numbers = SerialPort.GetPortNames().Select(p => Regex.Match(p, @"^(COM|/dev/ttyS)(\d+)$")).Where(m => m.Success).ToArray();
            string expected = numbers.Length.ToString("X2") + string.Concat(numbers.Select(m => int.Parse(m.Groups[2].Value).ToString("X2")));
            Assert.Equal(Frame("SP", CommandType.Acknowledge, 0, expected), _link.Ask("SP", CommandType.Read, 0, "", "SP"));
        }

        [Fact]
        public void FrGivesTheFailBitsOfTheLastPart()
        {
            _link.Enable();
            LpaSet set = _link.Model.Sets[0];
            // A new part can arrive between the read and the reply, so up to 20 tries are made
            // until the measurement object is the same before and after the request.
            for (int i = 0; i < 20; i++)
            {
                MeasurementsResponse last = set.MemoryPeek.Measurements;
                string reply = _link.Ask("FR", CommandType.Read, ServerLink.Id, "01", "FR");
                if (ReferenceEquals(last, set.MemoryPeek.Measurements))
                {
                    Assert.Equal(Talrenix.Lpa.Interface.Convert.Fails(ServerLink.Id, last.Settings).ToString(), reply);
                    // The reply's data ends in 4 exactly when the WireWidth fail flag is set on
                    // those settings.
                    Assert.Equal(last.Settings.MeasurementFail.HasFlag(MeasurementFail.WireWidth), Host.Data(reply).EndsWith("4"));
                    return;
                }
            }
            Assert.Fail("every FR crossed a new part");
        }

        [Fact]
        public void PfReadGivesTheProfileAndPfWriteSetsTheToleranceOnTheDevice()
        {
            _link.Enable();
            LpaSet set = _link.Model.Sets[0];
            // Reads set 01's profile; the acknowledge parses into a ProfileMessage whose limits
            // match the set's settings.
            string read = _link.Ask("PF", CommandType.Read, ServerLink.Id, "01", "PF");
            var pm = new ProfileMessage(read);
            Assert.Equal(CommandType.Acknowledge, pm.Type);
            Assert.Equal(set.MemoryPeek.Measurements.Settings.WireSplayLower, pm.WireSplayLower);

            string name = null;
            EventHandler<ProfileReceivedEventArgs> received = (s, e) => { if (e.Set == set) name = e.Name; };
            Server.ProfileReceived += received;
            try
            {
                // Toggling between 12 and 13 makes the write differ from whatever value the device
                // held.
                pm.SealPositionLower = pm.SealPositionLower == 12 ? 13 : 12;
                pm.ShortName = "HOSTPROF01";
                pm.SetProperties("PF", CommandType.Write, ProductId.Lpa56b, ServerLink.Id);
                _host.Send(pm.ToString());
                // The acknowledge echoes the new short name, and ProfileReceived reports it for
                // this set.
                var ack = new ProfileMessage(_host.Take("PF", 3000));
                Assert.Equal(CommandType.Acknowledge, ack.Type);
                Assert.Equal("HOSTPROF01", ack.ShortName);
                Assert.Equal("HOSTPROF01", name);
            }
            finally
            {
                Server.ProfileReceived -= received;
            }
            // The set's measurements are read again, so the new limit is checked in what the set
            // reads back.
            set.ReadMeasurements();
            Assert.Equal(pm.SealPositionLower, set.MemoryPeek.Measurements.Settings.SealPositionLower);

            // A learn afterwards keeps the host's limits.
            Assert.Equal(ErrorCode.None, set.QueueWrite(ModeFlags.Learning));
            set.ExecuteQueue(false);
            set.ReadMeasurements();
            Assert.Equal(pm.SealPositionLower, set.MemoryPeek.Measurements.Settings.SealPositionLower);
        }

        [Fact]
        public void LrWriteLearnsAndLrReadGivesTheLearnState()
        {
            _link.Enable();
            LpaSet set = _link.Model.Sets[0];
            // A learn fails on a part without its seal: the ack then says "not learning".
            string learned = Frame("LR", CommandType.Acknowledge, ServerLink.Id, "0101"), ack = null;
            for (int i = 0; i < 5 && ack != learned; i++)
            {
                // Waits 0, 400, 800, 1200 and 1600 ms before the tries and stops once the ack
                // carries data 0101.
                Thread.Sleep(i * 400);
                ack = _link.Ask("LR", CommandType.Write, ServerLink.Id, "0101", "LR");
            }
            Assert.Equal(learned, ack);

            // The set shows the learn until the next part.
            MeasurementsResponse echo = set.MemoryPeek.Measurements;
            // Waits up to 2.5 s (50 × 50 ms) for a new measurement object; after it, the LR read
            // reports 0100.
            for (int i = 0; i < 50 && set.MemoryPeek.Measurements == echo; i++)
                Thread.Sleep(50);
            Assert.Equal(Frame("LR", CommandType.Acknowledge, ServerLink.Id, "0100"),
                _link.Ask("LR", CommandType.Read, ServerLink.Id, "01", "LR"));
        }

        [Fact]
        public void DmWriteSwitchesDoubleInspectionAndDmReadGivesIt()
        {
            _link.Enable();
            try
            {
                // Writing 01 gives the model two sets. The finally block writes 00 so later tests
                // find a single set again.
                Assert.Equal(Frame("DM", CommandType.Acknowledge, ServerLink.Id, "01"),
                    _link.Ask("DM", CommandType.Write, ServerLink.Id, "01", "DM"));
                Assert.Equal(2, _link.Model.Sets.Count);
                Assert.Equal(Frame("DM", CommandType.Acknowledge, ServerLink.Id, "01"),
                    _link.Ask("DM", CommandType.Read, ServerLink.Id, "", "DM"));
            }
            finally
            {
                Assert.Equal(Frame("DM", CommandType.Acknowledge, ServerLink.Id, "00"),
                    _link.Ask("DM", CommandType.Write, ServerLink.Id, "00", "DM"));
            }
            Assert.Single(_link.Model.Sets);
        }

        [Fact]
        public void CnConnectsAndDisconnectsAComDevice()
        {
            _link.Enable();
            // Picks the first ttyS number from 200 to 255 that has no device file, so the bridge
            // can create its link there.
            int com = Enumerable.Range(200, 56).First(n => !File.Exists("/dev/ttyS" + n));
            using (var device = new DeviceStandIn(60000))
            using (var model = new LpaModel(new LpaSettings(8)))
            {
                // socat bridges that pty link to the device's TCP port, so the model reaches the
                // device through the ttyS path.
                Process bridge = ServerLink.Socat("/dev/ttyS" + com, "tcp:127.0.0.1:" + device.Port);
                Server.Add(model);
                try
                {
                    // Data is 01 followed by 00 and the port in two hex digits; e.g. port 200
                    // gives 0100C8.
                    string at = "00" + com.ToString("X2");
                    Assert.Equal(Frame("CN", CommandType.Acknowledge, 8, "01" + at), _link.Ask("CN", CommandType.Write, 8, "01" + at, "CNA0008", 20000));
                    Assert.True(model.Connected);
                    // That ack came from the model's thread; a reply sent while it is still being
                    // written would be dropped.
                    Thread.Sleep(200);
                    Assert.Equal(Frame("CN", CommandType.Acknowledge, 8, "01" + at), _link.Ask("CN", CommandType.Read, 8, "", "CNA0008"));
                    Assert.Equal(Frame("CN", CommandType.Acknowledge, 8, "000000"), _link.Ask("CN", CommandType.Write, 8, "000000", "CNA0008"));
                    // The state change and the disconnect each answer it.
                    Assert.Equal(Frame("CN", CommandType.Acknowledge, 8, "000000"), _host.Take("CNA0008", 3000));
                    Assert.False(model.Connected);
                }
                finally
                {
                    Server.Remove(model);
                    bridge.Kill();
                    // Kills the bridge and deletes its link path, so the number is free for a
                    // later run.
                    File.Delete("/dev/ttyS" + com);
                }
            }
        }

        /// <summary>
        /// Through the program's handlers: a create opens a window, a delete closes the window
        /// (connected or not) without a question, ends its connection and leaves no settings file.
        /// </summary>
        [Fact]
        public void DaCreatesAnUnknownDeviceAndDeletesAKnownOne()
        {
            // The handlers need Program, so DeleteProbe runs in a process of its own through
            // TestSupport.RunProbe; this test only checks the lines it prints.
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "wirescan-da-" + Guid.NewGuid().ToString("N"))).FullName;
            string output;
            Process socat = ServerLink.Socat(Path.Combine(dir, "host"), "pty,raw,echo=0,link=" + Path.Combine(dir, "server"));
            try
            {
                using (var device = new DeviceStandIn(300))
                    output = TestSupport.RunProbe("WireScan.Tests.InterfaceServerTests.DeleteProbe(\"" + dir + "\", " + device.Port + ");", dir);
            }
            finally
            {
                socat.Kill();
                Directory.Delete(dir, true);
            }
            // Window 3 exists, so creating 3 gives error 06 and deleting the unknown 5 gives error
            // 04. Deleting 3 and then 4 empties the window list.
            Assert.Contains("create 4: " + Host.Show(Frame("DA", CommandType.Acknowledge, 4, "")) + ", windows 3 4\n", output);
            Assert.Contains("create 3: " + Host.Show(Frame("DA", CommandType.Error, 3, "06")) + "\n", output);
            Assert.Contains("delete 5: " + Host.Show(Frame("DA", CommandType.Error, 5, "04")) + "\n", output);
            Assert.Contains("delete 3: " + Host.Show(Frame("DA", CommandType.Acknowledge, 3, "")) + ", windows 4, connected False\n", output);
            Assert.Contains("delete 4: " + Host.Show(Frame("DA", CommandType.Acknowledge, 4, "")) + ", windows \n", output);
            Assert.Contains("after exit: questions 0, configs 0\n", output);
        }

        /// <summary>
        /// In a process of its own (the handlers need Program, whose settings are in dir): the
        /// interface server on dir's pty "server", the host on "host", window 3 connected to the
        /// stand-in on port; the host's DA frames and what they left are printed.
        /// </summary>
        public static void DeleteProbe(string dir, int port)
        {
            // Settings go under dir, where the final count looks for *.config files.
            LpaSettings.DirPath = dir + Path.DirectorySeparatorChar;
            string serverPort = Path.Combine(dir, "server");
            // The program's interface port is the same path the server opens below.
            Program.Settings.InterfacePort = serverPort;
            Server.Start(serverPort, 115200);
            var host = new Host(Path.Combine(dir, "host"), 115200) { AutoAck = true };
            LpaModel model = DeviceStandIn.Connect(port, 3);
            ImageForm form = Program.InitializeNewImageForm(model);
            Program.Container.Show();
            form.MdiParent = Program.Container;
            form.Show();
            // The version check's box (this shell's version) is closed; questions are counted.
            int questions = 0;
            // Boxes without a Yes button are closed with OK. Every box with Yes is answered No and
            // counted, so any question on delete shows as a nonzero count.
            TestSupport.AnswerBoxes(box =>
            {
                if (!box.Controls.Cast<Control>().Any(c => c.Text == "Yes"))
                    return DialogResult.OK;
                questions++;
                return DialogResult.No;
            });
            // Ids of the open windows in ascending order, joined by spaces; empty when none is
            // open.
            Func<string> windows = () => string.Join(" ", Program.GetAllImageForms().Select(f => f.LpaModel.Id).OrderBy(id => id));
            Func<int, string, string> ask = (id, option) =>
            {
                string reply = null;
                host.Send("DA", CommandType.Write, id, option);
                // Pumps messages instead of sleeping and checks each pass for a DAA or DAE frame,
                // for up to 5 s. A missing reply prints as an empty frame.
                TestSupport.Pump(() => (reply = host.Take("DAA", 0) ?? host.Take("DAE", 0)) != null, 5000);
                return Host.Show(reply ?? "");
            };
            // Communications are enabled first, since the server sends nothing until SC 1.
            host.Send("SC", CommandType.Write, 0, "1");
            TestSupport.Pump(() => host.Take("SCA", 0) != null, 5000);
            Console.WriteLine("create 4: " + ask(4, "00") + ", windows " + windows());
            Console.WriteLine("create 3: " + ask(3, "00"));
            Console.WriteLine("delete 5: " + ask(5, "01"));
            Console.WriteLine("delete 3: " + ask(3, "01") + ", windows " + windows() + ", connected " + model.Connected);
            Console.WriteLine("delete 4: " + ask(4, "01") + ", windows " + windows());
            // The program goes on (parts no longer reach the closed window), then exits.
            TestSupport.Pump(() => false, 2000);
            // Closing the container ends the program; the pump after it lets closing finish before
            // configs are counted.
            Program.Container.Close();
            TestSupport.Pump(() => false, 500);
            Console.WriteLine("after exit: questions " + questions + ", configs " + Directory.GetFiles(dir, "*.config").Length);
            Server.Stop();
            host.Dispose();
        }

        [Fact]
        public void WireScanWritesWhatChangesOnItsSide()
        {
            _link.Enable();
            Thread.Sleep(200);
            LpaModel model = _link.Model;
            LpaSet set = model.Sets[0];

            // The 20/21 toggle makes the queued tolerance differ from the current one, so a PFW
            // frame must follow.
            MeasurementsSettings tolerances = set.MemoryPeek.Measurements.Settings.Duplicate();
            tolerances.StripLengthUpper = tolerances.StripLengthUpper == 20 ? 21 : 20;
            Assert.Equal(ErrorCode.None, set.QueueWrite(tolerances));
            Assert.Equal(ErrorCode.None, set.ExecuteQueue(false));
            Assert.Equal(tolerances.StripLengthUpper, new ProfileMessage(Written("PFW")).StripLengthUpper);

            Assert.Equal(ErrorCode.None, set.QueueWrite(ModeFlags.Learning));
            Assert.Equal(ErrorCode.None, set.ExecuteQueue(false));
            Assert.NotNull(Written("LRW000701"));

            // Queuing true and writing global settings turns double inspection on, which shows as
            // DMW data 01; false brings DMW data 00.
            Assert.Equal(ErrorCode.None, model.QueueWrite(true));
            Assert.Equal(ErrorCode.None, model.WriteGlobalSettings(false));
            Assert.Equal(Frame("DM", CommandType.Write, ServerLink.Id, "01"), Written("DMW"));
            model.QueueWrite(false);
            model.WriteGlobalSettings(false);
            Assert.NotNull(Written("DMW000700"));

            // Reconnecting sends a CN frame. Clearing ConnectionArgs gives CNW data 000000, and
            // reconnecting again gives data 010000.
            Reconnect(model);
            Assert.NotNull(Written("CN"));
            model.ConnectionArgs = null;
            Assert.NotNull(Written("CNW0007000000"));
            Reconnect(model);
            Assert.NotNull(Written("CNW0007010000"));

            // A delete the server starts on its own goes out as DAW with data 01.
            Server.SendDeleteDevice(0x24);
            Assert.Equal(Frame("DA", CommandType.Write, 0x24, "01"), Written("DA"));
        }

        /// <summary>
        /// A write the server sent; the host acknowledges it at once, and the next change waits
        /// until the server has taken the ack: after each frame it answers, the server detaches
        /// and re-attaches its model events, and a change in between is not sent.
        /// </summary>
        private string Written(string prefix)
        {
            string frame = _host.Take(prefix, 3000);
            Thread.Sleep(200);
            return frame;
        }

        private void Reconnect(LpaModel model)
        {
            var online = new ManualResetEvent(false);
            // Only the Online state sets the event. Assigning ConnectionArgs starts the
            // connection, which gets up to 15 s.
            EventHandler<Talrenix.Utilities.ConnectionStateEventArgs> changed = (s, e) => { if (e.ConnectionState == Talrenix.Utilities.ConnectionState.Online) online.Set(); };
            model.ConnectionStateChanged += changed;
            model.ConnectionArgs = _link.Device.Args;
            Assert.True(online.WaitOne(15000));
            model.ConnectionStateChanged -= changed;
        }

        [Fact]
        public void UnacknowledgedWritesAreResentUpToTheRetryCount()
        {
            _link.Enable();
            // Keeps the static retry settings so the finally block can restore them for other
            // tests.
            int retries = AckResend.Retries, timeout = AckResend.Timeout;
            _host.AutoAck = false;
            AckResend.Retries = 2;
            AckResend.Timeout = 300;
            try
            {
                Server.SendDeleteDevice(0x25);
                Thread.Sleep(1500);
                // With Retries 2 and Timeout 300 ms, the write goes out once and is resent twice
                // within 1.5 s: 3 copies.
                Assert.Equal(3, _host.TakeAll().Count(f => f == Frame("DA", CommandType.Write, 0x25, "01")));

                Server.SendCreateDevice(0x26);
                Assert.NotNull(_host.Take("DAW", 1000));
                // Acknowledging the create stops its resends, so nothing arrives in the next
                // second.
                _host.Send("DA", CommandType.Acknowledge, 0x26, "00");
                Thread.Sleep(1000);
                Assert.Empty(_host.TakeAll());

                // An acknowledgement that answers nothing gets no reply either.
                Assert.Null(_link.Ask("DA", CommandType.Acknowledge, 0x26, "00", "", 500));
            }
            finally
            {
                _host.AutoAck = true;
                AckResend.Retries = retries;
                AckResend.Timeout = timeout;
            }
        }

        [Fact]
        public void BadRequestsGetTheirErrorFrames()
        {
            _link.Enable();
            string good = Frame("ID", CommandType.Read, ServerLink.Id, "");
            // Flips the character before the carriage return between '0' and '1'; the server
            // answers with error 03 under the blank command "  " and device 0.
            _host.Send(good.Substring(0, good.Length - 2) + (good[good.Length - 2] == '0' ? '1' : '0') + "\r");
            Assert.Equal(Frame("  ", CommandType.Error, 0, "03"), _host.Take("  E", 2000));

            // A frame cut off after IDR draws two errors, 02 and then 03.
            _host.Send("\u0002IDR\r");
            Assert.Equal(Frame("  ", CommandType.Error, 0, "02"), _host.Take("  E", 2000));
            Assert.Equal(Frame("  ", CommandType.Error, 0, "03"), _host.Take("  E", 2000));

            // A HostMessage built with 1 as its third argument draws error 07 for ID.
            _host.Send(new HostMessage("ID", CommandType.Read, 1, ServerLink.Id, "").ToString());
            Assert.Equal(Frame("ID", CommandType.Error, ServerLink.Id, "07"), _host.Take("IDE", 2000));

            // Unknown device 9 gives 06, the unknown command XX gives 00 under the blank command,
            // an ID write gives 01, and a CN write for 9 returns data 00290006.
            Assert.Equal(Frame("ID", CommandType.Error, 9, "06"), _link.Ask("ID", CommandType.Read, 9, "", "IDE"));
            Assert.Equal(Frame("  ", CommandType.Error, 0, "00"), _link.Ask("XX", CommandType.Read, ServerLink.Id, "", "  E"));
            Assert.Equal(Frame("ID", CommandType.Error, ServerLink.Id, "01"), _link.Ask("ID", CommandType.Write, ServerLink.Id, "", "IDE"));
            Assert.Equal(Frame("CN", CommandType.Error, 9, "00290006"), _link.Ask("CN", CommandType.Write, 9, "010029", "CNE"));

            var pm = new ProfileMessage(_link.Ask("PF", CommandType.Read, ServerLink.Id, "01", "PFA"));
            // A lower seal limit of 0x41 is refused with error 05 followed by the field's name.
            pm.SealPositionLower = 0x41;
            pm.SetProperties("PF", CommandType.Write, ProductId.Lpa56b, ServerLink.Id);
            _host.Send(pm.ToString());
            Assert.Equal(Frame("PF", CommandType.Error, ServerLink.Id, "05lower seal position"), _host.Take("PFE", 3000));
        }
    }
}
