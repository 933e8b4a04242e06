/*
 * Holds one package of LPA data in two forms: ConvertedPackage keeps the parsed response objects
 * plus a comment and time stamp, while RawPackage keeps the same data as protocol strings.
 * Converting goes one way here, from ConvertedPackage to RawPackage, by turning each response back
 * into its wire text with ToString. Both classes are plain holders with public setters, so any
 * field can be null until a caller fills it.
 */
using System;

namespace Talrenix.Lpa.Protocol
{
    public class RawPackage
    {
        private string _widthData;
        private string _measurements;
        private string _comment;
        private string _fullProfile;
        /// <summary>
        /// The comment stays null with this overload.
        /// </summary>
        public RawPackage(string widthData, string fullProfile, string measurements)
        {
            _widthData = widthData;
            _fullProfile = fullProfile;
            _measurements = measurements;
        }
        public RawPackage(string widthData, string fullProfile, string measurements, string comment)
        {
            _widthData = widthData;
            _fullProfile = fullProfile;
            _measurements = measurements;
            _comment = comment;
        }
        /// <summary>
        /// Each response that is present becomes its full string (prefix, data and suffix from
        /// Response.ToString); a null response leaves the matching string null. Only width data,
        /// full profile, measurements and comment are carried over.
        /// </summary>
        public RawPackage(ConvertedPackage conv)
        {
            if (conv.WidthData != null)
            {
                _widthData = conv.WidthData.ToString();
            }
            if (conv.FullProfile != null)
            {
                _fullProfile = conv.FullProfile.ToString();
            }
            if (conv.Measurements != null)
            {
                _measurements = conv.Measurements.ToString();
            }
            _comment = conv.Comment;
        }
        public string WidthData
        {
            get
            {
                return _widthData;
            }
            set
            {
                _widthData = value;
            }
        }
        public string Measurements
        {
            get
            {
                return _measurements;
            }
            set
            {
                _measurements = value;
            }
        }
        public string FullProfile
        {
            get
            {
                return _fullProfile;
            }
            set
            {
                _fullProfile = value;
            }
        }
        public string Comment
        {
            get
            {
                return _comment;
            }
            set
            {
                _comment = value;
            }
        }
    }
    /// <summary>
    /// Fields start null and are filled through the setters, so readers must check each response
    /// before use.
    /// </summary>
    public class ConvertedPackage : IMemoryPackage
    {
        private MeasurementsResponse _measure;
        private WidthDataResponse _width;
        private WidthDataResponse _start;
        private FullProfileResponse _full;
        private string _comment;
        private DateTime _datetime;
        /// <summary>
        /// Every response and the comment stay null, and DateTime stays at default(DateTime).
        /// </summary>
        public ConvertedPackage()
        { }
        /// <summary>
        /// Only the measurements are set; the other responses stay null.
        /// </summary>
        public ConvertedPackage(MeasurementsResponse m)
        {
            _measure = m;
        }
        public WidthDataResponse WidthData
        {
            get
            {
                return _width;
            }
            set
            {
                _width = value;
            }
        }
        /// <summary>
        /// Uses the same WidthDataResponse type as WidthData; ResponseParser builds "CS" responses
        /// with the same constructor as "CV" ones.
        /// </summary>
        public WidthDataResponse StartData
        {
            get
            {
                return _start;
            }
            set
            {
                _start = value;
            }
        }
        public MeasurementsResponse Measurements
        {
            get
            {
                return _measure;
            }
            set
            {
                _measure = value;
            }
        }
        public FullProfileResponse FullProfile
        {
            get
            {
                return _full;
            }
            set
            {
                _full = value;
            }
        }
        public string Comment
        {
            get
            {
                return _comment;
            }
            set
            {
                _comment = value;
            }
        }
        public DateTime DateTime
        {
            get
            {
                return _datetime;
            }
            set
            {
                _datetime = value;
            }
        }
    }
}
