// Stand-in for the maker's Talrenix.Communications library, which can't be had:
// rewritten from its callers in 001, 002 and 003.
using System;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

namespace Talrenix.Communications
{
    public static class CommOps
    {
        /// <summary>One character per byte (Latin-1), as the device's text protocol needs.</summary>
        public static string GetString(byte[] bytes, int offset, int count)
        {
            StringBuilder sb = new StringBuilder(count);
            for (int i = offset; i < offset + count; i++)
                sb.Append((char)bytes[i]);
            return sb.ToString();
        }

        public static byte[] GetBytes(string s)
        {
            byte[] bytes = new byte[s.Length];
            for (int i = 0; i < s.Length; i++)
                bytes[i] = (byte)s[i];
            return bytes;
        }

        /// <summary>True when value holds every bit of flag; a zero flag is held only by a zero value.</summary>
        public static bool Contains(Enum flag, Enum value)
        {
            long f = Convert.ToInt64(flag);
            long v = Convert.ToInt64(value);
            return f == 0 ? v == 0 : (v & f) == f;
        }

        /// <summary>
        /// A command-line argument "address:port" (a dotted IPv4 address and a TCP port 1-65535,
        /// e.g. 127.0.0.1:4001) as a TCP connection to connect to at once; null for any other argument.
        /// </summary>
        public static ConnectEventArgs GenerateServerConnectEventArgs(string arg)
        {
            if (arg == null)
                return null;
            Match m = Regex.Match(arg.Trim(), @"^(\d{1,3}(?:\.\d{1,3}){3}):(\d{1,5})$");
            if (!m.Success)
                return null;
            IPAddress address;
            int port;
            if (!IPAddress.TryParse(m.Groups[1].Value, out address) || address.AddressFamily != AddressFamily.InterNetwork)
                return null;
            if (!int.TryParse(m.Groups[2].Value, NumberStyles.None, CultureInfo.InvariantCulture, out port) || port < 1 || port > 65535)
                return null;
            return new ConnectEventArgs(ConnectionType.Tcp, new ConnectionInfo(address, port), true);
        }
    }

    public class Pair<TA, TB>
    {
        public TA A;

        public TB B;
    }
}
