using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Talrenix.Communications;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Xunit;

namespace WireScan.Tests
{
    public class ProtocolTests
    {
        /// <summary>Hands out connections as the model makes them.</summary>
        private sealed class ConnectionMaker : LpaModel
        {
            public ConnectionMaker() : base(new LpaSettings(250)) { }

            public Connection Make(int port)
            {
                Connection c = GetConnection(new ConnectEventArgs(ConnectionType.Tcp, new ConnectionInfo(IPAddress.Loopback, port), false));
                Assert.True(c.Open());
                return c;
            }
        }

        private static Connection Connect(int port, ConnectionMaker maker, int timeout)
        {
            Connection c = maker.Make(port);
            c.ReceiveTimeout = timeout;
            return c;
        }

        private static string Frame(string code, string data)
        {
            string body = ">" + code + data;
            return body + (char)Instruction.GetChecksum(body) + "\r";
        }

        [Fact]
        public void WritesAreAnsweredAndParsedBackIntoTheirSettings()
        {
            using (var device = new DeviceStandIn(60000))
            using (var maker = new ConnectionMaker())
            using (Connection c = Connect(device.Port, maker, 3000))
            {
                var gs = new GlobalSettings(new StringBuilder());
                gs.ResetDefaults();
                gs.CcdThreshold = 0x2A;
                Instruction gn = InstructionGenerator.CreateWriteGlobalSettings(gs);
                Assert.Equal(ProcessError.None, c.Process(gn));
                Assert.Equal(0x2A, ((GlobalSettingsResponse)gn.Tag).Settings.CcdThreshold);
                Assert.Equal(gs.DoublesTimeout, ((GlobalSettingsResponse)gn.Tag).Settings.DoublesTimeout);

                var os = new OutputSettings(new StringBuilder());
                os.ResetDefaults(2);
                os.PulseDelay = 321;
                Instruction co = InstructionGenerator.CreateWriteOutputs(os);
                Assert.Equal(ProcessError.None, c.Process(co));
                Assert.Equal(321, ((OutputsResponse)co.Tag).Settings.PulseDelay);
                Assert.Equal(2, ((OutputsResponse)co.Tag).Settings.OutputNumber);

                var ci = new InputSettings(new StringBuilder());
                ci.InputNumber = InputNumber.Input2Level;
                ci.InputMode = InputMode.Setup;
                Instruction cin = InstructionGenerator.CreateWriteInputs(ci);
                Assert.Equal(ProcessError.None, c.Process(cin));
                Assert.Equal(InputMode.Setup, ((InputsResponse)cin.Tag).Settings.InputMode);

                var ms = new MeasurementsSettings(new StringBuilder());
                ms.ResetDefaults();
                ms.Version = Version._09Apr13;
                ms.WireNumber = 2;
                ms.StripLengthUpper = 0x13;
                Instruction wr = InstructionGenerator.CreateWriteMeasurements(ms);
                Assert.Equal(ProcessError.None, c.Process(wr));
                Assert.Equal(0x13, ((MeasurementsResponse)wr.Tag).Settings.StripLengthUpper);
                Assert.Equal(2, ((MeasurementsResponse)wr.Tag).Settings.WireNumber);

                Instruction rd = InstructionGenerator.CreateReadMeasurements(WireNumber.Wire2);
                Assert.Equal(ProcessError.None, c.Process(rd));
                Assert.Equal(0x13, ((MeasurementsResponse)rd.Tag).Settings.StripLengthUpper);
            }
        }

        [Fact]
        public void SilentPeerTimesOut()
        {
            var silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            try
            {
                using (var maker = new ConnectionMaker())
                using (Connection c = Connect(((IPEndPoint)silent.LocalEndpoint).Port, maker, 300))
                    Assert.Equal(ProcessError.Timeout, c.Process(InstructionGenerator.CreateReadId()));
            }
            finally
            {
                silent.Stop();
            }
        }

        [Fact]
        public void FrameWithWrongChecksumIsDropped()
        {
            string good = Frame("ID", "PROGRAM123456");
            string bad = good.Substring(0, good.Length - 2) + (char)(good[good.Length - 2] ^ 1) + "\r";
            IList<Response> found = new List<Response>();
            CommHandlers.FindResponses(ref found, new StringBuilder(), bad + good, false);
            Assert.Single(found);
            Assert.IsType<IdRequestResponse>(found[0]);
        }
    }
}
