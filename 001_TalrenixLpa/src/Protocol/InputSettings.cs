/*
 * Wraps a seven-character input settings packet whose input number, active state and mode are
 * two-hex-digit fields at offsets 1, 3 and 5, parsed on each read and written back through Set.
 */
using System.Globalization;
using System.Text;
namespace Talrenix.Lpa.Protocol
{
    /// <summary>
    /// A setting packet that contains data about digital inputs
    /// </summary>
    public class InputSettings : Settings
    {
        /// <summary>
        /// Builds on a fresh StringBuilder from the current text, so edits to the copy do not reach
        /// this instance.
        /// </summary>
        public InputSettings Duplicate()
        {
            return new InputSettings(new StringBuilder(ToString()));
        }
        /// <summary>
        /// Current input number targeted by Input Settings packets
        /// </summary>
        public InputNumber InputNumber
        {
            get { return (InputNumber)int.Parse(data.ToString(1, 2), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 1, 2); }
        }
        public InputActive InputActive
        {
            get { return (InputActive)int.Parse(data.ToString(3, 2), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 3, 2); }
        }
        public InputMode InputMode
        {
            get { return (InputMode)int.Parse(data.ToString(5, 2), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 5, 2); }
        }
        public InputSettings(StringBuilder buffer)
            : base(buffer, 7)
        {
        }
    }
}
