using System.Collections.Generic;
using System.Net;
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

        private static Connection Connect(EchoPeer peer, ConnectionMaker maker, int timeout)
        {
            Connection c = maker.Make(peer.Port);
            c.ReceiveTimeout = timeout;
            return c;
        }

        [Fact]
        public void WritesAreAnsweredAndParsedBackIntoTheirSettings()
        {
            using (var peer = new EchoPeer(false))
            using (var maker = new ConnectionMaker())
            using (Connection c = Connect(peer, maker, 3000))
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
                Assert.Equal(ms.ToString(), ((MeasurementsResponse)wr.Tag).Settings.ToString());
            }
        }

        [Fact]
        public void SilentPeerTimesOut()
        {
            using (var peer = new EchoPeer(true))
            using (var maker = new ConnectionMaker())
            using (Connection c = Connect(peer, maker, 300))
                Assert.Equal(ProcessError.Timeout, c.Process(InstructionGenerator.CreateReadId()));
        }

        [Fact]
        public void FrameWithWrongChecksumIsDropped()
        {
            string good = EchoPeer.Frame("ID", "PROGRAM123456");
            string bad = good.Substring(0, good.Length - 2) + (char)(good[good.Length - 2] ^ 1) + "\r";
            IList<Response> found = new List<Response>();
            CommHandlers.FindResponses(ref found, new StringBuilder(), bad + good, false);
            Assert.Single(found);
            Assert.IsType<IdRequestResponse>(found[0]);
        }
    }
}
