namespace Talrenix.Lpa.Interface
{
	// Responsibility:  This type is used to tell if a device supports seal presentatation and conductor diameter.
	public class DeviceMessage : Message
	{
		public const int DataLength = 2;

		// Responsibility:  This constructor creates a device message to send to the PC.
		public DeviceMessage()
		{
		}
		
		// Responsibility:  This constructor creates a device message received from the PC.
		public DeviceMessage( string msg )
			: base( msg )
		{
		}

		// Responsibility:  This property is used to get/set the device options in the message.
		// Return Value:  The device options for the device.
		// Parameters:
		//		value - The new device options.
		public DeviceOption Option
		{
			// The option is read from and written to the first two hex characters of the data.
			get { return (DeviceOption)ReadInt( 0, 2 ); }
			set { Set( (int)value, 0, 2 ); }
		}
	}
}
