/*
 * Selects one wire, or both as the value 0.
 */
namespace Talrenix.Lpa.Protocol
{
    public enum WireNumber
    {
        Both= 0,
        Wire1 = 1,
		Wire2 = 2,
    }
}
