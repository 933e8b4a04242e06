using System;
using System.Text;

namespace Talrenix.Lpa.Interface
{
	// Responsibilities:  Provides the base class for messages to and from the PC type.  This type manages the wrapper for PC messages.
	public class Message
	{
		// Handling:  This constant tells the length of the wrapper for a PC message.
		public const int WrapLength = 11;
		private string _prefix;
		private string _suffix;

		protected StringBuilder data;

		// Responsibility:  This method sets the wrapper properties given the data in the message.
		// Return Value:  None
		// Parameters:
		//		command - The command for the message.
		//		type - The command type.
		//		deviceId - The destination device.
		//		productId - The source productId.
		public void SetProperties( string command, CommandType type, ProductId productId, int deviceId )
		{
			// Ids are written as two uppercase hex digits, e.g. 10 becomes "0A".
			string sId = deviceId.ToString( "X" ).PadLeft( 2, '0' );
			string sPId = productId.ToString( "X" ).PadLeft( 2, '0' );
			// Prefix layout: STX, two command characters, one type character, two product id hex
			// digits, two device id hex digits.
			_prefix = new string( new char[] { '\u0002', command[0], command[1], (char)type, sPId[0], sPId[1], sId[0], sId[1] } );
			// The checksum covers the prefix and the data, but not the suffix.
			int c = Server.GetChecksum( _prefix + data.ToString() );
			string sChecksum = c.ToString( "X" ).PadLeft( 2, '0' );

			_suffix = new string( new char[] { sChecksum[0], sChecksum[1], '\r' } );
		}

		// Responsibility:  These methods read the properties from the wrapper.
		// Return Value:  The star of the command.
		public char Stx
		{
			get { return _prefix[0]; }
		}

		// Responsibility:  The property gets the command character pair.
		// Return Value:  Command character pair.
		public string Command
		{
			get
			{
				return _prefix.Substring( 1, 2 );
			}
		}

		// Responsibility:  The property gets the command type from the wrapper.
		// Return Value:  The command type.
		public CommandType Type
		{
			get
			{
				return (CommandType)_prefix[3];
			}
		}

		// Responsibility:  The property gets the product ID of the device that sent this message.
		// Return Value:  The product id.
		public ProductId ProductId
		{
			get
			{
				return (ProductId)byte.Parse( _prefix.Substring( 4, 2 ), System.Globalization.NumberStyles.HexNumber );
			}
		}

		// Responsibility:  The property gets the device id from the wrapper.
		// Return Value:  The device id.
		public byte DeviceId
		{
			get
			{
				return byte.Parse( _prefix.Substring( 6, 2 ), System.Globalization.NumberStyles.HexNumber );
			}
		}

		// Responsibility:  The property gets the checksum from the wrapper.
		// Return Value:  The checksum.
		public byte Checksum
		{
			get
			{
				return byte.Parse( _suffix.Substring( 0, 2 ), System.Globalization.NumberStyles.HexNumber );
			}
		}

		// Responsibility:  The property gets the end of line character from the wrapper.
		// Return Value:  The EOL char.
		public char Etx
		{
			get
			{
				return _suffix[2];
			}
		}
		
		// Responsibility:  This constructor creates a message to be sent from the PC.
		protected Message()
		{
			data = new StringBuilder();
		}

		// Responsibility:  This constructor creates a message received from the PC and separates the wrapper from the data.
		protected Message( string msg )
		{
			// A received string is assumed to contain a whole frame of at least 11 characters.
			_prefix = msg.Substring( 0, 8 );
			data = new StringBuilder( msg.Substring( 8, msg.Length - 8 - 3 ) );
			_suffix = msg.Substring( msg.Length - 3, 3 );
		}

		// Responsibility:  This method is used by derived message types to read properties out of the data of the message.
		// Return Value:  The read valued interpretted as a hexadecimal number.
		// Parameters:
		//		index - 0 based index into the data where the read should start.
		//		length - The length of the data to read in characters.
		protected int ReadInt( int index, int length )
		{
			return Int32.Parse( data.ToString().Substring( index, length ), System.Globalization.NumberStyles.HexNumber );
		}

		// Responsibility:  This method is used by derived message types to set properties within the message.
		// Return Value:  None
		// Parameters:
		//		value - The string value to set.  If the value is shorter than the property, it is left padded with 0's.
		//		index - 0 based index into the data of the message for where to start the setting.
		//		count - The length of the data for the property in characters.
		protected void Set( string value, int index, int count )
		{
			// A shorter value is left-padded with '0'. A longer value keeps only its rightmost
			// count characters, e.g. "ABC" with count 2 gives "BC".
			string v = value.PadLeft( count, '0' );
			string s = v.Substring( v.Length - count );
			for ( int c = 0; c < count; ++c )
			{
				// The data must already extend to index + count. Set overwrites characters in
				// place and never grows the data.
				if ( data[index + c] != s[c] )
				{
					data[index + c] = s[c];
				}
			}
		}

		// Responsibility:  This method is used by derived message types to set properties within the message.
		// Return Value:  None
		// Parameters:
		//		value - The int value to set.  It is converted to a hexadecimal string.  If that value is shorter than the property, it is left padded with 0's.
		//		index - 0 based index into the data of the message for where to start the setting.
		//		count - The length of the data for the property in characters.
		protected void Set( int value, int index, int count )
		{
			// For example, 64 with count 2 is written as "40".
			Set( value.ToString( "X" ), index, count );
		}

		// Responsibility:  This method returns the message in its entirity, with the checksum fixed.
		// Return Value:  The message string.
		public override string ToString()
		{
			// Changing a field after SetProperties leaves the old checksum here until FixChecksum
			// is called.
			return _prefix + data.ToString() + _suffix;
		}

		// Responsibility:  This method calculates the checksum for the current contents of the message and updates the wrapper with the new checksum. 
		public void FixChecksum()
		{
			int c = Server.GetChecksum( _prefix + data.ToString() );
			string s = c.ToString( "X" ).PadLeft( 2, '0' );
			// The existing end character is reused, so the suffix must already be set.
			_suffix = new string( new char[] { s[0], s[1], Etx } );
		}
	}
}
