/*
 * Reads option flags from a hex field of the text; bits 0x02, 0x10 and 0x20 are the only ones
 * given names here.
 */
using System.Text;

namespace Talrenix.Lpa.Protocol
{
    public class IOOptionsBits : BitField
    {
        /// <summary>
        /// Uses the two characters starting at index 5 as the field.
        /// </summary>
        public IOOptionsBits(StringBuilder sb)
            : base(sb, 5, 2)
        {
        }

        public IOOptionsBits(StringBuilder sb, int index, int count)
            : base(sb, index, count)
        {
        }

        public bool DontWaitOnOutput
        {
            get { return (_bits & 0x02) > 0; }
            set { Set(0x02, value); }
        }

        public bool SaveChopDataOnPower
        {
            get { return (_bits & 0x10) > 0; }
            set { Set(0x10, value); }
        }

        public bool SaveChopDataOnLearn
        {
            get { return (_bits & 0x20) > 0; }
            set { Set(0x20, value); }
        }
    }
}
