using System;
using System.Globalization;
using System.Linq;

namespace Talrenix.Lpa.Protocol
{
    /// <summary>
    /// A response packet that contains the sampled realtime data
    /// </summary>
    public class RealtimeSamplesResponse : SamplesResponse
    {
        readonly RealtimeSample[] _samples;
        public RealtimeSamplesResponse(string response)
            : base(response)
        {
            // One sample per SampleCount, each two hex digits after the 20-character header; a
            // count of 0 gives an empty array.
            _samples = new RealtimeSample[SampleCount];
            // extract the list of values.
            int start = 20;
            for (int i = 0; i < _samples.Length; ++i, start += 2)
            {
                // Two hex digits give a value from 0 to 255, for example "5B" is 91.
                _samples[i] = new RealtimeSample(int.Parse(data.ToString(start, 2), NumberStyles.HexNumber));
            }
        }
        /// <summary>
        /// A list of the sampled data following a Realtime Configuration message
        /// </summary>
        public RealtimeSample[] Samples { get { return _samples; } }
    }

    /// <summary>
    /// A decoder for a realtime sample
    /// </summary>
    public struct RealtimeSample
    {
        int _;
        bool _fp;
        bool _lp;
        bool _rtt;
        RTMask _mask;

        /// <summary>
        /// Initialize a new instance of RealtimeSample from an int that represents all the value in the structure
        /// </summary>
        /// <param name="value">Option, integer representing the sample values</param>
        public RealtimeSample(int value)
        {
            // The raw value is kept so that Equals compares every bit, including bit 2, which no
            // property decodes.
            _ = value;
            _fp = (_ & 0x01) > 0;
            _lp = (_ & 0x02) > 0;
            _rtt = (_ & 0x08) > 0;
            // The upper bits become the mask, for example 0x5B gives 0x5, so FiringPulse,
            // LearnPulse and RealtimeTrigger are all set and the mask is 5.
            _mask = (RTMask)(_ >> 4);
        }
        /// <summary>
        /// Gets if the Firing Pulse was on for this sample
        /// </summary>
        public bool FiringPulse { get { return _fp; } }
        /// <summary>
        /// Gets if the Learn Pulse was on for this sample
        /// </summary>
        public bool LearnPulse { get { return _lp; } }
        /// <summary>
        /// Gets if the Realtime Trigger was on for this sample
        /// </summary>
        public bool RealtimeTrigger { get { return _rtt; } }
        /// <summary>
        /// Gets the enabled mask bits
        /// </summary>
        public RTMask Mask { get { return _mask; } }
        /// <summary>
        /// Determines whether this object is equal to another object
        /// </summary>
        /// <param name="obj">The object to compare to</param>
        /// <returns>True if the objects are equal</returns>
        public override bool Equals(object obj)
        {
            if (obj == null || typeof(RealtimeSample) != obj.GetType()) return false;
            // Equality compares only the raw value, because every decoded field is derived from
            // it.
            return _.Equals(((RealtimeSample)obj)._);
        }
        /// <summary>
        /// Gets the hash code of this object
        /// </summary>
        /// <returns>Hash Code</returns>
        public override int GetHashCode()
        {
            // This hash comes from the base struct implementation rather than the raw value alone.
            return base.GetHashCode();
        }
    }
}
