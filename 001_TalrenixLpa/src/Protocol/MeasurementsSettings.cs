/*
 * Reads and writes one measurement packet of 138 hexadecimal characters, in which each tolerance,
 * actual value, flag group and counter sits at a fixed offset and width. Properties parse their
 * slice as hex on every read and write new hex text through Set, so the buffer is the only state.
 * EnabledBits, OtherBits and Counters are views built over the same text in the constructor. The
 * two indexers map a measurement number to the matching property, and ResetDefaults writes default
 * limits and flags through the setters.
 */
using System;
using System.Text;
using System.Globalization;

namespace Talrenix.Lpa.Protocol
{
    /// <summary>
    /// A setting packet that contains data about the measurements 
    /// </summary>
    public class MeasurementsSettings : Settings, ITolerances
    {
        /// <summary>
        /// Bit views over offsets 58 and 70 of this packet; they are created once and updated in
        /// place by the property setters.
        /// </summary>
        EnabledBits _eb;
        OtherBits _ob;
        /// <summary>
        /// Counters read the outer buffer at offsets 92 to 131, four hex digits each.
        /// </summary>
        public readonly LpaCounters Counters;
        public MeasurementsSettings Duplicate()
        {
            // Copies the current text into a new StringBuilder, so the duplicate and its Counters
            // work on a separate buffer.
            return new MeasurementsSettings(new StringBuilder(data.ToString()));
        }
        /// <summary>
        /// Access to actual values
        /// </summary>
        /// <param name="index">Index</param>
        /// <returns>Actual</returns>
        public int this[int index ]
        {
            get
            {
                // Measurement numbers are 0 seal position, 1 seal width, 2 wire position, 3 strip
                // length, 4 wire splay and 5 CondDiam; any other number falls through to the
                // ArgumentException. Index 4 returns the three-digit WireSplayActualFull, not the
                // two-digit WireSplayActual.
                switch (index)
                {
                    case 0: return SealPositionActual;
                    case 1: return SealWidthActual;
                    case 2: return WirePositionActual;
                    case 5: return CondDiamActual;
                    case 3: return StripLengthActual;
                    case 4: return WireSplayActualFull;
                }
                throw new ArgumentException("An invalid index was specified.");
            }
        }
        /// <summary>
        /// Acces to target, upper or lower values.
        /// </summary>
        /// <param name="index">Index</param>
        /// <param name="t">Target/Upper/Lower</param>
        /// <returns>Value</returns>
        public int this[int index, Type t]
        {
            get
            {
                // Uses the same measurement numbers as the single-argument indexer. An unlisted
                // index breaks out of its inner switch, and an unlisted Type matches no case, so
                // both end at the ArgumentException; for example this[6, Type.Target] throws.
                switch (t)
                {
                    case Type.Target:
                        switch (index)
                        {
                            case 0: return SealPositionTarget;
                            case 1: return SealWidthTarget;
                            case 2: return WirePositionTarget;
                            case 5: return CondDiamTarget;
                            case 3: return StripLengthTarget;
                            // The wire splay target is a four-digit field at offset 82, unlike the
                            // two-digit targets of the other measurements.
                            case 4: return WireSplayTarget;
                        }
                        break;
                    case Type.Lower:
                        switch (index)
                        {
                            case 0: return SealPositionLower;
                            case 1: return SealWidthLower;
                            case 2: return WirePositionLower;
                            case 5: return CondDiamLower;
                            case 3: return StripLengthLower;
                            case 4: return WireSplayLower;
                        }
                        break;
                    case Type.Upper:
                        switch (index)
                        { 
                            case 0: return SealPositionUpper;
                            case 1: return SealWidthUpper;
                            case 2: return WirePositionUpper;
                            case 5: return CondDiamUpper;
                            case 3: return StripLengthUpper;
                            case 4: return WireSplayUpper;
                        }
                        break;
                }
                throw new ArgumentException("An invalid index was specified.");
            }
        }
        /// <summary>
        /// Selects which of the three limits the two-argument indexer returns.
        /// </summary>
        public enum Type
        {
            /// <summary>
            /// Target Type
            /// </summary>
            Target,
            /// <summary>
            /// Lower Type
            /// </summary>
            Lower,
            /// <summary>
            /// Upper Type
            /// </summary>
            Upper,
        }
        public Version Version
        {
            get
            {
                // Offset 0 holds the packet version as two hex digits, and the mode flags follow
                // at offset 2.
                return (Version)int.Parse(data.ToString(0, 2), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 0, 2);
            }
        }
        public ModeFlags ModeFlag
        {
            get
            {
                return (ModeFlags)int.Parse(data.ToString(2, 2), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 2, 2);
            }
        }
        /// <summary>
        /// The fields of one measurement are not grouped together: seal position uses target 14,
        /// upper 16, lower 20 and actual 26, each two hex digits, so keep each offset paired with
        /// the right property when editing.
        /// </summary>
        public int SealPositionLower
        {
            get { return int.Parse(data.ToString(20, 2), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 20, 2); }
        }
        public int SealPositionActual
        {
            get { return int.Parse(data.ToString(26, 2), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 26, 2); }
        }
        public int SealPositionUpper
        {
            get { return int.Parse(data.ToString(16, 2), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 16, 2); }
        }
        public int SealPositionTarget
        {
            get { return int.Parse(data.ToString(14, 2), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 14, 2); }
        }
        /// <summary>
        /// Seal width's limits sit at 64 lower, 66 target and 68 upper, while its actual value is
        /// at 44.
        /// </summary>
        public int SealWidthLower
        {
            get { return int.Parse(data.ToString(64, 2), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 64, 2); }
        }
        public int SealWidthActual
        {
            get { return int.Parse(data.ToString(44, 2), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 44, 2); }
        }
        public int SealWidthUpper
        {
            get { return int.Parse(data.ToString(68, 2), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 68, 2); }
        }
        public int SealWidthTarget
        {
            get { return int.Parse(data.ToString(66, 2), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 66, 2); }
        }
        /// <summary>
        /// Wire position uses 46 lower, 48 upper, 50 target and 52 actual.
        /// </summary>
        public int WirePositionLower
        {
            get { return int.Parse(data.ToString(46, 2), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 46, 2); }
        }
        public int WirePositionActual
        {
            get { return int.Parse(data.ToString(52, 2), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 52, 2); }
        }
        public int WirePositionUpper
        {
            get { return int.Parse(data.ToString(48, 2), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 48, 2); }
        }
        public int WirePositionTarget
        {
            get { return int.Parse(data.ToString(50, 2), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 50, 2); }
        }
        /// <summary>
        /// CondDiam uses offsets 4 lower, 6 target, 8 upper and 22 actual; strip length below uses
        /// 18 lower, 10 target, 12 upper and 24 actual.
        /// </summary>
        public int CondDiamLower
        {
            get { return int.Parse(data.ToString(4, 2), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 4, 2); }
        }
        public int CondDiamActual
        {
            get { return int.Parse(data.ToString(22, 2), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 22, 2); }
        }
        public int CondDiamUpper
        {
            get { return int.Parse(data.ToString(8, 2), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 8, 2); }
        }
        public int CondDiamTarget
        {
            get { return int.Parse(data.ToString(6, 2), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 6, 2); }
        }
        public int StripLengthLower
        {
            get { return int.Parse(data.ToString(18, 2), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 18, 2); }
        }
        public int StripLengthActual
        {
            get { return int.Parse(data.ToString(24, 2), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 24, 2); }
        }
        public int StripLengthUpper
        {
            get { return int.Parse(data.ToString(12, 2), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 12, 2); }
        }
        public int StripLengthTarget
        {
            get { return int.Parse(data.ToString(10, 2), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 10, 2); }
        }
        public MeasurementFail MeasurementFail
        {
            get
            {
                // Measurement and other fail codes are two hex digits at 28 and 38, cast straight
                // to their enum types, so a code with no defined member yields an unnamed enum
                // value.
                return (MeasurementFail)int.Parse(data.ToString(28, 2), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 28, 2);
            }
        }
        /// <summary>
        /// Offsets 34 and 36 hold wire splay pixels and the low two digits of the actual splay; the
        /// high digit of the full value is kept apart at 33.
        /// </summary>
        public int WireSplayPixels
        {
            get { return int.Parse(data.ToString(34, 2), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 34, 2); }
        }
        /// <summary>
        /// Shares characters 36 and 37 with WireSplayActualFull, so writing either one changes the
        /// other.
        /// </summary>
        public int WireSplayActual
        {
            get { return int.Parse(data.ToString(36, 2), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 36, 2); }
        }
        public int WireSplayUpper
        {
            get { return int.Parse(data.ToString(30, 2), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 30, 2); }
        }
        public int WireSplayTarget
        {
            get { return int.Parse(data.ToString(82, 4), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 82, 4); }
        }
        public int WireSplayActualFull
        {
            get {
                // Combines the digit at 33 with the two digits at 36 and 37, and an 'F' at 33
                // counts as no high digit. For example '1' and "2C" give "12C" = 300, while 'F'
                // and "2C" give 44.
                return int.Parse(
                    (data[33] == 'F' ? "" : data[33].ToString()) + 
                    data.ToString(36, 2), NumberStyles.HexNumber); 
            }
            set {
                // Pads to three hex digits and spreads them over offsets 33, 36 and 37; for
                // example 44 becomes "02C", writing '0', '2' and 'C'. Only the first three digits
                // are written, so values from 0 to 4095 fit.
                string val = value.ToString("X").PadLeft(3, '0');
                Set(val[0].ToString(), 33, 1);
                Set(val[1].ToString(), 36, 1);
                Set(val[2].ToString(), 37, 1);
            }
        }
        /// <summary>
        /// Splay limits are four-digit fields, upper at 86 and lower at 134, apart from the
        /// two-digit WireSplayUpper at 30 and WireSplayLower at 132.
        /// </summary>
        public int WireSplayUpperLimit
        {
            get { return int.Parse(data.ToString(86, 4), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 86, 4); }
        }
        public OtherFail OtherFail
        {
            get
            {
                return (OtherFail)int.Parse(data.ToString(38, 2), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 38, 2);
            }
        }
        public int StripLengthPixels
        {
            get { return int.Parse(data.ToString(40, 2), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 40, 2); }
        }
        public int SealPositionPixels
        {
            get { return int.Parse(data.ToString(42, 2), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 42, 2); }
        }
        /// <summary>
        /// AnalysisMode at 54 and WireNumber at 56 are two-digit fields; ResetDefaults sets
        /// AnalysisMode to SealStrip.
        /// </summary>
        public AnalysisMode AnalysisMode
        {
            get
            {
                return (AnalysisMode)int.Parse(data.ToString(54, 2), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 54, 2);
            }
        }
        public int WireNumber
        {
            get { return int.Parse(data.ToString(56, 2), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 56, 2); }
        }
        public EnabledBits EnabledBits
        {
            get { return _eb; }
            // SetFrom copies into the existing view rather than replacing it, which keeps the bits
            // bound to this packet's offset 58; OtherBits does the same for offset 70.
            set { _eb.SetFrom(value); }
        }
        public int SealVariationLimit
        {
            get { return int.Parse(data.ToString(60, 2), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 60, 2); }
        }
        public int VariationFilter
        {
            get { return int.Parse(data.ToString(62, 2), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 62, 2); }
        }
        public OtherBits OtherBits
        {
            get { return _ob; }
            set { _ob.SetFrom(value); }
        }
        public int StripVariationLimit
        {
            get { return int.Parse(data.ToString(72, 2), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 72, 2); }
        }
        public int MultiLearnCount
        {
            get { return int.Parse(data.ToString(74, 2), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 74, 2); }
        }
        public int LineScans
        {
            // LineScans is one of the four-digit fields, so it holds 0 to 65535.
            get { return int.Parse(data.ToString(76, 4), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 76, 4); }
        }
        public int SealWidthThreshold
        {
            get { return int.Parse(data.ToString(80, 2), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 80, 2); }
        }
        public int LearnCountBeforeFail
        {
            // LearnCountBeforeFail sits at 90, just before the counters begin at 92.
            get { return int.Parse(data.ToString(90, 2), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 90, 2); }
        }
        public int WireSplayLower
        {
            get { return int.Parse(data.ToString(132, 2), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 132, 2); }
        }
        public int WireSplayLowerLimit
        {
            get { return int.Parse(data.ToString(134, 4), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 134, 4); }
        }

        /// <summary>
        /// The last field, WireSplayLowerLimit at offset 134, ends at character 138.
        /// </summary>
        public MeasurementsSettings(StringBuilder buffer) : base(buffer, 138)
        {
            _eb = new EnabledBits(data, 58, 2);
            _ob = new OtherBits(data, 70, 2);
            // Counters are handed the caller's buffer directly, while the bit views use data.
            Counters = new LpaCounters(buffer);
        }
        /// <summary>
        /// Reset all of the settings to their defaults.
        /// </summary>
        public void ResetDefaults()
        {
            AnalysisMode = AnalysisMode.SealStrip;

            // Lower and upper limits of seal position, seal width, wire position and strip length
            // get the same default value; target fields and actual values are not touched.
            SealPositionLower = LpaDefaults.Setup.Range.SealPosition;
            SealPositionUpper = LpaDefaults.Setup.Range.SealPosition;
            SealWidthLower = LpaDefaults.Setup.Range.SealWidth;
            SealWidthUpper = LpaDefaults.Setup.Range.SealWidth;

            WirePositionLower = LpaDefaults.Setup.Range.WirePosition;
            WirePositionUpper = LpaDefaults.Setup.Range.WirePosition;

            CondDiamLower = LpaDefaults.Setup.Range.WireWidthLL;
            CondDiamUpper = LpaDefaults.Setup.Range.WireWidthUL;

            StripLengthLower = LpaDefaults.Setup.Range.StripLength;
            StripLengthUpper = LpaDefaults.Setup.Range.StripLength;

            WireSplayLower = LpaDefaults.Setup.Range.WireSplayLL;
            WireSplayUpper = LpaDefaults.Setup.Range.WireSplayUL;

            VariationFilter = LpaDefaults.Setup.Advanced.VariationFilter;
            SealVariationLimit = LpaDefaults.Setup.Advanced.SealVariationLimit;
            StripVariationLimit = LpaDefaults.Setup.Advanced.StripVariationLimit;

            MultiLearnCount = LpaDefaults.Learn.MultiLearnCount;
            LearnCountBeforeFail = LpaDefaults.Learn.LearnCountBeforeFail;

            // Each of these seven enable bits is cleared.
            EnabledBits.EnsureNoSeal = false;
            EnabledBits.SealPosition = false;
            EnabledBits.SealWidth = false;
            EnabledBits.WirePosition = false;
            EnabledBits.WireWidth = false;
            EnabledBits.StripLength = false;
            EnabledBits.WireSplay = false;

            SealWidthThreshold = LpaDefaults.Setup.Advanced.SealWidthThreshold;

            // Seal and strip variation stays on after a reset, while learning the CCD on learn is
            // turned off.
            OtherBits.SealStripVariation = true;

            OtherBits.LearnCcdOnLearn = false;
            
            // When Library.LpaOptions.Pawo is set, the three auto-learn bits keep their current
            // values.
            if (!Library.LpaOptions.Pawo)
            {
                OtherBits.AutoLearnEnsureNoSeal = false;
                OtherBits.AutoLearnSealPosition = false;
                OtherBits.AutoLearnSealWidth = false;
            }
        }
        /// <summary>
        /// Reads counters straight from the StringBuilder it was given; it is not a Settings
        /// object, so writes go through the Set overload that takes the buffer as its first
        /// argument.
        /// </summary>
        public class LpaCounters : ILpaCounters
        {
            StringBuilder data;
            internal LpaCounters(StringBuilder sb){
                data = sb;
            }
            /// <summary>
            /// Missing and Presentation have no field in this packet: reads always return -1 and
            /// writes are ignored.
            /// </summary>
            public int Missing { get { return -1; } set { } }
            public int Presentation { get { return -1; } set { } }
            public int TotalPass
            {
                // Each counter is four hex digits, from TotalPass at 92 to WireSplay at 128, so
                // values run 0 to 65535; "0100" reads as 256.
                get { return int.Parse(data.ToString(92, 4), NumberStyles.HexNumber); }
                set { Set(data, value.ToString("X"), 92, 4); }
            }
            public int TotalFail
            {
                get { return int.Parse(data.ToString(96, 4), NumberStyles.HexNumber); }
                set { Set(data, value.ToString("X"), 96, 4); }
            }
            public int SealPresenceOrientation
            {
                get { return int.Parse(data.ToString(100, 4), NumberStyles.HexNumber); }
                set { Set(data, value.ToString("X"), 100, 4); }
            }
            public int EnsureNoSeal
            {
                get { return int.Parse(data.ToString(104, 4), NumberStyles.HexNumber); }
                set { Set(data, value.ToString("X"), 104, 4); }
            }
            public int SealPosition
            {
                get { return int.Parse(data.ToString(108, 4), NumberStyles.HexNumber); }
                set { Set(data, value.ToString("X"), 108, 4); }
            }
            public int SealWidth
            {
                get { return int.Parse(data.ToString(112, 4), NumberStyles.HexNumber); }
                set { Set(data, value.ToString("X"), 112, 4); }
            }
            public int WirePosition
            {
                get { return int.Parse(data.ToString(116, 4), NumberStyles.HexNumber); }
                set { Set(data, value.ToString("X"), 116, 4); }
            }
            public int WireWidth
            {
                get { return int.Parse(data.ToString(120, 4), NumberStyles.HexNumber); }
                set { Set(data, value.ToString("X"), 120, 4); }
            }
            public int StripLength
            {
                get { return int.Parse(data.ToString(124, 4), NumberStyles.HexNumber); }
                set { Set(data, value.ToString("X"), 124, 4); }
            }
            public int WireSplay
            {
                get { return int.Parse(data.ToString(128, 4), NumberStyles.HexNumber); }
                set { Set(data, value.ToString("X"), 128, 4); }
            }
        }
    }
}
