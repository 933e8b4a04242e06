/*
 * Parses the common header of a samples response: five four-digit hex numbers at offsets 0, 4, 8,
 * 12 and 16, read once in the constructor and exposed as read-only properties.
 */
using System.Globalization;

namespace Talrenix.Lpa.Protocol
{
    /// <summary>
    /// A response packet that contains sample data
    /// </summary>
    public class SamplesResponse  : Response
    {
        private int _maxccd;
        private int _duration;
        private int _maxcount;
        private int _position;
        private int _count;

        /// <summary>
        /// Protected, so only derived responses build it; RealtimeSamplesResponse reads its samples
        /// from offset 20, right after this header, using SampleCount.
        /// </summary>
        protected SamplesResponse(string response)
            : base(response)
        {
            _maxccd = int.Parse(data.ToString(0, 4), NumberStyles.HexNumber);
            _duration = int.Parse(data.ToString(4, 4), NumberStyles.HexNumber);
            _maxcount = int.Parse(data.ToString(8, 4), NumberStyles.HexNumber);
            _position = int.Parse(data.ToString(12, 4), NumberStyles.HexNumber);
            _count = int.Parse(data.ToString(16, 4), NumberStyles.HexNumber);
        }
        public int MaxCcd
        {
            get { return _maxccd; }
        }
        public int Duration
        {
            get { return _duration; }
        }
        public int SampleMaxCount
        {
            get { return _maxcount; }
        }
        public int SamplePosition
        {
            get { return _position; }
        }
        public int SampleCount
        {
            get { return _count; }
        }
    }
}
