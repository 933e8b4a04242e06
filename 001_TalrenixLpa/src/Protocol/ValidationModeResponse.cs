using Talrenix.Utilities;
using System.Globalization;

namespace Talrenix.Lpa.Protocol
{
    /// <summary>
    /// A response packet that requests the status of a channel
    /// </summary>
    public class ValidationModeResponse : Response, IValidationModeResponse
    {
        /// <summary>
        /// Initializes a new instance of ValidationModeResponse from a string
        /// </summary>
        /// <param name="data">Response Data</param>
        public ValidationModeResponse(string data) : base (data){}
        /// <summary>
        /// Gets the Channel the response is for
        /// </summary>
        public int Channel
        { 
            get 
            {
                // The channel is parsed as decimal, not hex, so "10" is channel 10, and a hex
                // digit such as "0A" throws FormatException.
                return int.Parse(data.ToString(0, 2));
            } 
        }
        /// <summary>
        /// Gets the Validation Mode state of the channel
        /// </summary>
        public ValidationMode ValidationMode
        {
            get
            {
                // The mode is two hex digits after the channel and is cast without a range check,
                // so unknown values pass through as unnamed enum values.
                return (ValidationMode)int.Parse(data.ToString(2, 2), NumberStyles.HexNumber);
            }
        }
    }
}
