namespace Talrenix.Lpa.Protocol
{
    /// <summary>
    /// Firmware versions that bring new parts of the protocol.
    /// </summary>
    public static class SupportedVersions
    {
        /// <summary>
        /// Firmware 27.2.0.0, the first whose measurement settings carry their own counters.
        /// </summary>
        public const Version Version27_2_0_0 = Version._09Apr13;
    }
}
