using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Talrenix.Communications;
using Talrenix.Lpa.Library;

namespace WireScan.Tests
{
    /// <summary>
    /// The device stand-in (stubs/LpaDevice) run as its own process on a free loopback port, and
    /// a model connected to it the way a device window connects one.
    /// </summary>
    internal sealed class DeviceStandIn : IDisposable
    {
        private readonly Process _process;

        public DeviceStandIn(int interval = 200)
        {
            Port = FreePort();
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LpaDevice.exe");
            _process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + Port + " --interval " + interval)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            // Drained on threads of their own: asynchronous reads would each hold a pool thread
            // while the stand-in runs, and on Mono that can starve work queued to the pool.
            new Thread(() => _process.StandardOutput.ReadToEnd()) { IsBackground = true }.Start();
            new Thread(() => _process.StandardError.ReadToEnd()) { IsBackground = true }.Start();
            for (int i = 0; i < 100 && !Listening(); i++)
                Thread.Sleep(100);
        }

        public int Port { get; private set; }

        public ConnectEventArgs Args
        {
            get { return new ConnectEventArgs(ConnectionType.Tcp, new ConnectionInfo(IPAddress.Loopback, Port), false); }
        }

        /// <summary>A model for the settings id, connected and verified.</summary>
        public LpaModel Connect(int id)
        {
            return Connect(Port, id);
        }

        /// <summary>The same for a stand-in on port that another process started.</summary>
        public static LpaModel Connect(int port, int id)
        {
            var model = new LpaModel(new LpaSettings(id));
            var online = new ManualResetEvent(false);
            model.ConnectionStateChanged += (s, e) => { if (e.ConnectionState == Talrenix.Utilities.ConnectionState.Online) online.Set(); };
            model.ConnectionArgs = new ConnectEventArgs(ConnectionType.Tcp, new ConnectionInfo(IPAddress.Loopback, port), false);
            if (!online.WaitOne(15000))
                throw new TimeoutException("The model did not connect to the device stand-in.");
            return model;
        }

        private static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        private bool Listening()
        {
            try
            {
                using (var c = new TcpClient())
                {
                    c.Connect(IPAddress.Loopback, Port);
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }

        public void Dispose()
        {
            if (!_process.HasExited)
                _process.Kill();
            _process.Dispose();
        }
    }
}
