using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Talrenix.Communications;

namespace WireScan.Tests
{
    /// <summary>
    /// A loopback TCP peer that answers each ':' frame by echoing its data as a device answers
    /// a write (WR answers as RD); a silent peer answers nothing.
    /// </summary>
    internal sealed class EchoPeer : IDisposable
    {
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        private TcpClient _client;

        public EchoPeer(bool silent)
        {
            _listener.Start();
            new Thread(() => Serve(silent)) { IsBackground = true }.Start();
        }

        public int Port { get { return ((IPEndPoint)_listener.LocalEndpoint).Port; } }

        public static string Frame(string code, string data)
        {
            string body = ">" + code + data;
            return body + (char)Instruction.GetChecksum(body) + "\r";
        }

        private void Serve(bool silent)
        {
            try
            {
                _client = _listener.AcceptTcpClient();
                NetworkStream s = _client.GetStream();
                var sb = new StringBuilder();
                var buffer = new byte[4096];
                int n;
                while ((n = s.Read(buffer, 0, buffer.Length)) > 0)
                {
                    sb.Append(CommOps.GetString(buffer, 0, n));
                    int cr;
                    while ((cr = sb.ToString().IndexOf('\r')) >= 0)
                    {
                        string body = sb.ToString(1, cr - 2);
                        sb.Remove(0, cr + 1);
                        string code = body.Substring(0, 2);
                        byte[] reply = CommOps.GetBytes(Frame(code == "WR" ? "RD" : code, body.Substring(2)));
                        if (!silent)
                            s.Write(reply, 0, reply.Length);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public void Dispose()
        {
            _listener.Stop();
            if (_client != null)
                _client.Close();
        }
    }
}
