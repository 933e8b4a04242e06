/*
 * Reads and writes the LPA's global settings as fixed-position hexadecimal text in the packet
 * buffer. Each property parses or rewrites its own slice of the buffer, so changes land in the
 * buffer at once. The I/O option bits are a separate object built over the same data in the
 * constructor.
 */
using System.Globalization;
using System.Text;
namespace Talrenix.Lpa.Protocol
{
    /// <summary>
    /// A setting packet that contains data about the LPA's global settings
    /// </summary>
    public class GlobalSettings : Settings
    {
        IOOptionsBits _io;
        /// <summary>
        /// The copy is built on a new StringBuilder made from the current text, so it does not
        /// share this instance's buffer.
        /// </summary>
        public GlobalSettings Duplicate()
        {
            return new GlobalSettings(new StringBuilder(ToString()));
        }
        /// <summary>
        /// Two hex digits at offset 1, so "1F" reads as 31. Setters pass value.ToString("X") with
        /// no leading zeros, so 5 reaches Set as "5".
        /// </summary>
        public int CcdThreshold
        {
            get { return int.Parse(data.ToString(1, 2), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 1, 2); }
        }
        public CcdMode CcdMode
        {
            get { return (CcdMode)int.Parse(data.ToString(3, 2), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 3, 2); }
        }
        public IOOptionsBits IOOptions
        {
            get { return _io; }
            // Calls SetFrom on the existing object instead of replacing the field, so the bits
            // stay tied to this instance's data.
            set { _io.SetFrom(value); }
        }
        public int ChopperStation
        {
            get { return int.Parse(data.ToString(7, 2), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 7, 2); }
        }
        public bool DoubleInspection
        {
            // Only the exact text "01" reads as true; "00" or any other pair reads false.
            get { return data.ToString(9,2) == "01"; }
            set { Set(value ? "01" : "00", 9, 2); }
        }
        public int DoublesTimeout
        {
            get { return int.Parse(data.ToString(11, 4), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 11, 4); }
        }
        public int FiringPulseTimeout
        {
            get { return int.Parse(data.ToString(15, 4), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 15, 4); }
        }
        public bool DoubleCapable
        {
            get { return data.ToString(19, 2) == "01"; }
        }
        public int SetupMinDuration
        {
            get { return int.Parse(data.ToString(21, 4), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 21, 4); }
        }
        public int LearnTimeout
        {
            get { return int.Parse(data.ToString(25, 4), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 25, 4); }
        }
        /// <summary>
        /// The last field, LearnTimeout at offset 25, ends at character 29.
        /// </summary>
        public GlobalSettings(StringBuilder buffer)
            : base(buffer, 29)
        {
            _io = new IOOptionsBits(data);
        }
        /// <summary>
        /// Restore values to the default.
        /// </summary>
        public void ResetDefaults()
        {
            // DoubleCapable is read-only and is not reset, and DontWaitOnOutput is the only I/O
            // option changed.
            CcdMode = CcdMode.SetManually;
            CcdThreshold = LpaDefaults.Ccd.CcdThreshold;
            ChopperStation = LpaDefaults.InterfaceSettings.ChopperStation;
            DoubleInspection = false;
            DoublesTimeout = LpaDefaults.InterfaceSettings.DoubleInspectionTimeout;
            FiringPulseTimeout = LpaDefaults.InterfaceSettings.FiringPulseTimeout;
            IOOptions.DontWaitOnOutput = false;
            SetupMinDuration = LpaDefaults.InterfaceSettings.SetupMinDuration;
            LearnTimeout = LpaDefaults.InterfaceSettings.LearnTimeout;
        }
    }
}
