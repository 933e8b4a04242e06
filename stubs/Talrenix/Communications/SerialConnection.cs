// Stand-in for the maker's Talrenix.Communications library, which can't be had:
// rewritten from its callers in 001, 002 and 003.
using System;
using System.IO;
using System.IO.Ports;
using System.Text.RegularExpressions;
using System.Threading;

namespace Talrenix.Communications
{
    /// <summary>A connection over a serial port (System.IO.Ports).</summary>
    public class SerialConnection : Connection
    {
        public enum ReceiveMode
        {
            Receive
        }

        private readonly SerialPort _port;

        internal SerialConnection(string comPort, int baudRate)
            : base(comPort)
        {
            _port = new SerialPort();
            if (!string.IsNullOrEmpty(comPort))
                _port.PortName = PortPath(comPort);
            _port.BaudRate = baudRate;
        }

        public SerialPort BasePort
        {
            get { return _port; }
        }

        /// <summary>Bytes per second that sending may use; 0 sends at once.</summary>
        public int ThrottleRate { get; set; }

        /// <summary>
        /// A Windows name "COMn" with no such file here is the Linux port /dev/ttySn.
        /// </summary>
        internal static string PortPath(string name)
        {
            if (name == null)
                return null;
            Match m = Regex.Match(name, @"^COM(\d+)$", RegexOptions.IgnoreCase);
            if (m.Success && !File.Exists(name))
                return "/dev/ttyS" + m.Groups[1].Value;
            return name;
        }

        protected override Stream OpenStream()
        {
            if (string.IsNullOrEmpty(Name))
                throw new ArgumentException("No port given");
            if (!File.Exists(_port.PortName))
                throw new IOException("No such port: " + Name);
            _port.ReadTimeout = SerialPort.InfiniteTimeout;
            _port.WriteTimeout = SendTimeout;
            _port.Open();
            return _port.BaseStream;
        }

        protected override void CloseStream(Stream stream)
        {
            _port.Close();
        }

        protected override void Write(byte[] bytes)
        {
            base.Write(bytes);
            if (ThrottleRate > 0)
                Thread.Sleep(bytes.Length * 1000 / ThrottleRate);
        }
    }

    /// <summary>A connection over TCP.</summary>
    internal class TcpConnection : Connection
    {
        private readonly System.Net.IPAddress _address;
        private readonly int _port;
        private System.Net.Sockets.TcpClient _client;

        internal TcpConnection(System.Net.IPAddress address, int port)
            : base(address + ":" + port)
        {
            _address = address;
            _port = port;
        }

        protected override Stream OpenStream()
        {
            _client = new System.Net.Sockets.TcpClient();
            try
            {
                _client.Connect(_address, _port);
            }
            catch (System.Net.Sockets.SocketException e)
            {
                throw new IOException(e.Message, e);
            }
            _client.NoDelay = true;
            return _client.GetStream();
        }

        protected override void CloseStream(Stream stream)
        {
            stream.Close();
            _client.Close();
        }
    }
}
