/*
 * Lists profile error kinds as plain sequential values, not bit flags.
 */
using Talrenix.Lpa.Protocol;

namespace Talrenix.Lpa.Library
{
	public enum ProfileError
	{
		None = 0x00,
		AnalysisMode = 0x01,
		AutoLearn = 0x02,
		EnsureNoSeal = 0x03,
	}

}
