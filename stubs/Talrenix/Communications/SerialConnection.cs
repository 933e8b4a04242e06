// Stand-in for the maker's Talrenix.Communications library, which can't be had:
// rewritten from its callers in 001, 002 and 003.
using System;
using System.IO;
using System.IO.Ports;
using System.Runtime.InteropServices;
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
        private readonly PortSettings _settings;
        private PtyStream _file;

        internal SerialConnection(string comPort, int baudRate)
            : base(comPort)
        {
            _port = new SerialPort();
            if (!string.IsNullOrEmpty(comPort))
                _port.PortName = PortPath(comPort);
            _port.BaudRate = baudRate;
            _settings = new PortSettings(_port);
        }

        public PortSettings BasePort
        {
            get { return _settings; }
        }

        /// <summary>
        /// The port's settings that callers tune. Mono's SerialPort throws on a received-bytes
        /// threshold, which only paces DataReceived events; the reader here takes whatever has
        /// arrived, so the threshold is only kept.
        /// </summary>
        public class PortSettings
        {
            private readonly SerialPort _port;

            internal PortSettings(SerialPort port)
            {
                _port = port;
                ReceivedBytesThreshold = 1;
            }

            public int ReadBufferSize
            {
                get { return _port.ReadBufferSize; }
                set { _port.ReadBufferSize = value; }
            }

            public int ReceivedBytesThreshold { get; set; }

            public event SerialErrorReceivedEventHandler ErrorReceived
            {
                add { _port.ErrorReceived += value; }
                remove { _port.ErrorReceived -= value; }
            }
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
            try
            {
                _port.Open();
            }
            catch (IOException)
            {
                // Mono's SerialPort can't set the modem lines of a pseudo-terminal (socat's pty
                // pairs stand in for serial cables here), so such a port is opened as a file.
                _file = new PtyStream(_port.PortName);
                return _file;
            }
            return _port.BaseStream;
        }

        protected override void CloseStream(Stream stream)
        {
            if (_file != null)
                _file.Close();
            _file = null;
            _port.Close();
        }

        protected override void Write(byte[] bytes)
        {
            base.Write(bytes);
            if (ThrottleRate > 0)
                Thread.Sleep(bytes.Length * 1000 / ThrottleRate);
        }
    }

    /// <summary>
    /// A pseudo-terminal opened as two files, one to read and one to write (a FileStream can't be
    /// read and written from two threads at once). A read waits in poll(2) a little at a time, so
    /// closing the port ends it: a read blocked in read(2) would outlive the close and take the
    /// first bytes meant for the next opening of the port.
    /// </summary>
    internal class PtyStream : Stream
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct PollFd
        {
            public int Fd;
            public short Events;
            public short Revents;
        }

        [DllImport("libc", SetLastError = true)]
        private static extern int poll([In, Out] PollFd[] fds, uint count, int timeout);

        private readonly FileStream _in, _out;
        private volatile bool _closed;

        public PtyStream(string path)
        {
            _in = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
            _out = new FileStream(path, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
        }

        public override bool CanRead { get { return true; } }

        public override bool CanSeek { get { return false; } }

        public override bool CanWrite { get { return true; } }

        public override long Length { get { throw new NotSupportedException(); } }

        public override long Position
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        /// <summary>Waits for bytes; 0 once the stream is closed.</summary>
        public override int Read(byte[] buffer, int offset, int count)
        {
            PollFd[] fds = { new PollFd { Fd = (int)_in.SafeFileHandle.DangerousGetHandle(), Events = 1 } };
            while (!_closed)
                if (poll(fds, 1, 200) > 0)
                    return _in.Read(buffer, offset, count);
            return 0;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            _out.Write(buffer, offset, count);
        }

        public override void Flush()
        {
            _out.Flush();
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotSupportedException();
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }

        protected override void Dispose(bool disposing)
        {
            _closed = true;
            if (disposing)
            {
                _in.Close();
                _out.Close();
            }
            base.Dispose(disposing);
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
