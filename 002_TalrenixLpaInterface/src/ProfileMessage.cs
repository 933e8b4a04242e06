using Talrenix.Lpa.Protocol;

namespace Talrenix.Lpa.Interface
{
	// Responsibility:  This type is used to transmit a profile to the LPA device from the PC, or vice versa.
	public class ProfileMessage : Message, IWireNumber, ITolerances
	{
		/// <summary>
		/// The fixed data layout uses two hex characters per field, except the 10-character short
		/// name at index 2.
		/// </summary>
		public const int DataLength = 50;
		private EnabledBits _eb;
		private OtherBits _ob;
		
		// Responsibility:  This constructor creates a profile message to be sent to the PC.
		public ProfileMessage()
		{
			Initialize();
		}
		
		// Responsibility:  This constructor creates a profile message received from the PC.
		public ProfileMessage( string msg )
			: base( msg )
		{
			Initialize();
		}

		// Responsibility:  This method initializes the message.
		// Return Value:  None
		private void Initialize()
		{
			// Received data is padded too, so fields missing from a short frame read as zero.
			while ( data.Length < ProfileMessage.DataLength )
			{
				data.Append( '0' );
			}

			// The bit objects work on this same data builder, at indexes 32 and 38 (two characters
			// each), so changing their flags changes the frame data.
			_eb = new EnabledBits( data, 32, 2 );
			_ob = new OtherBits( data, 38, 2 );
		}

		// Responsibility:  This property implements IWireNumber to set the wire number of the profile.
		// Return Value:  The wire number.
		public int WireNumber
		{
			get { return ReadInt( 0, 2 ); }
			set { Set( value, 0, 2 ); }
		}

		// Responsibility:  This property gets/sets the short name in the message.
		// Return Value:  The new short name.
		// Parameters:
		//		value - The short name.
		public string ShortName
		{
			// The short name always spans 10 characters. A shorter name is left-padded with '0'
			// when set.
			get { return data.ToString().Substring( 2, 10 ); }
			set { Set( value, 2, 10 ); }
		}

		// Responsibility:  This property gets/sets the seal position lower in the message.
		// Return Value:  The new seal position.
		// Parameters:
		//		value - The new seal position.
		public int SealPositionLower
		{
			get { return ReadInt( 12, 2 ); }
			set { Set( value, 12, 2 ); }
		}

		// Responsibility:  This property gets/sets the seal position upper in the message.
		// Return Value:  The new seal position.
		// Parameters:
		//		value - The new seal position.
		public int SealPositionUpper
		{
			get { return ReadInt( 14, 2 ); }
			set { Set( value, 14, 2 ); }
		}
		// Responsibility:  This property gets/sets the wire position lower in the message.
		// Return Value:  The new wire position.
		// Parameters:
		//		value - The new wire position.
		public int WirePositionLower
		{
			get { return ReadInt( 16, 2 ); }
			set { Set( value, 16, 2 ); }
		}

		// Responsibility:  This property gets/sets the wire position upper in the message.
		// Return Value:  The new wire position.
		// Parameters:
		//		value - The new wire position.
		public int WirePositionUpper
		{
			get { return ReadInt( 18, 2 ); }
			set { Set( value, 18, 2 ); }
		}

		// Responsibility:  This property gets/sets the conductor diameter lower in the message.
		// Return Value:  The new conductor diameter.
		// Parameters:
		//		value - The new conductor diameter.
		public int CondDiamLower
		{
			get { return ReadInt( 20, 2 ); }
			set { Set( value, 20, 2 ); }
		}

		// Responsibility:  This property gets/sets the conductor diameter upper in the message.
		// Return Value:  The new conductor diameter.
		// Parameters:
		//		value - The new conductor diameter.
		public int CondDiamUpper
		{
			get { return ReadInt( 22, 2 ); }
			set { Set( value, 22, 2 ); }
		}

		// Responsibility:  This property gets/sets the strip length lower in the message.
		// Return Value:  The new strip length.
		// Parameters:
		//		value - The new strip length.
		public int StripLengthLower
		{
			get { return ReadInt( 24, 2 ); }
			set { Set( value, 24, 2 ); }
		}

		// Responsibility:  This property gets/sets the strip length upper in the message.
		// Return Value:  The new strip length.
		// Parameters:
		//		value - The new strip length.
		public int StripLengthUpper
		{
			get { return ReadInt( 26, 2 ); }
			set { Set( value, 26, 2 ); }
		}

		// Responsibility:  This property gets/sets the wire splay limit in the message.
		// Return Value:  The new wire splay limit.
		// Parameters:
		//		value - The new wire splay limit.
		public int WireSplayUpper
		{
			get { return ReadInt( 28, 2 ); }
			set { Set( value, 28, 2 ); }
		}

		// Responsibility:  This property gets/sets the analysis mode in the message.
		// Return Value:  The new analysis mode.
		// Parameters:
		//		value - The new analysis mode.
		public AnalysisMode AnalysisMode
		{
			get { return (AnalysisMode)ReadInt( 30, 2 ); }
			// The mode is stored as two hex digits, e.g. 10 becomes "0A".
			set { Set( ( (int)value ).ToString( "X" ), 30, 2 ); }
		}


		// Responsibility:  This property gets/sets the enabled bits selection of the message.
		// Return Value:  The new enabled bits.
		// Parameters:
		//		value - The new enabled bits.
		public EnabledBits EnabledBits
		{
			get { return _eb; }
			// SetFrom copies the flags into the existing object, which keeps it bound to the
			// message data. Assigning the object itself would not do this.
			set { _eb.SetFrom( value ); }
		}

		// Responsibility:  This property gets/sets the variation limit in the message.
		// Return Value:  The new variation limit.
		// Parameters:
		//		value - The new variation limit.
		public int SealVariationLimit
		{
			get { return ReadInt( 34, 2 ); }
			set { Set( value, 34, 2 ); }
		}

		// Responsibility:  This property gets/sets the variation filter in the message.
		// Return Value:  The new variation filter.
		// Parameters:
		//		value - The new analysis variation filter.
		public int VariationFilter
		{
			get { return ReadInt( 36, 2 ); }
			set { Set( value, 36, 2 ); }
		}

		// Responsibility:  This property gets/sets the selected enabled bit options in the message.
		// Return Value:  The new enabled bit options.
		// Parameters:
		//		value - The new enabled bit options.
		public OtherBits OtherBits
		{
			get { return _ob; }
			// Like EnabledBits, the flags are copied into the object that is bound to the message
			// data.
			set { _ob.SetFrom( value ); }
		}
		
		// Responsibility:  This property gets/sets the seal width lower in the message.
		// Return Value:  The new seal width.
		// Parameters:
		//		value - The new seal width.
		public int SealWidthLower
		{
			get { return ReadInt( 40, 2 ); }
			set { Set( value, 40, 2 ); }
		}

		// Responsibility:  This property gets/sets the seal width upper in the message.
		// Return Value:  The new seal width.
		// Parameters:
		//		value - The new seal width.
		public int SealWidthUpper
		{
			get { return ReadInt( 42, 2 ); }
			set { Set( value, 42, 2 ); }
		}

		// Responsibility:  This property gets/sets the strip variation limit in the message.
		// Return Value:  The new strip length.
		// Parameters:
		//		value - The new strip length.
		public int StripVariationLimit
		{
			get { return ReadInt( 44, 2 ); }
			set { Set( value, 44, 2 ); }
		}

		// Responsibility:  This property gets/sets the multi learn count in the message.
		// Return Value:  The new multi learn count.
		// Parameters:
		//		value - The new multi learn count.
		public int MultiLearnCount
		{
			get { return ReadInt( 46, 2 ); }
			set { Set( value, 46, 2 ); }
		}
		// Responsibility:  This property gets/sets the wire splay lower in the message.
		// Return Value:  The new wire splay limit.
		// Parameters:
		//		value - The new wire splay limit.
		public int WireSplayLower
		{
			get { return ReadInt( 48, 2 ); }
			set { Set( value, 48, 2 ); }
		}
	}
}
