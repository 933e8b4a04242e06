using Talrenix.Lpa.Protocol;

namespace Talrenix.Lpa.Library
{
    public class LpaCounters : ILpaCounters
    {
        /// <summary>
        /// There are 13 slots. Slot 2 has no property but is still cleared and copied.
        /// </summary>
        private readonly int[] _ = new int[13];

        /// <summary>
        /// Each counter is a fixed slot in the array. Changing an index makes that counter read
        /// another counter's value.
        /// </summary>
        public int TotalPass
        {
            get { return _[0]; }
            set { _[0] = value; }
        }

        public int TotalFail
        {
            get { return _[1]; }
            set { _[1] = value; }
        }

        public int SealPosition
        {
            get { return _[3]; }
            set { _[3] = value; }
        }

        public int WirePosition
        {
            get { return _[4]; }
            set { _[4] = value; }
        }

        public int WireWidth
        {
            get { return _[5]; }
            set { _[5] = value; }
        }

        public int StripLength
        {
            get { return _[6]; }
            set { _[6] = value; }
        }

        public int WireSplay
        {
            get { return _[7]; }
            set { _[7] = value; }
        }

        public int SealPresenceOrientation
        {
            get { return _[8]; }
            set { _[8] = value; }
        }

        public int Missing
        {
            get { return _[9]; }
            set { _[9] = value; }
        }

        public int Presentation
        {
            get { return _[10]; }
            set { _[10] = value; }
        }

        public int SealWidth
        {
            get { return _[11]; }
            set { _[11] = value; }
        }

        public int EnsureNoSeal
        {
            get { return _[12]; }
            set { _[12] = value; }
        }

        /// <summary>
        /// Sets every slot to zero, including the unnamed slot 2.
        /// </summary>
        internal void Clear()
        {
            for (int i = 0; i < _.Length; i++)
                _[i] = 0;
        }

        #region Internal Members

        /// <summary>
        /// Copies by value, so later changes to the source do not affect this instance. A null
        /// argument throws.
        /// </summary>
        internal void Set(LpaCounters counters)
        {
            for (int i = 0; i < _.Length; i++)
                _[i] = counters._[i];
        }

        #endregion
    }
}
