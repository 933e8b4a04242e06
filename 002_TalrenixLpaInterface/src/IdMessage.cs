using System.Collections.Generic;

namespace Talrenix.Lpa.Interface
{
	// Responsiblity:  This type is used by both the Id and Model Info messages.  It contains the firmware id for a device.
	public class IdMessage : Message
	{
		// Responsibility:  This constructor creates an id message to send to the PC.
		public IdMessage()
		{
		}

		// Responsibility:  This constructor creates an id message received from the PC.
		public IdMessage( string msg )
			: base( msg )
		{
		}

		// Responsibility:  The property sets the firmware and adds 0's to pad anything else in data.
		// Return Value:  None
		// Parameters:
		//		value - The new firmware value.
		public string Firmware
		{
			set
			{
				// The whole data is replaced, so the data length follows the firmware string.
				data.Remove( 0, data.Length );
				data.Append( value );
			}
			get
			{
				return data.ToString();
			}
		}
	}
}
