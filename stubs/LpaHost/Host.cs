// Stand-in for the host PC of WireScan's interface server (another program, which can't be had):
// its end of the serial line. Frames are 002's Message layout, made by Message itself: STX,
// command (2), type (R, W, A or E), product (2 hex), device (2 hex), data, checksum (2 upper-case
// hex: the sum of the character codes from STX to the end of the data, mod 256) and CR.

using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using Talrenix.Communications;
using Talrenix.Lpa.Interface;

namespace LpaHost
{
    /// <summary>A frame in 002's layout; the product may be any id, to send a wrong one.</summary>
    public class HostMessage : Message
    {
        public HostMessage(string command, CommandType type, int product, int device, string data)
        {
            this.data.Append(data);
            SetProperties(command, type, (ProductId)product, device);
        }
    }

    /// <summary>
    /// The host's serial port, opened as the framework's serial connection. Received frames (STX
    /// to CR) are kept in arrival order and raised through FrameReceived; with AutoAck each valid
    /// write frame is acknowledged with its own command, device and data.
    /// </summary>
    public class Host : IDisposable
    {
        private readonly Connection _port;
        private readonly StringBuilder _input = new StringBuilder();
        private readonly List<string> _received = new List<string>();

        public bool AutoAck;

        public event Action<string> FrameReceived;

        public event Action<string> FrameSent;

        public Host(string path, int baud)
        {
            _port = ConnectionFactory.CreateSerialConnection(path, (SerialBaudRate)baud);
            _port.RawDataReceived += (s, e) =>
            {
                lock (_input)
                {
                    _input.Append(CommOps.GetString(e.Bytes, e.Offset, e.Count));
                    Split();
                }
            };
            if (!_port.Open())
                throw new IOException("cannot open " + path);
        }

        public static string Frame(string command, CommandType type, int device, string data, int product = 0)
        {
            return new HostMessage(command, type, product, device, data).ToString();
        }

        public static bool ChecksumOk(string frame)
        {
            return frame.Length >= 4 && Server.IsValidChecksum(frame);
        }

        /// <summary>The data of a frame: between the device id and the checksum.</summary>
        public static string Data(string frame)
        {
            return frame.Length < Message.WrapLength ? "" : frame.Substring(8, frame.Length - Message.WrapLength);
        }

        /// <summary>Shows STX as &lt;STX&gt; and drops the CR.</summary>
        public static string Show(string frame)
        {
            return frame.Replace("\u0002", "<STX>").TrimEnd('\r');
        }

        public void Send(string frame)
        {
            _port.SendPacket(CommOps.GetBytes(frame));
            Action<string> sent = FrameSent;
            if (sent != null)
                sent(frame);
        }

        public void Send(string command, CommandType type, int device, string data)
        {
            Send(Frame(command, type, device, data));
        }

        /// <summary>
        /// Takes the first received frame that starts with the prefix (after STX, e.g. "PFA"),
        /// waiting up to timeout ms; null when none came.
        /// </summary>
        public string Take(string prefix, int timeout)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeout);
            lock (_received)
            {
                while (true)
                {
                    for (int i = 0; i < _received.Count; i++)
                        if (_received[i].StartsWith("\u0002" + prefix))
                        {
                            string f = _received[i];
                            _received.RemoveAt(i);
                            return f;
                        }
                    int left = (int)(end - DateTime.Now).TotalMilliseconds;
                    if (left <= 0)
                        return null;
                    Monitor.Wait(_received, left);
                }
            }
        }

        /// <summary>Every frame received and not yet taken, in arrival order.</summary>
        public List<string> TakeAll()
        {
            lock (_received)
            {
                var all = new List<string>(_received);
                _received.Clear();
                return all;
            }
        }

        private void Split()
        {
            while (true)
            {
                int start = _input.ToString().IndexOf('\u0002');
                if (start < 0)
                {
                    _input.Length = 0;
                    return;
                }
                _input.Remove(0, start);
                int end = _input.ToString().IndexOf('\r');
                if (end < 0)
                    return;
                string frame = _input.ToString(0, end + 1);
                _input.Remove(0, end + 1);
                Received(frame);
            }
        }

        private void Received(string frame)
        {
            lock (_received)
            {
                _received.Add(frame);
                Monitor.PulseAll(_received);
            }
            Action<string> handler = FrameReceived;
            if (handler != null)
                handler(frame);
            if (AutoAck && frame.Length >= Message.WrapLength && frame[3] == (char)CommandType.Write && ChecksumOk(frame))
                Send(Frame(frame.Substring(1, 2), CommandType.Acknowledge,
                    int.Parse(frame.Substring(6, 2), System.Globalization.NumberStyles.HexNumber), Data(frame)));
        }

        public void Dispose()
        {
            _port.Close();
        }
    }
}
