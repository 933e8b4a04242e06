using System;
using System.Text;
using Talrenix.Communications;

namespace Talrenix.Lpa.Protocol
{
    /// <summary>Serves as the base class for commands received from the LPA</summary>
    [Serializable]
    public abstract class Response
    {
        #region Fields

        protected StringBuilder data;
        private string _prefix;
        private string _suffix;

        #endregion

        #region Constructors

        /// <summary>Initializes a response object</summary>
        /// <param name="response">The string respresentation of a command, formatted per the LPA Communications specification</param>
        protected Response(string response)
        {
            // The text must be a three-character prefix (start character plus two-letter code),
            // then the data, then a two-character suffix (checksum plus end character). Text
            // shorter than five characters throws. For example, text of length 20 gives 15 data
            // characters, at indexes 3 to 17.
            _prefix = response.Substring(0, 3);
            data = new StringBuilder(response.Substring(3, response.Length - 3 - 2));
            _suffix = response.Substring(response.Length - 2);
        }

        #endregion

        #region Properties

        /// <summary>The two letter code associated with this response</summary>
        public string Command { get { return _prefix.Substring(1); } }

        /// <summary>The Start of Text character. This is always ASCII 2.</summary>
        public char STX { get { return _prefix[0]; } }

        /// <summary>The checksum character of the response.</summary>
        public char Checksum { get { return _suffix[_suffix.Length - 2]; } }

        /// <summary>The End of Text character. This is always ASCII 3.</summary>
        public char ETX { get { return _suffix[_suffix.Length - 1]; } }

        /// <summary>All data between the <see cref="Command">code</see> and <see cref="Checksum"/>.</summary>
        public string MessageData { get { return data.ToString(); } }

        #endregion

        #region Methods

        /// <summary>
        /// Rebuilds the text from its parts. After Set changes the data, the checksum stays stale
        /// until FixChecksum is called.
        /// </summary>
        public override string ToString()
        {
            return _prefix + data.ToString() + _suffix;
        }
        public byte[] ToBytes()
        {
            return CommOps.GetBytes(ToString());
        }
        /// <summary>
        /// Writes a hex field into the data in place. The value is left-padded with zeros and cut
        /// to its rightmost count characters: Set("A", 4, 2) writes "0A" at index 4, and Set("1A2",
        /// 4, 2) writes "A2". Index plus count must lie within the data, or the indexer throws.
        /// </summary>
        protected void Set(string hex, int index, int count)
        {
            string h = hex.PadLeft(count, '0');
            string s = h.Substring(h.Length - count);
            for (int i = 0; i < count; i++)
                if (data[index + i] != s[i]) data[index + i] = s[i];
        }
        /// <summary>
        /// Recomputes the checksum over the prefix and data and keeps the existing end character.
        /// Call it after every Set, before ToString or ToBytes.
        /// </summary>
        public void FixChecksum()
        {
            string dat = _prefix + data.ToString();
            char etx = ETX;
            int ck = Instruction.GetChecksum(dat);
            _suffix = new string(new char[] { (char)ck, etx });
        }

        #endregion
    }
    /// <summary>Indicates a response to an unknown or easily-parsable command. This response has not been processed, and consists solely of one hexadecimal number (0-99)</summary>
    public class GenericResponse : Response
    {
        /// <summary>
        /// Number reads the two-character code as hex.
        /// </summary>
        public GenericResponse(string response) : base(response) { }
        /// <summary>Returns the integer number resulting from parsing the <see cref="Response.Command"/></summary>
        /// <returns>The decimal number. This will always be positive</returns>
        public int Number { get { return int.Parse(this.Command, System.Globalization.NumberStyles.HexNumber); } }
    }
    /// <summary>This response does not contain any information, except for it's valid prefix, suffix, and response code</summary>
    public class EmptyResponse : Response
    {
        public EmptyResponse(string response) : base(response) { }
    }
    public class FullProfileResponse : Response
    {
        /// <summary>
        /// A profile always has 128 segments, and each index matches an index in the width array.
        /// </summary>
        private byte[][] _segments = new byte[128][];
        private WidthDataResponse _widthDataResponse;
        /// <summary>
        /// Parses a full profile response and initializes a new instance
        /// </summary>
        /// <param name="response">The string representation of the full profile</param>
        public FullProfileResponse(string response)
            : base(response)
        {
            // The profile data is a sequence of two-character codes, each followed by a
            // two-hex-digit count. A "DR" block carries count pairs of type and distance bytes,
            // and the distances summed give that segment's width. Any other code stands for count
            // segments without pairs, each stored as {1, 0}.
            _widthDataResponse = new WidthDataResponse();
            int p = 0;
            int count = 0;
            string code;
            byte total;
            for (int i = 0; i < _segments.Length; i++)
            {
                code = data.ToString(p, 2);
                p += 2;
                count = int.Parse(data.ToString(p, 2), System.Globalization.NumberStyles.HexNumber);
                p += 2;
                if (code == "DR")
                {
                    _segments[i] = new byte[count * 2];
                    total = 0;
                    for (int x = 0; x < count; x++)
                    {
                        byte type = byte.Parse(data.ToString(p, 2), System.Globalization.NumberStyles.HexNumber);
                        p += 2;
                        byte dist = byte.Parse(data.ToString(p, 2), System.Globalization.NumberStyles.HexNumber);
                        p += 2;
                        _segments[i][x * 2] = type;
                        _segments[i][x * 2 + 1] = dist;
                        total += dist;
                    }
                    _widthDataResponse.Widths[i] = total;
                }
                else
                {
                    // Each empty segment advances i by one. The i-- after the loop undoes the
                    // outer loop's own increment, so the next block starts at the right segment. A
                    // count that runs past 128 segments throws, and the parser then returns null.
                    for (int x = 0; x < count; x++)
                    {
                        _segments[i] = new byte[2];
                        _segments[i][0] = 1;
                        i++;
                    }
                    i--;
                }
            }
        }

        /// <summary>Returns the data of the full profile as a byte[][] segmens</summary>
        public byte[][] Segments { get { return _segments; } }

        public WidthDataResponse WidthDataResponse { get { return _widthDataResponse; } }
    }
    /// <summary>Provides real-time width data</summary>
    public class WidthDataResponse : Response
    {
        private byte[] _width;
        private int _number;
        private bool _isBlank;
        /// <summary>Creates a new instance using the response provided</summary>
        /// <param name="response">The string representation of the width data as formatted per the LPA Communications specification</param>
        public WidthDataResponse(string response)
            : base(response)
        {
            // Each width is two hex digits. For reply text of length 261, the array has 261 / 2 -
            // 2 = 128 entries, read from 256 data characters.
            _width = new byte[response.Length / 2 - 2];
            int count = 0;
            int i = 0;
            while (count < _width.Length)
            {
                _width[count] = byte.Parse(data.ToString(i, 2), System.Globalization.NumberStyles.HexNumber);
                count++;
                i += 2;
            }
        }
        /// <summary>
        /// The five-character text is enough for the base constructor. The 128 widths start at zero
        /// and are filled in by FullProfileResponse.
        /// </summary>
        internal WidthDataResponse()
            : base(">FP \r")
        {
            _width = new byte[128];
        }
        /// <summary>
        /// The bool only selects this overload. It yields zero widths with IsBlank set.
        /// </summary>
        internal WidthDataResponse(bool ignored)
            : base(">CV \r")
        {
            _width = new byte[128];
            _isBlank = true;
        }
        /// <summary>Returns the width as a byte array</summary>
        /// <remarks>The array is created from response</remarks>
        public byte[] Widths { get { return _width; } }

        internal bool IsBlank { get { return _isBlank; } }

        public int WireNumber { get { return _number; } internal set { _number = value; } }
    }
    /// <summary>Command to return the ID (SW version) of the LPA</summary>
    /// <remarks>Used for revision control</remarks>
    public class IdRequestResponse : Response
    {
        private string _name, _checksum;
        public IdRequestResponse(string response) : base(response) 
        {
            // The last six data characters hold the program checksum, trimmed of spaces;
            // everything before them is the program name.
            _name = data.ToString(0, data.Length - 6);
            _checksum = data.ToString(data.Length - 6, 6).Trim();
        }
        public string ProgramId { get { return _name; } }
        public string ProgramChecksum { get { return _checksum; } }
    }
    public class MeasurementsResponse : Response
    {
        private MeasurementsSettings _settings;
        public MeasurementsResponse(string response) : base(response)
        {
            _settings = new MeasurementsSettings(data);
        }
        public MeasurementsSettings Settings { get { return _settings; } }
    }
    public class OutputsResponse : Response
    {
        private OutputSettings _settings;
        public OutputsResponse(string response) : base(response)
        {
            _settings = new OutputSettings(data);
        }
        public OutputSettings Settings { get { return _settings; } }
    }
    public class InputsResponse : Response
    {
        private InputSettings _settings;
        public InputsResponse(string response)
            : base(response)
        {
            _settings = new InputSettings(data);
        }
        public InputSettings Settings { get { return _settings; } }
    }
    public class SystemMessageResponse : Response
    {
        private MessageType _msgType;
        private MessageNumber _msgNumber;
        private int _index;
        /// <summary>Create a new SystemMessage Object</summary>
        /// <param name="response">The string representation of the respons</param>
        public SystemMessageResponse(string response) : base(response)
        {
            // The first data character gives the type. 'D' and any other letter leave the type at
            // the enum's default value.
            switch (data[0])
            {
                case 'C':
                    _msgType = MessageType.Comment;
                    break;
                case 'W':
                    _msgType = MessageType.Warning;
                    break;
                case 'E':
                    _msgType = MessageType.Error;
                    break;
                case 'D':
                    break;
            }
            // Two hex digits give the message number, and the next two give the index. For
            // example, data "W0A03" gives Warning, number 10, index 3.
            _msgNumber = (MessageNumber)int.Parse(data.ToString(1, 2), System.Globalization.NumberStyles.HexNumber);
            _index = int.Parse(data.ToString(3, 2), System.Globalization.NumberStyles.HexNumber);
        }
        public MessageType Type { get { return _msgType; } }
        public MessageNumber MessageNumber { get { return _msgNumber; } }
        public int IndexNumber { get { return _index; } }
    }
    public class GlobalSettingsResponse : Response
    {
        private GlobalSettings _settings;
        public GlobalSettingsResponse(string response) : base(response)
        {
            _settings = new GlobalSettings(data);
        }
        public GlobalSettings Settings { get { return _settings; } }
    }
    public class RealtimePointResponse : Response
    {
        private RealtimeSample _s;
        public RealtimePointResponse(string response) : base(response)
        {
            // Only the first two hex digits of the data are read.
            _s = new RealtimeSample(int.Parse(data.ToString(0, 2), System.Globalization.NumberStyles.HexNumber));
        }
        public RealtimeSample Sample { get { return _s; } }
    }
}
