using Talrenix.Communications;

namespace Talrenix.Lpa.Interface
{
	// Responsibility:  This class tells the PC if the PC is connected or establishing a connection to the LPA device, and is used to open/close
	// communications at the PC end.  It can also be used as a write message to enable or disable USB connection.
	public class ConnectionMessage : Message
	{
		/// <summary>
		/// Three two-character hex fields: option, connection type and port. For example, port 12
		/// is written as "0C".
		/// </summary>
		public const int DataLength = 6;

		// Responsibility:  This constructor creates a connection message to send to the PC.
		public ConnectionMessage()
		{
			while( data.Length < DataLength )
			{
				data.Append( '0' );
			}
		}
		
		// Responsibility:  This constructor creates a connection message from the PC to indicate the status for pc comm with its communications.
		public ConnectionMessage( string msg )
			: base( msg )
		{
		}

		// Responsibility:  This property indicates the option device; serial or USB
		// Return Value:  The option.
		public ConnectionOption ConnectionOption
		{
			get { return (ConnectionOption)ReadInt( 0, 2 ); }
			set { Set( (int)value, 0, 2 ); }
		}

		// Responsibility:  This property gets/sets the current connection type.
		// Return Value:  The current connection type.
		public ConnectionType ConnectionType
		{
			get { return (ConnectionType)ReadInt( 2, 2 ); }
			set { Set( (int)value, 2, 2 ); }
		}

		// Responsibility:  This property gets/sets the current port the communications are on.
		// Return Value:  The port number.
		public int ComPort
		{
			get { return ReadInt( 4, 2 ); }
			set { Set( value, 4, 2 ); }
		}
	}
}
