/*
 * Maps each check's on/off switch to one bit of a hex field read by BitField. Every setter goes
 * through BitField.Set, which rewrites that field's characters in the shared text.
 */
using System.Text;

namespace Talrenix.Lpa.Protocol
{
    public class EnabledBits : BitField
    {
        public EnabledBits(StringBuilder sb, int index, int count)
            : base(sb, index, count)
        {
        }

        public bool WireWidth
        {
            get { return (_bits & 0x01) > 0; }
            set { Set(0x01, value); }
        }

        public bool StripLength
        {
            get { return (_bits & 0x02) > 0; }
            set { Set(0x02, value); }
        }

        public bool SealOrien
        {
            // Inverted: a clear bit 0x04 reads as true and setting true clears it, so a zero field
            // reports SealOrien as on.
            get { return (_bits & 0x04) == 0; }
            set { Set(0x04, !value); }
        }

        public bool SealPosition
        {
            get { return (_bits & 0x08) > 0; }
            set { Set(0x08, value); }
        }

        public bool WireSplay
        {
            get { return (_bits & 0x10) > 0; }
            set { Set(0x10, value); }
        }

        public bool WirePosition
        {
            get { return (_bits & 0x20) > 0; }
            set { Set(0x20, value); }
        }

        public bool SealWidth
        {
            get { return (_bits & 0x40) > 0; }
            set { Set(0x40, value); }
        }

        //Alias to SealWidth
        public bool SlugWidth
        {
            // Uses the same bit as SealWidth, so both change together and both appear in
            // ToString's list when the bit is set.
            get { return (_bits & 0x40) > 0; }
            set { Set(0x40, value); }
        }

        public bool EnsureNoSeal
        {
            get { return (_bits & 0x80) > 0; }
            set { Set(0x80, value); }
        }
    }
}
