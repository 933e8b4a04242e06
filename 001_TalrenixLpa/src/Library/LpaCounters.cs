/*
 * Holds thirteen integer tallies in one array and exposes them as read-write properties, each tied
 * to a fixed slot. Clear zeroes every slot and Set copies every slot from another instance, so
 * both keep pace with the array size.
 */
using Talrenix.Lpa.Protocol;

namespace Talrenix.Lpa.Library
{
    public class LpaCounters : ILpaCounters
    {
        /// <summary>
        /// Slot 2 has no property here, but Clear and Set still cover it because they loop over the
        /// whole array.
        /// </summary>
        private readonly int[] _counts = new int[13];

        public int TotalPass
        {
            get { return _counts[0]; }
            set { _counts[0] = value; }
        }

        public int TotalFail
        {
            get { return _counts[1]; }
            set { _counts[1] = value; }
        }

        public int SealPosition
        {
            get { return _counts[3]; }
            set { _counts[3] = value; }
        }

        public int WirePosition
        {
            get { return _counts[4]; }
            set { _counts[4] = value; }
        }

        public int WireWidth
        {
            get { return _counts[5]; }
            set { _counts[5] = value; }
        }

        public int StripLength
        {
            get { return _counts[6]; }
            set { _counts[6] = value; }
        }

        public int WireSplay
        {
            get { return _counts[7]; }
            set { _counts[7] = value; }
        }

        public int SealPresenceOrientation
        {
            get { return _counts[8]; }
            set { _counts[8] = value; }
        }

        public int Missing
        {
            get { return _counts[9]; }
            set { _counts[9] = value; }
        }

        public int Presentation
        {
            get { return _counts[10]; }
            set { _counts[10] = value; }
        }

        public int SealWidth
        {
            get { return _counts[11]; }
            set { _counts[11] = value; }
        }

        public int EnsureNoSeal
        {
            get { return _counts[12]; }
            set { _counts[12] = value; }
        }

        internal void Clear()
        {
            for (int i = 0; i < _counts.Length; i++)
                _counts[i] = 0;
        }

        #region Internal Members

        /// <summary>
        /// Copies values slot by slot into this instance's own array, so later changes to the
        /// source do not show here. counters must be non-null and carry an array at least as long
        /// as this one, which holds for any LpaCounters.
        /// </summary>
        internal void Set(LpaCounters counters)
        {
            for (int i = 0; i < _counts.Length; i++)
                _counts[i] = counters._counts[i];
        }

        #endregion
    }
}
