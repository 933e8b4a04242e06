// Stand-in for the maker's Talrenix.Communications library, which can't be had:
// rewritten from its callers in 001, 002 and 003.
using System;
using System.Text;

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
    }

    public class Pair<TA, TB>
    {
        public TA A;

        public TB B;
    }
}
