/*
 * Parses a realtime plot response: two hex digits give the column, then each three-character group
 * gives one plot entry made of a one-digit value and a two-digit count.
 */
using System;
using System.Globalization;

namespace Talrenix.Lpa.Protocol
{
    /// <summary>
    /// A response packet that contains the current realtime plot
    /// </summary>
    [Serializable]
    public class RealtimePlotResponse : Response
    {
        int _column;
        readonly RealtimePlotData[] _data;
        public int Column { get { return _column; } }
        public RealtimePlotData[] PlotData { get { return _data; } }
        public RealtimePlotResponse(string response)
            : base(response)
        {
            _column = int.Parse(data.ToString(0, 2), NumberStyles.HexNumber);
            // Any characters past the last full group are ignored; for example 11 characters give
            // (11 - 2) / 3 = 3 entries.
            _data = new RealtimePlotData[(data.Length - 2) / 3];
            int start = 2;
            for (int i = 0; i < _data.Length; ++i, start += 3)
            {
                _data[i] = new RealtimePlotData(
                    byte.Parse(data.ToString(start, 1), NumberStyles.HexNumber),
                    int.Parse(data.ToString(start + 1, 2), NumberStyles.HexNumber)
                );
            }
        }
    }
    [Serializable]
    public struct RealtimePlotData
    {
        /// <summary>
        /// Value is a single hex digit, 0 to 15; Count is two digits, 0 to 255.
        /// </summary>
        public readonly byte Value;
        public readonly int Count;
        public RealtimePlotData(byte value, int count)
        {
            Value = value;
            Count = count;
        }
    }
}
