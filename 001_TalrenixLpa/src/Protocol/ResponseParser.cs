using System;
using Talrenix.Communications;

namespace Talrenix.Lpa.Protocol
{
    /// <summary>Parses responses from the LPA into managed .NET classes</summary>
    public static class ResponseParser
    {
        /// <summary>Parses a <see cref="FullProfileResponse"/> from a <see cref="Instruction"/></summary>
        /// <param name="ins">The <see cref="Instruction"/> whose <see cref="Instruction.Response"/> property should be parsed.</param>
        /// <returns>Null if the instruction is not a profile response, or is invalid</returns>
        public static FullProfileResponse ParseFullProfile(Instruction ins)
        {
            // Each Instruction overload only takes the instruction's response text; the string
            // overload does the parsing.
            return ParseFullProfile(ins.ResponseToString());
        }
        /// <summary>Parses a <see cref="FullProfileResponse"/> from a string</summary>
        /// <param name="response">The string, formatted per the LPA interface specifications</param>
        /// <returns>Null if the string is invalid and not a profile response</returns>
        public static FullProfileResponse ParseFullProfile(string response)
        {
            // Any exception from the constructor becomes null, including one from a string too
            // short to split or from non-hex digits. Callers must check for null rather than
            // catch.
            try
            {
                return new FullProfileResponse(response);
            }
            catch
            {
                return null;
            }
        }
        /// <summary>Parses a <see cref="WidthDataResponse"/> from a <see cref="Instruction"/></summary>
        /// <param name="ins">The <see cref="Instruction"/> whose <see cref="Instruction.Response"/> property should be parsed.</param>
        /// <returns>Null if the instruction is not a width response, or is invalid</returns>
        public static WidthDataResponse ParseWidthData(Instruction ins)
        {
            return ParseWidthData(ins.ResponseToString());
        }
        /// <summary>Parses a <see cref="WidthDataResponse"/> from a string</summary>
        /// <param name="response">The string, formatted per the LPA communications specification.</param>
        /// <returns>Null if the string is invalid, and not a profile response.</returns>
        public static WidthDataResponse ParseWidthData(string response)
        {
            // Too-short or non-hex text gives null here, as in the other parsers.
            try
            {
                return new WidthDataResponse(response);
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Start data has the same layout as width data, so it is parsed into a WidthDataResponse.
        /// Its Command property tells the two apart.
        /// </summary>
        public static WidthDataResponse ParseStartData(Instruction ins)
        {
            return ParseWidthData(ins.ResponseToString());
        }
        /// <summary>
        /// Same parsing as ParseWidthData(string); only the code in the prefix differs.
        /// </summary>
        public static WidthDataResponse ParseStartData(string response)
        {
            try
            {
                return new WidthDataResponse(response);
            }
            catch
            {
                return null;
            }
        }
        /// <summary>Parses a <see cref="IdRequestResponse"/> from a <see cref="Instruction"/></summary>
        /// <param name="ins">The <see cref="Instruction"/> whose <see cref="Instruction.Response"/> property should be parsed.</param>
        /// <returns>Null if the instruction is not an Id response, or is invalid.</returns>
        public static IdRequestResponse ParseIdRequest(Instruction ins)
        {
            return ParseIdRequest(ins.ResponseToString());
        }
        /// <summary>Parses a <see cref="IdRequestResponse"/> from a string</summary>
        /// <param name="response">The string, formatted per the LPA communications specification.</param>
        /// <returns>Null if the string is invalid, or not an id response.</returns>
        public static IdRequestResponse ParseIdRequest(string response)
        {
            // Text whose data is shorter than six characters throws in the constructor and so
            // gives null.
            try
            {
                return new IdRequestResponse(response);
            }
            catch
            {
                return null;
            }
        }
        /// <summary>Parses a <see cref="MeasurementsResponse"/> from a <see cref="Instruction"/></summary>
        /// <param name="ins">The <see cref="Instruction"/> whose <see cref="Instruction.Response"/> property should be parsed.</param>
        /// <returns>Null if the instruction is not a Measurements response, or is invalid.</returns>
        public static MeasurementsResponse ParseMeasurements(Instruction ins)
        {
            return ParseMeasurements(ins.ResponseToString());
        }
        /// <summary>Parses a <see cref="MeasurementsResponse"/> from a string</summary>
        /// <param name="response">The string, formatted per the LPA communications specification.</param>
        /// <returns>Null if the string is invalid, or not an measurement response.</returns>
        public static MeasurementsResponse ParseMeasurements(string response)
        {
            try
            {
                return new MeasurementsResponse(response);
            }
            catch
            {
                return null;
            }
        }
        /// <summary>Parses a <see cref="SystemMessageResponse"/> from a <see cref="Instruction"/></summary>
        /// <param name="ins">The <see cref="Instruction"/> whose <see cref="Instruction.Response"/> property should be parsed.</param>
        /// <returns>Null if the instruction is not a System Message, or is invalid.</returns>
        public static SystemMessageResponse ParseSystemMessage(Instruction ins)
        {
            return ParseSystemMessage(ins.ResponseToString());
        }
        /// <summary>Parses a <see cref="SystemMessageResponse"/> from a string</summary>
        /// <param name="response">The string, formatted per the LPA communications specification.</param>
        /// <returns>Null if the string is invalid, or not an message system response.</returns>
        public static SystemMessageResponse ParseSystemMessage(string response)
        {
            try
            {
                return new SystemMessageResponse(response);
            }
            catch
            {
                return null;
            }
        }
        public static GlobalSettingsResponse ParseGlobalSettings(Instruction ins)
        {
            return ParseGlobalSettings(ins.ResponseToString());
        }
        public static GlobalSettingsResponse ParseGlobalSettings(string response)
        {
            try
            {
                return new GlobalSettingsResponse(response);
            }
            catch
            {
                return null;
            }
        }
        public static OutputsResponse ParseOutputs(Instruction ins)
        {
            return ParseOutputs(ins.ResponseToString());
        }
        public static OutputsResponse ParseOutputs(string response)
        {
            try
            {
                return new OutputsResponse(response);
            }
            catch
            {
                return null;
            }
        }
        public static InputsResponse ParseInputs(Instruction ins)
        {
            return ParseInputs(ins.ResponseToString());
        }
        public static InputsResponse ParseInputs(string response)
        {
            try
            {
                return new InputsResponse(response);
            }
            catch
            {
                return null;
            }
        }
        public static RealtimePointResponse ParseRealtimePoint(Instruction ins)
        {
            return ParseRealtimePoint(ins.ResponseToString());
        }
        public static RealtimePointResponse ParseRealtimePoint(string response)
        {
            try
            {
                return new RealtimePointResponse(response);
            }
            catch
            {
                return null;
            }
        }
        public static RealtimeSamplesResponse ParseRealtimeSamples(Instruction ins)
        {
            return ParseRealtimeSamples(ins.ResponseToString());
        }
        public static RealtimeSamplesResponse ParseRealtimeSamples(string response)
        {
            try
            {
                return new RealtimeSamplesResponse(response);
            }
            catch
            {
                return null;
            }
        }
        public static RealtimePlotResponse ParseRealtimePlot(Instruction ins)
        {
            return ParseRealtimePlot(ins.ResponseToString());
        }
        public static RealtimePlotResponse ParseRealtimePlot(string response)
        {
            try
            {
                return new RealtimePlotResponse(response);
            }
            catch
            {
                return null;
            }
        }
        public static ValidationModeResponse ParseValidationMode(Instruction ins)
        {
            return ParseValidationMode(ins.ResponseToString());
        }
        public static ValidationModeResponse ParseValidationMode(string response)
        {
            try
            {
                return new ValidationModeResponse(response);
            }
            catch
            {
                return null;
            }
        }
        public static Response AutoParse(Instruction ins)
        {
            return AutoParse(ins.ResponseToString());
        }
        /// <summary>
        /// Picks the parser from the two-character code that follows the start character. For
        /// example, in text starting with the start character and then "RD...", characters 1 and 2
        /// are "RD", so the text goes to ParseMeasurements.
        /// </summary>
        public static Response AutoParse(string response)
        {
            string code;
            try
            {
                // Substring throws on text shorter than three characters, and a null string also
                // throws. The outer catch turns both into null.
                code = response.Substring(1, 2);
                switch (code)
                {
                    case "RD":
                        return ResponseParser.ParseMeasurements(response);
                    case "GN":
                        return ResponseParser.ParseGlobalSettings(response);
                    case "CV":
                        return ResponseParser.ParseWidthData(response);
                    case "CS":
                        return ResponseParser.ParseStartData(response);
                    case "FP":
                        return ResponseParser.ParseFullProfile(response);
                    case "ID":
                        return ResponseParser.ParseIdRequest(response);
                    case "CO":
                        //returns sensor/logic outputs
                        return ResponseParser.ParseOutputs(response);
                    case "SM":
                        //returns error, warning, or comment
                        return ResponseParser.ParseSystemMessage(response);
                    case "RP":
                        return ResponseParser.ParseRealtimePoint(response);
                    case "RS":
                        return ResponseParser.ParseRealtimeSamples(response);
                    case "RM":
                        return ResponseParser.ParseRealtimePlot(response);
                    case "CI":
                        //returns sensor/logic inputs
                        return ResponseParser.ParseInputs(response);
                    case "VM":
                        //returns validation mode parameters
                        return ResponseParser.ParseValidationMode(response);
                    // WS and SN are built directly instead of through a Parse method. Their
                    // constructor exceptions still reach the outer catch and give null.
                    case "WS":
                        return new EmptyResponse(response);//LPA Successfully received wire, returns empty packet
                    case "SN":
                        return new DeviceInfoResponse(response);//Serial Number Response
                    // A code that int.Parse accepts as a decimal number becomes a GenericResponse.
                    // Its Number property reads the same code as hex, so "10" gives 16.
                    default:
                        try
                        {
                            int.Parse(code);
                            return new GenericResponse(response);
                        }
                        catch (FormatException)
                        {
                        }
                        // A code that is neither known nor numeric falls out of the switch and
                        // returns null, the same result as malformed text.
                        break;
                }
            }
            catch
            {
                return null;
            }
            return null;
        }
    }
}
