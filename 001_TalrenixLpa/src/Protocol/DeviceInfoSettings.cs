using Talrenix.Utilities;
using System.Linq;
using System.Text;

namespace Talrenix.Lpa.Protocol
{
    /// <summary>
    /// A group of settings related to LPA device identification
    /// </summary>
    public class DeviceInfoSettings : Settings, IDeviceInfo
    {
        /// <summary>
        /// Gets the product type, 'L' for LPA
        /// </summary>
        public char ProductType { get { return data[0]; } }
        /// <summary>
        /// Gets the monitor type, 0 for LPSM to LPA channels, 1 through 4 for LPSM to SPM channel 1 to 4
        /// </summary>
        public int MonitorType
        {
            get { return int.Parse(data.ToString(1, 2), System.Globalization.NumberStyles.HexNumber); }
        }
        /// <summary>
        /// Gets a bit mask of the active channels
        /// </summary>
        public int ActiveChannels
        {
            // A single hex digit, so at most four channel bits, 0 to 15.
            get { return int.Parse(data.ToString(3, 1), System.Globalization.NumberStyles.HexNumber); }
        }
        /// <summary>
        /// Gets a comma delimited list of device firmware versions
        /// </summary>
        public string FirmwareVersion
        {
            // This returns eight raw characters without parsing, so any separators are part of
            // those eight.
            get { return data.ToString(4, 8); }
        }
        /// <summary>
        /// Gets the device protocol version number
        /// </summary>
        public int ProtocolVersion
        {
            get { return int.Parse(data.ToString(12, 2), System.Globalization.NumberStyles.HexNumber); }
        }
        /// <summary>
        /// Gets the serial number over 7 bytes, each byte being ASCII representation of BCD encoded value 
        /// </summary>
        public string SerialNumber
        {
            // Fourteen characters, two per byte, for seven bytes; returned as text without
            // decoding.
            get { return data.ToString(14, 14); }
        }
        /// <summary>
        /// Gets the device's MAC address as a string of 6 bytes
        /// </summary>
        public string MacAddress
        {
            // Twelve characters, two hex digits per byte, with no separators inserted.
            get { return data.ToString(28, 12); }
        }
        /// <summary>
        /// Initializes a new instance of DeviceInfoSettings from a StringBuilder
        /// </summary>
        public DeviceInfoSettings(StringBuilder sb) : base(sb, 40) 
        {
        }
    }
}
