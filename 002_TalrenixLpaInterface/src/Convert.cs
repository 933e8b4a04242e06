using System;
using System.Text;
using System.Reflection;

using Talrenix.Lpa.Protocol;
using Talrenix.Lpa.Library;

namespace Talrenix.Lpa.Interface
{
	// Responsibility:  This class converts between Message objects and the Protocol objects used to track configuration and state.
	public static class Convert
	{
		// Handling:  We cache the properties to avoid requiring reflection each time.
		private static PropertyInfo[] _msprops = typeof( MeasurementsSettings ).GetProperties();
		/// <summary>
		/// Properties are copied by matching names between MeasurementsSettings and ProfileMessage.
		/// A property with no same-named counterpart is skipped.
		/// </summary>
		private static PropertyInfo[] _profprops = typeof( ProfileMessage ).GetProperties();

		// Responsibility:  This method converts a profile message from the PC to a MeasurementSettings.
		// Return Value:  The measurement settings from the message.
		// Parameters:
		//		pm - The profile message.
		public static MeasurementsSettings Profile( ProfileMessage pm )
		{
			MeasurementsSettings ms = new MeasurementsSettings( new StringBuilder() );

			// Handling:  This method uses our cached properies to get/set values for each property.
			Type t = typeof( ProfileMessage );
			foreach ( PropertyInfo pi in _msprops )
			{
				PropertyInfo msp = t.GetProperty( pi.Name );

				if ( msp != null )
				{
					// Same-named properties must have assignable types, or SetValue throws.
					pi.SetValue( ms, msp.GetValue( pm, null ), null );
				}
			}

			return ms;
		}

		// Responsibility:  This method converts a MeasurementSettings to a profile message.
		// Return Value:  The profile message.
		// Parameters:
		//		id - The id of the device.
		//		ms - The measurements settings to convert.
		//		ct - The command type for the message.
		public static ProfileMessage Profile( int id, MeasurementsSettings ms, CommandType ct, string shortname )
		{
			ProfileMessage pm = new ProfileMessage();

			// Handling:  This method uses our cached properies to get/set values for each property.
			Type t = typeof( MeasurementsSettings );
			foreach ( PropertyInfo pi in _profprops )
			{
				PropertyInfo msp = t.GetProperty( pi.Name );

				if ( msp != null )
				{
					pi.SetValue( pm, msp.GetValue( ms, null ), null );
				}
			}

			// A non-empty short name overrides whatever name was copied from the settings.
			if ( !( String.IsNullOrEmpty( shortname ) ) )
			{
				pm.ShortName = shortname;
			}
			// SetProperties computes the checksum over the data as it stands now. It must run
			// after every field is set, or the checksum would be stale.
			pm.SetProperties( "PF", ct, ProductId.Lpa56b, id );
			return pm;
		}

		// Responsibility:  This method converts a model info message from the LPA device to an id message to the PC device.
		// Return Value:  The id message.
		// Parameters:
		//		id - The device id.
		//		info - The model info from the LPA device.
		public static IdMessage Id( int id, IdRequestResponse info )
		{
			IdMessage msg = new IdMessage();
			msg.Firmware = info.ProgramId;
			msg.SetProperties( "ID", CommandType.Acknowledge, ProductId.Lpa56b, id );
			return msg;
		}

		// Responsibility:  This method converts a gloabal settings response message to a double mode message.
		// Return Value:  Double mode message.
		// Parameters:
		//		id - The device id.
		//		gsr - The global settings response message.
		//		t - The command type.
		public static DoubleModeMessage DoubleMode( int id, GlobalSettingsResponse gsr, CommandType t )
		{
			DoubleModeMessage dm = new DoubleModeMessage();
			dm.Enabled = gsr.Settings.DoubleInspection;
			dm.SetProperties( "DM", t, ProductId.Lpa56b, id );
			return dm;
		}

		public static LearnMessage Learn( int id, MeasurementsSettings ms, CommandType t )
		{
			LearnMessage lm = new LearnMessage( t );
			lm.LearnStatus = ms.ModeFlag;
			lm.WireNumber = ms.WireNumber;
			lm.SetProperties( "LR", t, ProductId.Lpa56b, id );
			return lm;
		}

		public static FailResultMessage Fails( int id, MeasurementsSettings ms )
		{
			// Starting from None means settings with no fail flags produce an all-zero fail
			// result.
			FailedBits fb = FailedBits.None;

			MeasurementFail mf = ms.MeasurementFail;
			OtherFail of = ms.OtherFail;

			if ( LpaOps.Contains( MeasurementFail.SealPosition, mf ) )
			{
				fb |= FailedBits.SealPosition;
			}

			if ( LpaOps.Contains( MeasurementFail.WirePosition, mf ) )
			{
				fb |= FailedBits.WirePosition;
			}

			if ( LpaOps.Contains( MeasurementFail.WireWidth, mf ) )
			{
				fb |= FailedBits.WireWidth;
			}

			if ( LpaOps.Contains( MeasurementFail.StripLength, mf ) )
			{
				fb |= FailedBits.StripLength;
			}

			if ( LpaOps.Contains( MeasurementFail.WireSplay, mf ) )
			{
				fb |= FailedBits.WireSplay;
			}

			if ( LpaOps.Contains( MeasurementFail.EnsureNoSeal, mf ) )
			{
				fb |= FailedBits.EnsureNoSeal;
			}

			if ( LpaOps.Contains( MeasurementFail.SealWidth, mf ) )
			{
				fb |= FailedBits.SealWidth;
			}

			// Seal presence and orientation failures both report as the single seal
			// presence/orientation bit.
			if ( LpaOps.Contains( OtherFail.SealPresence, of ) || LpaOps.Contains( OtherFail.SealOrientation, of ) )
			{
				fb |= FailedBits.SealPresenceOrientation;
			}
			
			if ( LpaOps.Contains( OtherFail.OverLength, of ) )
			{
				fb |= FailedBits.Presentation;
			}


			FailResultMessage frm = new FailResultMessage();
			frm.WireNumber = ms.WireNumber;
			frm.FailedBits = fb;
			
			frm.SetProperties( "FR", CommandType.Acknowledge, ProductId.Lpa56b, id );
			return frm;
		}
	}
}
