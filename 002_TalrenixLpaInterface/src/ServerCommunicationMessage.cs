/*
 * Parses a received message whose first data character is an on/off flag; only '1' reads as
 * enabled.
 */
namespace Talrenix.Lpa.Interface
{
	public class ServerCommunicationMessage : Message
	{
		public ServerCommunicationMessage( string msg )
			: base( msg )
		{
		}

		public bool Enabled
		{
			get { return ReadInt( 0, 1 ) == 1; }
			set { Set( ( value ? 1 : 0 ), 0, 1 ); }
		}
	}
}
