// Stand-in for the LPA analyzer hardware, which can't be had.
//
// A console program that listens on 127.0.0.1 and speaks the device protocol the way
// 001_TalrenixLpa frames and parses it: requests ':' + code + data + checksum + CR, replies and
// pushed frames '>' + code + data + checksum + CR (never a line feed). It keeps the device's
// settings in memory, inspects a simulated part on each active wire every interval and pushes it
// as CV + CS + RD, and streams realtime samples (RP/RS) and CCD plots (RM) on request.
//
//     mono LpaDevice.exe <port> [--interval <ms>]
//
// One client at a time; after a disconnect it waits for the next one. Ctrl-C ends it: there is
// nothing to clean up. (No CancelKeyPress handler: on Mono that switches the terminal driver on,
// which clears the screen.)

using System;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Talrenix.Communications;

namespace LpaDevice
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port, interval;
            if (!ParseArgs(args, out port, out interval))
            {
                Console.Error.WriteLine("usage: mono LpaDevice.exe <port> [--interval <ms>]");
                Console.Error.WriteLine("  --interval  time between simulated parts, default 1000 ms");
                return 2;
            }

            Device device = new Device(interval);
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            try
            {
                listener.Start();
            }
            catch (SocketException e)
            {
                Console.Error.WriteLine("cannot listen on 127.0.0.1:{0}: {1}", port, e.Message);
                return 1;
            }
            Console.WriteLine("LPA stand-in on 127.0.0.1:{0}, one part every {1} ms; Ctrl-C stops.", port, interval);

            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    Console.WriteLine("client connected from {0}", client.Client.RemoteEndPoint);
                    new Session(device, client.Client).Run();
                    Console.WriteLine("client disconnected");
                }
            }
        }

        private static bool ParseArgs(string[] args, out int port, out int interval)
        {
            port = 0;
            interval = 1000;
            if (args.Length < 1 || !int.TryParse(args[0], out port) || port < 1 || port > 65535)
                return false;
            for (int i = 1; i < args.Length; i++)
            {
                if (args[i] == "--interval" && i + 1 < args.Length &&
                    int.TryParse(args[i + 1], out interval) && interval > 0)
                    i++;
                else
                    return false;
            }
            return true;
        }
    }

    /// <summary>
    /// One client connection. Everything runs on this one thread: a request is read and answered
    /// completely before anything is pushed, and a push (a whole CV + CS + RD block) is only
    /// started while no request is waiting in the socket or half-received. So a pushed CV can never
    /// come between a request and its reply, which would make 001 swallow an RD echo into a block.
    /// </summary>
    internal class Session : IFrameSink
    {
        private static readonly Encoding Latin1 = Encoding.GetEncoding(28591);

        private readonly Device _device;
        private readonly Socket _socket;
        private readonly StringBuilder _input = new StringBuilder();

        public Session(Device device, Socket socket)
        {
            _device = device;
            _socket = socket;
        }

        public void Run()
        {
            byte[] buffer = new byte[4096];
            _device.Reset();
            int wait = 0;
            try
            {
                while (true)
                {
                    if (_socket.Poll(wait * 1000, SelectMode.SelectRead))
                    {
                        int n = _socket.Receive(buffer);
                        if (n == 0)
                            return;
                        _input.Append(Latin1.GetString(buffer, 0, n));
                        HandleFrames();
                    }

                    if (_input.Length == 0 && _socket.Available == 0)
                        wait = Math.Min(100, _device.Push(this));
                    else
                        wait = 10;  // the rest of a request is on its way; push nothing meanwhile
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        /// <summary>
        /// Cuts complete requests out of the input: from ':' to the first CR. Line feeds and
        /// anything before a ':' are dropped.
        /// </summary>
        private void HandleFrames()
        {
            _input.Replace("\n", "");
            while (true)
            {
                int start = 0;
                while (start < _input.Length && _input[start] != ':')
                    start++;
                _input.Remove(0, start);

                int end = _input.ToString().IndexOf('\r');
                if (end < 0)
                    return;
                string frame = _input.ToString(0, end);
                _input.Remove(0, end + 1);
                Console.WriteLine("<- " + frame);

                // ':' + code(2) + data + checksum(1)
                if (frame.Length < 4)
                {
                    Console.WriteLine("   (too short, ignored)");
                    continue;
                }
                string body = frame.Substring(0, frame.Length - 1);
                if (frame[frame.Length - 1] != (char)Instruction.GetChecksum(body))
                {
                    Console.WriteLine("   (bad checksum, ignored)");
                    continue;
                }
                _device.Handle(body.Substring(1, 2), body.Substring(3), this);
            }
        }

        /// <summary>
        /// Sends '>' + code + data + checksum + CR; the checksum covers '>' + code + data.
        /// </summary>
        public void Send(string code, string data)
        {
            string body = ">" + code + data;
            string frame = body + (char)Instruction.GetChecksum(body);
            Console.WriteLine("-> " + frame);
            _socket.Send(Latin1.GetBytes(frame + "\r"));
        }
    }

    internal interface IFrameSink
    {
        void Send(string code, string data);
    }

    internal static class Hex
    {
        public static string Of(int value, int digits)
        {
            string s = value.ToString("X").PadLeft(digits, '0');
            return s.Substring(s.Length - digits);
        }

        public static bool TryParse(string s, out int value)
        {
            return int.TryParse(s, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value);
        }
    }
}
