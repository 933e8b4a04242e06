// Stand-in for the host PC of WireScan's interface server (another program, which can't be had).
//
// It opens its end of a serial line, normally one side of a pty pair made by socat, sends the
// frames named on standard input one line at a time, and prints every frame it sends (->) and
// receives (<-):
//
//     socat -d -d pty,raw,echo=0,link=/tmp/host pty,raw,echo=0,link=/dev/ttyS40 &
//     mono LpaHost.exe /tmp/host [--baud 115200] [--ack] [--linger 2000]
//
// WireScan's interface server is then started on COM40 (/dev/ttyS40). Input lines:
//
//     CMD TYPE DEVICE [DATA]          a frame, e.g. "SC W 00 1", "PF R 01 01", "DM W 01 01"
//     product NN CMD TYPE DEVICE [DATA]   the same with product id NN (hex) in place of 00
//     badsum CMD TYPE DEVICE [DATA]   the same with a wrong checksum
//     raw TEXT                        STX + TEXT + CR as it is (e.g. a short frame)
//     ack on|off                      acknowledge each write frame received (as --ack does)
//     sleep MS                        wait
//     # ...                           a comment
//
// TYPE is R (read), W (write) or A (acknowledge); DEVICE is two hex digits (00 = all). At the end
// of the input it waits --linger ms for the last replies, then exits.

using System;
using System.Globalization;
using System.Threading;
using Talrenix.Lpa.Interface;

namespace LpaHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string path = args.Length > 0 ? args[0] : null;
            int baud = 115200, linger = 2000;
            bool ack = false;
            for (int i = 1; i < args.Length; i++)
            {
                if (args[i] == "--ack")
                    ack = true;
                else if (args[i] == "--baud" && i + 1 < args.Length && int.TryParse(args[i + 1], out baud))
                    i++;
                else if (args[i] == "--linger" && i + 1 < args.Length && int.TryParse(args[i + 1], out linger))
                    i++;
                else
                    path = null;
            }
            if (path == null || path.StartsWith("-"))
            {
                Console.Error.WriteLine("usage: mono LpaHost.exe <port> [--baud <bps>] [--ack] [--linger <ms>]");
                return 2;
            }

            Host host;
            try
            {
                host = new Host(path, baud);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("cannot open {0}: {1}", path, e.Message);
                return 1;
            }
            host.AutoAck = ack;
            host.FrameSent += f => Print("-> ", f);
            host.FrameReceived += f => Print("<- ", f);
            Console.WriteLine("host on {0} at {1} baud{2}", path, baud, ack ? ", acknowledging writes" : "");

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                try
                {
                    Run(host, line);
                }
                catch (Exception e)
                {
                    Console.WriteLine("?  {0}: {1}", line, e.Message);
                }
            }
            Thread.Sleep(linger);
            host.Dispose();
            return 0;
        }

        private static void Run(Host host, string line)
        {
            string[] w = line.Split(new[] { ' ', '\t' }, 2, StringSplitOptions.RemoveEmptyEntries);
            string rest = w.Length > 1 ? w[1] : "";
            switch (w[0].ToLowerInvariant())
            {
                case "sleep":
                    Thread.Sleep(int.Parse(rest));
                    return;
                case "ack":
                    host.AutoAck = rest.Trim() == "on";
                    return;
                case "raw":
                    host.Send("\u0002" + rest + "\r");
                    return;
                case "product":
                    string[] p = rest.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
                    host.Send(Build(p[1], int.Parse(p[0], NumberStyles.HexNumber)));
                    return;
                case "badsum":
                    string f = Build(rest, 0);
                    char c = f[f.Length - 2];
                    host.Send(f.Substring(0, f.Length - 2) + (c == '0' ? '1' : '0') + "\r");
                    return;
                default:
                    host.Send(Build(line, 0));
                    return;
            }
        }

        /// <summary>"CMD TYPE DEVICE [DATA]" as a frame with the given product id.</summary>
        private static string Build(string spec, int product)
        {
            string[] f = spec.Split(new[] { ' ', '\t' }, 4, StringSplitOptions.RemoveEmptyEntries);
            if (f.Length < 3 || f[0].Length != 2 || f[1].Length != 1)
                throw new FormatException("expected CMD TYPE DEVICE [DATA]");
            return new HostMessage(f[0].ToUpperInvariant(), (CommandType)char.ToUpperInvariant(f[1][0]), product,
                int.Parse(f[2], NumberStyles.HexNumber), f.Length > 3 ? f[3] : "").ToString();
        }

        private static void Print(string arrow, string frame)
        {
            string note = frame.Length >= 4 && !Host.ChecksumOk(frame) ? "   (checksum does not match)" : "";
            Console.WriteLine(arrow + Host.Show(frame) + note);
        }
    }
}
