/*
 * Base for objects that read and write hex fields inside a StringBuilder that several of them can
 * share. Each edits only its own slice, and ToString returns the whole text.
 */
using System.Text;

namespace Talrenix.Lpa.Protocol
{
    public abstract class Settings
    {
        #region Protected Members

        protected StringBuilder data;

        protected Settings(StringBuilder builder, int length)
        {
            data = builder;
            // Pads with '0' up to length; BitField passes 0, so it never pads.
            while (data.Length < length)
                data.Append('0');
        }

        protected void Set(string hex, int index, int count)
        {
            Set(data, hex, index, count);
        }

        #endregion

        #region Internal Members

        internal static void Set(StringBuilder sb, string hex, int index, int count)
        {
            string padded = hex.PadLeft(count, '0');
            // Keeps the last count characters: with count 2, "5" becomes "05" and "1A3" becomes
            // "A3".
            string stripped = padded.Substring(padded.Length - count);
            for (int i = 0; i < count; i++)
            {
                if (sb[index + i] != stripped[i])
                {
                    sb[index + i] = stripped[i];
                }
            }
        }

        #endregion

        #region Public Members

        public override string ToString()
        {
            return data.ToString();
        }

        #endregion
    }
}
