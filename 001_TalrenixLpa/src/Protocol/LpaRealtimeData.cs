using Talrenix.Lpa.Protocol;

namespace Talrenix.Lpa.Protocol
{
	/// <summary>
	/// Each value is the code of a single character, for example Enter is the code of 'E'.
	/// </summary>
	public enum RTControl
	{
		Enter = 'E',
		SetupMode = 'U',
		Exit = 'X',
		Begin = 'B',
		Halt = 'H',
		
		EnterCcd = 'C',		// Used for Command Indentification (CcdControl)
	}

	public enum RTType
	{
		Immediate = 'I',
		Input1 = 'F',
		Input2 = 'L',
		Ccd = 'C',			// Used for Command Indentification (RealtimePlotType.Ccd)
		Retrigger = 'R',
	}

	/// <summary>
	/// OverRange (48) equals BelowRange | InRange bitwise, so test with equality, not HasFlag.
	/// </summary>
	public enum RTMask
	{
		None = 0,
		BelowRange = 16,
		InRange = 32,
		OverRange = 48,
	}
}
