using System.Collections.Generic;

namespace Talrenix.Lpa.Interface
{
	// Responsibility:  This type is used to transmit the ports found when a list ports command is received.
	public class SerialPortsMessage : Message
	{
		// Responsibility:  This constructor creates a serial ports message to be sent to the PC.
		public SerialPortsMessage()
		{
		}

		// Responsibility:  This constructor creates a serial ports message from the PC.
		public SerialPortsMessage( string msg )
			: base( msg )
		{
		}

		// Responsibility:  This method sets the ports to include in the list in the message.
		// Return Value:  None
		// Parameters:
		//		ports - The serial port values to set; an array of ports.
		public void SetPorts( int[] ports )
		{
			data.Remove( 0, data.Length );

			// Same layout as the device list: the count, then each port, all as two hex digits. An
			// empty array gives "00".
			data.Append( ports.Length.ToString( "X" ).PadLeft( 2, '0' ) );

			int c;
			for ( c = 0; c < ports.Length; ++c )
			{
				data.Append( ports[c].ToString( "X" ).PadLeft( 2, '0' ) );
			}
		}
	}
}
