/*
 * Declares two data contracts: a package of four measurement responses, and a tolerance set of
 * paired lower and upper integer limits plus enable and other bit settings.
 */
namespace Talrenix.Lpa.Protocol
{
    public interface IMemoryPackage
    {
        MeasurementsResponse Measurements { get; }
        WidthDataResponse StartData { get; }
        WidthDataResponse WidthData { get; }
        FullProfileResponse FullProfile { get; }
    }

    public interface ITolerances
    {
        /// <summary>
        /// Each measured quantity has a Lower and an Upper property, six pairs in all; implementers
        /// hold the values.
        /// </summary>
        int SealPositionUpper { get; set; } 
        int SealPositionLower { get; set; } 
        int WirePositionLower { get; set; } 
        int WirePositionUpper { get; set; } 
        int StripLengthLower { get; set; } 
        int StripLengthUpper { get; set; } 
        int CondDiamLower { get; set; } 
        int CondDiamUpper { get; set; } 
        int WireSplayLower { get; set; } 
        int WireSplayUpper { get; set; } 
        int SealWidthLower { get; set; } 
        int SealWidthUpper { get; set; } 
        EnabledBits EnabledBits { get; set; }
        OtherBits OtherBits { get; set; }
	}
}
