// Stand-in for the maker's Talrenix.Imaging library, which can't be had:
// rewritten from its callers in 001, 002 and 003.
using System;
using System.Drawing;

namespace Talrenix.Imaging
{
    /// <summary>How readings are drawn; the new style is bars.</summary>
    public enum TrendGraphType
    {
        Bar,
        Line,
        New = Bar
    }

    /// <summary>One point of a trend: its value and whether it passed.</summary>
    public class TrendGraphReading
    {
        public TrendGraphReading()
        {
            Pass = true;
        }

        public TrendGraphReading(bool pass, int value1, int value2, object tag)
        {
            Pass = pass;
            Value1 = value1;
            Value2 = value2;
            Tag = tag;
        }

        public int Value1 { get; set; }

        public int Value2 { get; set; }

        public bool Pass { get; set; }

        public object Tag { get; set; }
    }

    /// <summary>The colours of a trend graph; each public Color field is one colour.</summary>
    [Serializable]
    public class TrendGraphColors : ICloneable
    {
        public Color Background = Color.Black;
        public Color Pass = Color.LimeGreen;
        public Color Fail = Color.Red;
        public Color Limits = Color.Yellow;
        public Color Text = Color.White;
        public Color Separator = Color.Gray;
        public Color LogLine = Color.Cyan;

        public object Clone()
        {
            return MemberwiseClone();
        }
    }

    public class TrendGraphPositions
    {
        /// <summary>X where the title and legend strip begins.</summary>
        public int TitlePosition;

        /// <summary>X of the line between the plot and the strip.</summary>
        public int SeperatorPosition;
    }

    public class TrendGraphValues
    {
        public int LowerLimit;

        public int UpperLimit;
    }

    public class TrendGraphFonts
    {
        public Font YAxis = new Font(FontFamily.GenericSansSerif, 8f);

        public Font Title = new Font(FontFamily.GenericSansSerif, 8f, FontStyle.Bold);
    }

    public class TrendGraphBrushes
    {
        public Brush YAxis = new SolidBrush(Color.White);
    }

    public class TrendGraphParameters
    {
        /// <summary>The width divided by this is the width of the title strip.</summary>
        public float TitleSpace = 4f;

        /// <summary>The share of a reading's slot that its bar fills.</summary>
        public float BarRatio = 0.8f;
    }

    /// <summary>What a trend graph draws with, handed to its decorators.</summary>
    public class TrendGraphState : State
    {
        public TrendGraphState()
        {
            Colors = new TrendGraphColors();
            Positions = new TrendGraphPositions();
            Values = new TrendGraphValues();
            Fonts = new TrendGraphFonts();
            Brushes = new TrendGraphBrushes();
            Parameters = new TrendGraphParameters();
        }

        public TrendGraphColors Colors { get; set; }

        public TrendGraphPositions Positions { get; private set; }

        public TrendGraphValues Values { get; private set; }

        public TrendGraphFonts Fonts { get; private set; }

        public TrendGraphBrushes Brushes { get; private set; }

        public TrendGraphParameters Parameters { get; private set; }

        /// <summary>Plot area of the last drawing.</summary>
        public Rectangle PlotArea { get; set; }

        /// <summary>Slot width of one reading in the last drawing.</summary>
        public float SlotWidth { get; set; }

        /// <summary>Number of readings in the last drawing.</summary>
        public int ReadingCount { get; set; }

        /// <summary>Index among the kept readings of the first one in the last drawing.</summary>
        public int FirstReadingIndex { get; set; }

        public string DataClassification { get; set; }

        public bool HoldThumbClicked { get; set; }

        public bool IsHolding { get; set; }

        public bool IsLogAnalysis { get; set; }

        public bool IsLogViewMode { get; set; }

        /// <summary>The reading that the log viewer shows.</summary>
        public int LineMarkerIndex { get; set; }

        public bool NewCurveData { get; set; }

        public bool ScrollMemoryChanged { get; set; }

        public Color TitleBackgroundColour { get; set; }

        public bool TrendDisabled { get; set; }
    }
}
