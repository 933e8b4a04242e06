// Stand-in for the mail server (SMTP) that WireScan's e-mail alerts and shift reports go to.
//
//     mono SmtpServer.exe <port> [--dir <folder>]
//
// Listens on 127.0.0.1, accepts every message and prints its sender, recipients and subject;
// with --dir it also saves each message there as a numbered .eml file. Ctrl-C ends it.

using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace SmtpStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port;
            string dir = null;
            if (args.Length == 3 && args[1] == "--dir")
                dir = args[2];
            if ((args.Length != 1 && dir == null) || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: mono SmtpServer.exe <port> [--dir <folder>]");
                return 2;
            }
            if (dir != null)
                Directory.CreateDirectory(dir);

            SmtpServer server = new SmtpServer(port);
            int count = 0;
            server.MessageReceived += m =>
            {
                int n = Interlocked.Increment(ref count);
                Console.WriteLine("#{0} from {1} to {2}{3}: {4}", n, m.From, string.Join(", ", m.To),
                    m.User == null ? "" : " (user " + m.User + ")", m.Header("Subject"));
                if (dir != null)
                    File.WriteAllText(Path.Combine(dir, n.ToString("D4") + ".eml"), m.Data);
            };
            try
            {
                server.Start();
            }
            catch (SocketException e)
            {
                Console.Error.WriteLine("cannot listen on 127.0.0.1:{0}: {1}", port, e.Message);
                return 1;
            }
            Console.WriteLine("SMTP stand-in on 127.0.0.1:{0}; Ctrl-C stops.", server.Port);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
