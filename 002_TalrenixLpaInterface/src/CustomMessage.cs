/*
 * Wraps raw data under a two-character command; the data is appended before SetProperties so the
 * checksum covers it.
 */
namespace Talrenix.Lpa.Interface
{
	public class CustomMessage : Message
	{
		public CustomMessage( string command, CommandType t, int deviceid, string data )
		{
			this.data.Append( data );
			SetProperties( command, t, Interface.ProductId.Lpa56b, deviceid );
		}
	}
}
