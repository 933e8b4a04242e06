// Stand-in for the mail server (SMTP) that WireScan's e-mail alerts and shift reports go to.
//
// A plain SMTP server (RFC 5321 commands EHLO/HELO, AUTH PLAIN and LOGIN, MAIL, RCPT, DATA, RSET,
// NOOP, QUIT) on 127.0.0.1 that accepts every message and keeps it as received.

using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SmtpStandIn
{
    /// <summary>One message as the client sent it.</summary>
    public sealed class SmtpMessage
    {
        public string User;
        public string Password;
        public string From;
        public readonly List<string> To = new List<string>();

        /// <summary>Headers and body, dot-stuffing removed.</summary>
        public string Data;

        /// <summary>The value of the first header of that name, or null.</summary>
        public string Header(string name)
        {
            foreach (string line in Data.Split(new[] { "\r\n" }, StringSplitOptions.None))
            {
                if (line.Length == 0)
                    break;
                if (line.StartsWith(name + ":", StringComparison.OrdinalIgnoreCase))
                    return line.Substring(name.Length + 1).Trim();
            }
            return null;
        }
    }

    public sealed class SmtpServer : IDisposable
    {
        private readonly TcpListener _listener;
        private readonly List<SmtpMessage> _messages = new List<SmtpMessage>();

        /// <summary>Raised on the client's thread for every accepted message.</summary>
        public event Action<SmtpMessage> MessageReceived;

        /// <summary>Port 0 takes a free port.</summary>
        public SmtpServer(int port)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
        }

        public int Port
        {
            get { return ((IPEndPoint)_listener.LocalEndpoint).Port; }
        }

        public SmtpMessage[] Messages
        {
            get { lock (_messages) return _messages.ToArray(); }
        }

        public void Start()
        {
            _listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            _listener.Stop();
        }

        private void Accept()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = _listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return; // stopped
                }
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            using (StreamReader reader = new StreamReader(stream, Encoding.ASCII))
            using (StreamWriter writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
            {
                try
                {
                    Session(reader, writer);
                }
                catch (IOException)
                {
                }
            }
        }

        private void Session(StreamReader reader, StreamWriter writer)
        {
            SmtpMessage message = new SmtpMessage();
            string user = null, password = null;
            writer.WriteLine("220 localhost SMTP stand-in ready");
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                string verb = line.Split(' ')[0].ToUpperInvariant();
                string arg = line.Length > verb.Length ? line.Substring(verb.Length + 1) : "";
                switch (verb)
                {
                    case "EHLO":
                        writer.WriteLine("250-localhost");
                        writer.WriteLine("250 AUTH PLAIN LOGIN");
                        break;
                    case "HELO":
                        writer.WriteLine("250 localhost");
                        break;
                    case "AUTH":
                        // Any user name and password pass as long as the mechanism is PLAIN or
                        // LOGIN, which a real SMTP server would check and refuse when wrong; this
                        // stub only keeps them for the next MAIL to copy onto its message.
                        if (!Authenticate(arg, reader, writer, out user, out password))
                            writer.WriteLine("504 unknown mechanism");
                        else
                            writer.WriteLine("235 authenticated");
                        break;
                    case "MAIL":
                        message = new SmtpMessage { User = user, Password = password, From = Address(arg) };
                        writer.WriteLine("250 OK");
                        break;
                    case "RCPT":
                        // A RCPT before any MAIL is taken here and its address kept, where a
                        // standard SMTP server answers such a command with a 503 bad-sequence
                        // reply.
                        message.To.Add(Address(arg));
                        writer.WriteLine("250 OK");
                        break;
                    case "DATA":
                        if (message.From == null || message.To.Count == 0)
                        {
                            writer.WriteLine("503 need MAIL and RCPT first");
                            break;
                        }
                        writer.WriteLine("354 end with <CRLF>.<CRLF>");
                        // If the client disconnects before the lone dot line, ReadData returns
                        // what came so far and the partial message is still added to Messages,
                        // whereas a standard server drops a transaction whose data never ended
                        // with that line.
                        message.Data = ReadData(reader);
                        lock (_messages)
                            _messages.Add(message);
                        writer.WriteLine("250 OK queued");
                        if (MessageReceived != null)
                            MessageReceived(message);
                        message = new SmtpMessage();
                        break;
                    case "RSET":
                        message = new SmtpMessage();
                        writer.WriteLine("250 OK");
                        break;
                    case "NOOP":
                        writer.WriteLine("250 OK");
                        break;
                    case "QUIT":
                        writer.WriteLine("221 bye");
                        return;
                    default:
                        writer.WriteLine("500 unknown command");
                        break;
                }
            }
        }

        /// <summary>PLAIN: "\0user\0password" in base64, on the line or after a 334; LOGIN: user and password asked for in turn.</summary>
        private static bool Authenticate(string arg, StreamReader reader, StreamWriter writer, out string user, out string password)
        {
            user = password = null;
            string[] parts = arg.Split(' ');
            switch (parts[0].ToUpperInvariant())
            {
                case "PLAIN":
                    string encoded = parts.Length > 1 ? parts[1] : Ask(reader, writer, "");
                    string[] fields = Decode(encoded).Split('\0');
                    if (fields.Length != 3)
                        return false;
                    user = fields[1];
                    password = fields[2];
                    return true;
                case "LOGIN":
                    user = parts.Length > 1 ? Decode(parts[1]) : Decode(Ask(reader, writer, "Username:"));
                    password = Decode(Ask(reader, writer, "Password:"));
                    return true;
                default:
                    return false;
            }
        }

        private static string Ask(StreamReader reader, StreamWriter writer, string prompt)
        {
            writer.WriteLine("334 " + Convert.ToBase64String(Encoding.ASCII.GetBytes(prompt)));
            return reader.ReadLine() ?? "";
        }

        private static string Decode(string base64)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(base64.Trim()));
        }

        /// <summary>"FROM:&lt;a@b&gt; SIZE=1" gives "a@b".</summary>
        private static string Address(string arg)
        {
            int start = arg.IndexOf('<'), end = arg.IndexOf('>');
            if (start >= 0 && end > start)
                return arg.Substring(start + 1, end - start - 1);
            return arg.Substring(arg.IndexOf(':') + 1).Trim();
        }

        private static string ReadData(StreamReader reader)
        {
            StringBuilder data = new StringBuilder();
            string line;
            while ((line = reader.ReadLine()) != null && line != ".")
            {
                if (line.StartsWith("."))
                    line = line.Substring(1);
                data.Append(line).Append("\r\n");
            }
            return data.ToString();
        }
    }
}
