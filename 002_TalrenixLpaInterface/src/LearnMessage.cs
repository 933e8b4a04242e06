using Talrenix.Lpa.Protocol;

namespace Talrenix.Lpa.Interface
{
	// Responsibility:  This type is used for both requesting and responsing to learn messages.  It says what mode flag the LPA device
	// is in and for which wire.
	public class LearnMessage : Message, IWireNumber
	{
		public const int WriteDataLength = 4;
		public const int ReadDataLength = 2;

		// Responsibility:  This constructor creates a learn message to be sent to the PC.
		public LearnMessage( CommandType type )
		{
			int length;
			// A read request carries only the two-character wire number. Other types also carry
			// the two-character learn status.
			switch ( type )
			{
				case CommandType.Read:
					length = LearnMessage.ReadDataLength;
					break;
				default:
					length = LearnMessage.WriteDataLength;
					break;
			}

			while ( data.Length < length )
			{
				data.Append( '0' );
			}
		}
		
		// Responsibility:  This constructor creates a learn message from the PC.
		public LearnMessage( string msg )
		: base( msg )
		{
		}

		// Responsibility:  This property is used to get/set the wire number being inspected in the message.
		// Return Value:  The wire that the LPA device is inspecting.
		// Parameters:
		//		value - The new wire number.
		public int WireNumber
		{
			get { return ReadInt( 0, 2 ); }
			set { Set( value, 0, 2 ); }
		}

		// Responsibility:  This property is used to get/set the learn status in the message.
		// Return Value:  The state of the inspection mode.
		// Parameters:
		//		value - The new learn status.
		public ModeFlags LearnStatus
		{
			// The status is at index 2, so it exists only in messages with the write length.
			get { return (ModeFlags)ReadInt( 2, 2 ); }
			set { Set( (int)value, 2, 2 ); }
		}
	}
}
