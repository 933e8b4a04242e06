/*
 * Defines the fail flags, the tolerance indices and the counter contract for measurement results.
 */
using System;

namespace Talrenix.Lpa.Protocol
{
    [Flags]
    public enum OtherFail
    {
        /// <summary>
        /// Several names share one bit, so a set bit cannot tell seal from slug.
        /// </summary>
        None = 0x00,
        OverLength = 0x01,
        SealOrientation = 0x02,
        /// <summary>
        /// SealPresence and SlugPresence are both 0x04, so ToString on 0x04 shows only one of the
        /// names.
        /// </summary>
        SealPresence = 0x04,
        SlugPresence = 0x04,
        SealNotFoundInLearn = 0x08,
        SlugNotFoundInLearn = 0x08,
        SetupMode = 0x10,
        SealHighFoundNoSealPositionInAutoLearn = 0x20,
        Missing = 0x40,
    }

    [Flags]
    public enum MeasurementFail
    {
        /// <summary>
        /// No member uses 0x01; the defined bits run from 0x02 to 0x80.
        /// </summary>
        None = 0x00,
        WireWidth = 0x02,
        StripLength = 0x04,
        WirePosition = 0x08,
        WireSplay = 0x10,
        SealPosition = 0x20,
        SealWidth = 0x40,
        SlugWidth = 0x40,
        EnsureNoSeal = 0x80,
    }

    /// <summary>
    /// Each member's number equals the matching Const index; for example, WireWidth = 5 = WWIndex
    /// and SealWidth = 1 = SWIndex.
    /// </summary>
    public enum Tolerance
    {
        SealPosition = 0,
        WirePosition = 2,
        WireWidth = 5,
        StripLength = 3,
        WireSplay = 4,
        SealWidth = 1,
    }

    public static class Const
    {
        /// <summary>
        /// These are positions in a six-slot, per-tolerance array, from 0 to 5.
        /// </summary>
        public const int SPIndex = 0;
        public const int SWIndex = 1;
        public const int WPIndex = 2;
        public const int SLIndex = 3;
        public const int WSIndex = 4;
        public const int WWIndex = 5;
    }

    public interface ILpaCounters
    {
        int SealPosition { get; set; }
        int WirePosition { get; set; }
        int WireWidth { get; set; }
        int StripLength { get; set; }
        int WireSplay { get; set; }
        int SealPresenceOrientation { get; set; }
        int Missing { get; set; }
        int Presentation { get; set; }
        int SealWidth { get; set; }
        int EnsureNoSeal { get; set; }
        int TotalPass { get; set; }
        int TotalFail { get; set; }
    }
}
