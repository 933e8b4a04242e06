using System.Collections.Generic;

namespace Talrenix.Lpa.Interface
{
	// Responsibility:  This type is used to transmit the list of ids found in a list of devices.
	public class ListMessage : Message
	{
		// Responsibility:  This constructor creates a list message to send to the PC.
		public ListMessage()
		{
		}

		// Responsibility:  This constructor creates an list message received from the PC.
		public ListMessage( string msg )
			: base( msg )
		{
		}

		// Responsibility:  This method sets the ids to include in the device list.
		// Return Value:  None
		// Parameters:
		//		ids - The id values to set; an array of ids.
		public void SetIds( int[] ids )
		{
			data.Remove( 0, data.Length );

			// The data holds the count, then each id, all as two hex digits. For example, ids {1,
			// 16} give "020110".
			data.Append( ids.Length.ToString( "X" ).PadLeft( 2, '0' ) );

			int c;
			for ( c = 0; c < ids.Length; ++c )
			{
				data.Append( ids[c].ToString( "X" ).PadLeft( 2, '0' ) );
			}
		}
	}
}
