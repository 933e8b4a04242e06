/*
 * Names six flags in a hex field, bits 0x1 through 0x20, each set or cleared through BitField.Set.
 * Unlike EnabledBits, none is inverted, so a zero field reads every flag as false.
 */
using System.Text;

namespace Talrenix.Lpa.Protocol
{
    public class OtherBits : BitField
    {
        public OtherBits(StringBuilder sb, int index, int count)
            : base(sb, index, count)
        {
        }

        /// <summary>
        /// Its default in LpaDefaults.Setup.Advanced is true, while the AutoLearn defaults there
        /// are all false.
        /// </summary>
        public bool SealStripVariation
        {
            get { return (_bits & 0x1) > 0; }
            set { Set(0x1, value); }
        }

        public bool AutoLearnSealPosition
        {
            get { return (_bits & 0x2) > 0; }
            set { Set(0x2, value); }
        }

        public bool AutoLearnSealWidth
        {
            get { return (_bits & 0x4) > 0; }
            set { Set(0x4, value); }
        }

        public bool AutoLearnEnsureNoSeal
        {
            get { return (_bits & 0x8) > 0; }
            set { Set(0x8, value); }
        }

        public bool LearnCcdOnLearn
        {
            get { return (_bits & 0x10) > 0; }
            set { Set(0x10, value); }
        }

        public bool AutoLearnWireSplay
        {
            get { return (_bits & 0x20) > 0; }
            set { Set(0x20, value); }
        }
    }
}
