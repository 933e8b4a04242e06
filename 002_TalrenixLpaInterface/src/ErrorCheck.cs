using Talrenix.Lpa.Controller;
using Talrenix.Lpa.Protocol;

namespace Talrenix.Lpa.Interface
{
	// Responsibility:  This static class checks the PC message for bad values.
	internal static class ErrorCheck
	{
		// Responsibility:  This method checks a profile message for bad values.
		// ExceptionsThrown:  Throws a RequestException if the message has values out of range.
		// Parameters:
		//		msg - The message to check.
		internal static void Profile( ProfileMessage msg )
		{
			const RequestError error = RequestError.DataOutOfRange;

			// This check relies on the AnalysisMode values from Seal to StripSlug being one
			// contiguous range.
			if ( msg.AnalysisMode < AnalysisMode.Seal || msg.AnalysisMode > AnalysisMode.StripSlug )
			{
				throw new RequestException( msg, error, "analysis mode" );
			}

			if ( msg.SealPositionLower < 1 || msg.SealPositionLower > 64 )
			{
				throw new RequestException( msg, error, "lower seal position" );
			}

			if ( msg.SealPositionUpper < 1 || msg.SealPositionUpper > 64 )
			{
				throw new RequestException( msg, error, "upper seal position" );
			}

			if ( msg.StripLengthLower < 1 || msg.StripLengthLower > 64 )
			{
				throw new RequestException( msg, error, "lower strip length" );
			}

			if ( msg.StripLengthUpper < 1 || msg.StripLengthUpper > 64 )
			{
				throw new RequestException( msg, error, "upper strip length" );
			}

			// Handling:  This is the pot for variation filter.
			if ( msg.VariationFilter < 0 || msg.VariationFilter > LpaLimits.VariationFilterMax )
			{
				throw new RequestException( msg, error, "variation filter" );
			}

			if ( msg.SealVariationLimit < 1 || msg.SealVariationLimit > LpaLimits.VariationLimitMax )
			{
				throw new RequestException( msg, error, "seal variation limit" );
			}

			if ( msg.StripVariationLimit < 1 || msg.StripVariationLimit > LpaLimits.VariationLimitMax )
			{
				throw new RequestException( msg, error, "strip variation limit" );
			}

			if ( msg.WirePositionLower < 1 || msg.WirePositionLower > 64 )
			{
				throw new RequestException( msg, error, "lower wire position" );
			}

			if ( msg.WirePositionUpper < 1 || msg.WirePositionUpper > 64 )
			{
				throw new RequestException( msg, error, "upper wire position" );
			}

			// The lower and upper wire splay checks report the same text, so the error does not
			// say which bound failed.
			if ( msg.WireSplayLower < 1 || msg.WireSplayLower > 255 )
			{
				throw new RequestException( msg, error, "wire splay" );
			}

			if ( msg.WireSplayUpper < 1 || msg.WireSplayUpper > 255 )
			{
				throw new RequestException( msg, error, "wire splay" );
			}

			if ( msg.CondDiamLower < 1 || msg.CondDiamLower > 90 )
			{
				throw new RequestException( msg, error, "lower conductor diameter" );
			}

			if ( msg.CondDiamUpper < 1 || msg.CondDiamUpper > 90 )
			{
				throw new RequestException( msg, error, "upper conductor diameter" );
			}

			// Handling:  This section checks for ensure no seal combined with other bit options.
			switch ( msg.AnalysisMode )
			{
				// Only in this mode is ensure-no-seal rejected when combined with the seal
				// position or seal width checks.
				case AnalysisMode.SealStrip:
					{
						EnabledBits eb = msg.EnabledBits;
						if ( eb.EnsureNoSeal && ( eb.SealPosition || eb.SealWidth ) )
						{
							throw new RequestException( msg, RequestError.DataOutOfRange, "Ensure no seal and seal position/width cannot be enabled at the same time." );
						}
					}
					break;
				// In these modes the auto-learn seal options are cleared in the message data
				// rather than rejected.
				case AnalysisMode.Seal:
				case AnalysisMode.StripSlug:
					msg.OtherBits.AutoLearnEnsureNoSeal = false;
					msg.OtherBits.AutoLearnSealPosition = false;
					msg.OtherBits.AutoLearnSealWidth = false;
					break;
			}

			// This runs after the auto-learn bits have been cleared, so it sees the adjusted
			// message.
			InspectionModeController.ErrorCheck( msg.EnabledBits, msg.AnalysisMode ); ;
		}

		// Responsibility:  This method checks a learn message for bad values.
		// ExceptionsThrown:  Throws a RequestException if the message has values out of range.
		// Parameters:
		//		msg - The message to check.
		internal static void Learn( LearnMessage msg )
		{
			// Wire numbers 0 to 2 are accepted.
			if ( msg.WireNumber < 0 || msg.WireNumber > 2 )
			{
				throw new RequestException( msg, RequestError.DataOutOfRange, "wire number" );
			}

			// This check relies on the ModeFlags values from None to Learning being one
			// contiguous range.
			if ( msg.LearnStatus < ModeFlags.None || msg.LearnStatus > ModeFlags.Learning )
			{
				throw new RequestException( msg, RequestError.DataOutOfRange, "learn status" );
			}
		}
	}
}
