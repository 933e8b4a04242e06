using System;
using System.Collections.Generic;
using Talrenix.Lpa.Protocol;

namespace Talrenix.Lpa.Realtime
{
    /// <summary>
    /// Event args that specify which samples a <see cref="RealtimeView"/> shows after it has been dragged.
    /// </summary>
    public class RealtimeDraggedEventArgs : EventArgs
    {
        /// <summary>
        /// Index and Count give the range of samples the view shows after the drag.
        /// </summary>
        public readonly int Index;
        public readonly int Count;

        /// <nodoc/>
        public readonly List<RealtimeSample> Samples;

        /// <nodoc/>
        public RealtimeDraggedEventArgs(int index, int count, List<RealtimeSample> samples)
        {
            // The samples list is stored as given, with no copy made.
            Index = index;
            Count = count;
            Samples = samples;
        }
    }
}
