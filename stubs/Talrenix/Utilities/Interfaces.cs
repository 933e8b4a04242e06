// Stand-in for the maker's Talrenix.Utilities library, which can't be had:
// rewritten from its callers in 001, 002 and 003.
using System;
using System.Globalization;

namespace Talrenix.Utilities
{
    public interface ITranslatable
    {
        void Translate(ResourceManager resources, CultureInfo culture);
    }

    /// <summary>A device's validation mode; the device gives it as a number.</summary>
    public enum ValidationMode
    {
    }

    public interface IValidationModeResponse
    {
        int Channel { get; }

        ValidationMode ValidationMode { get; }
    }

    public interface IDeviceInfo
    {
        char ProductType { get; }

        int MonitorType { get; }

        int ActiveChannels { get; }

        string FirmwareVersion { get; }

        int ProtocolVersion { get; }

        string SerialNumber { get; }

        string MacAddress { get; }
    }

    /// <summary>What the last poll of a device found.</summary>
    public enum PollStatus
    {
        None,
        Success,
        ConnectFail,
        Offline,
        PollFail,
        Updating,
        Initializing,
        Retuning
    }

    public static class Util
    {
        /// <summary>The colour with each of red, green and blue inverted; alpha is kept.</summary>
        public static System.Drawing.Color Invert(System.Drawing.Color color)
        {
            return System.Drawing.Color.FromArgb(color.A, 255 - color.R, 255 - color.G, 255 - color.B);
        }
    }
}
