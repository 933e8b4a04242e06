namespace Talrenix.Lpa.Interface
{
	// Responsibility:  This type reads fail bits from the LPA device.
	public class FailResultMessage : Message, IWireNumber
	{
		// Responsibility:  This constructor creates a fail result message to send to PC.
		public FailResultMessage()
		{
			// Six characters: two for the wire number and four for the fail bits.
			while ( data.Length < 6 )
			{
				data.Append( '0' );
			}
		}
		
		// Responsibility:  This constructor creates a fail result message from the PC.
		public FailResultMessage( string msg )
			: base( msg )
		{
		}

		// Responsibility:  This property gets/sets the wire number of the fail result.
		// Return Value:  The wire number.
		// Parameters:
		//		value - The new wire number.
		public int WireNumber
		{
			get { return ReadInt( 0, 2 ); }
			set { Set( value, 0, 2 ); }
		}

		// Responsibility:  This property gets/sets the fail bits of the fail result.
		// Return Value:  The new fail bits.
		// Parameters:
		//		value - The new fail bits.
		public FailedBits FailedBits
		{
			// The fail bits are four hex digits, so only the low 16 bits of the value fit.
			get { return (FailedBits)ReadInt( 2, 4 ); }
			set { Set( (int)value, 2, 4 ); }
		}
	}
}
