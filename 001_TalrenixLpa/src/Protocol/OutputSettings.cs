/*
 * Wraps a nineteen-character output settings packet whose fields are fixed-position hex digits,
 * parsed on each read and written back through Set. ResetDefaults fills the timing and relay
 * fields from the default I/O table and then writes the given output number.
 */
using System.Globalization;
using System.Text;
namespace Talrenix.Lpa.Protocol
{
    /// <summary>
    /// A setting packet that contains data about digital outputs
    /// </summary>
    public class OutputSettings : Settings
    {
        /// <summary>
        /// The duplicate gets its own StringBuilder built from the current text.
        /// </summary>
        public OutputSettings Duplicate()
        {
            return new OutputSettings(new StringBuilder(ToString()));
        }
        /// <summary>
        /// Current output number targeted by Output Settings packets
        /// </summary>
        public int OutputNumber
        {
            get { return int.Parse(data.ToString(1, 2), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 1, 2); }
        }
        public RelayState OutputRelayState
        {
            // The two-digit hex value, 0 to 255, is narrowed to byte before it becomes a
            // RelayState, as is RelayMode below.
            get { return (RelayState)(byte)int.Parse(data.ToString(3, 2), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 3, 2); }
        }
        public RelayMode OutputRelayMode
        {
            get { return (RelayMode)(byte)int.Parse(data.ToString(5, 2), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 5, 2); }
        }
        public WireNumber OutputWireNumber
        {
            get { return (WireNumber)int.Parse(data.ToString(7, 2), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 7, 2); }
        }
        /// <summary>
        /// Pulse delay and duration are four hex digits at 9 and 13, so each ranges from 0 to
        /// 65535.
        /// </summary>
        public int PulseDelay
        {
            get { return int.Parse(data.ToString(9, 4), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 9, 4); }
        }
        public int PulseDuration
        {
            get { return int.Parse(data.ToString(13, 4), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 13, 4); }
        }
        public ResetMethod ResetMethod
        {
            get { return (ResetMethod)int.Parse(data.ToString(17, 2), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 17, 2); }
        }
        public OutputSettings(StringBuilder buffer)
            : base(buffer, 19)
        {
        }
        /// <summary>
        /// Restore values to the default.
        /// </summary>
        public void ResetDefaults(int outputnumber)
        {
            // Every output takes the Output1 defaults of table entry 0, whatever outputnumber is.
            // Only OutputNumber comes from the argument, the wire is always Wire1 and ResetMethod
            // is left unchanged.
            PulseDelay = LpaDefaults.IOTable[0].Output1Delay;
            PulseDuration = LpaDefaults.IOTable[0].Output1Duration;
            OutputRelayMode = (RelayMode)(byte) LpaDefaults.IOTable[0].Output1Mode;
            OutputRelayState = (RelayState)(byte)LpaDefaults.IOTable[0].Output1State;

            OutputNumber = outputnumber;
            OutputWireNumber = WireNumber.Wire1;
        }
    }
}
