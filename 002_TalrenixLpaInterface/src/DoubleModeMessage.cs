namespace Talrenix.Lpa.Interface
{
	// Responsibility:  This type is used to read/write the double inspection option in the LPA device.
	public class DoubleModeMessage : Message
	{
		public const int DataLength = 2;

		// Responsibility:  This constructor creates a double mode message to send to the PC.
		public DoubleModeMessage()
		{
			while ( data.Length < DoubleModeMessage.DataLength )
			{
				data.Append( '0' );
			}
		}
		
		// Responsibility:  This constructor creates a double mode message received from the PC.
		public DoubleModeMessage( string msg )
			: base( msg )
		{
		}

		// Responsibility:  This property is used to get/set whether double inspect mode is enabled.
		// Return Value:  True if double inspect is enabled.
		// Parameters:
		//		value - true if double inspect is to be enabled.
		public bool Enabled
		{
			// Any value other than 1, including 0, reads as disabled.
			get { return ReadInt( 0, 2 ) == 1; }
			set { Set( ( value ? 1 : 0 ), 0, 2 ); }
		}
	}
}
