using System;
using System.Drawing;
using Talrenix.Imaging;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;


namespace Talrenix.Lpa.Imaging
{
    /// <summary>
    /// Provides a static interface for providing individual decorator methods
    /// of the TrendGraph imaging class.  Each method adds to the graphic as an
    /// individual element.
    /// </summary>
    public static class LpaTrendGraphDecorators
    {
        private static void DrawYLegend(TrendGraphState s, int lower, int upper, int constindex)
        {
            string ldisplay, udisplay;
            GetNumbers(out ldisplay, out udisplay, lower, upper, constindex);

            // The legend area runs from TitlePosition to the right edge. The upper limit is drawn
            // top-left with a '+' and the lower limit bottom-left with a '-'.
            RectangleF r = new RectangleF(
                s.Positions.TitlePosition, 0,
                s.Bitmap.Width - s.Positions.TitlePosition, s.Bitmap.Height);
            s.Graphics.DrawString("+" + udisplay, 
                s.Fonts.YAxis, s.Brushes.YAxis, r, ImagingOps.TopLeft);
            s.Graphics.DrawString("-" + ldisplay, 
                s.Fonts.YAxis, s.Brushes.YAxis, r, ImagingOps.BottomLeft);
        }


        /// <summary>
        /// Returns strings that formatted to be shown in the units of the LTM
        /// </summary>
        /// <param name="ldisplay"></param>
        /// <param name="udisplay"></param>
        /// <param name="lower"></param>
        /// <param name="upper"></param>
        public static void GetNumbers(out string ldisplay, out string udisplay, int lower, int upper, int constindex)
        {
            GetNumbers(out ldisplay, out udisplay, lower, upper, constindex, true);
        }

        /// <summary>
        /// Returns strings that formatted to be shown in the units of the LTM
        /// </summary>
        /// <param name="ldisplay"></param>
        /// <param name="udisplay"></param>
        /// <param name="lower"></param>
        /// <param name="upper"></param>
        /// <param name="usesuffix"></param>
        public static void GetNumbers(out string ldisplay, out string udisplay, int lower, int upper, int constindex, bool usesuffix)
        {
            // Each limit is converted on its own with the same index and suffix rule.
            ldisplay = GetNumber(lower, constindex, usesuffix);
            udisplay = GetNumber(upper, constindex, usesuffix);
        }

        /// <summary>
        /// Returns a string that is representative of the given value in the
        /// units that the LTM is currently displaying.
        /// </summary>
        /// <param name="rawvalue"></param>
		public static string GetNumber(int rawvalue, int constindex)
		{
			return (GetNumber(rawvalue, constindex, true));
		}

        /// <summary>
        /// Returns a string that is representative of the given value in the
        /// units that the LTM is currently displaying.
        /// </summary>
        /// <param name="rawvalue"></param>
        /// <param name="usesuffix"></param>
        public static string GetNumber(int rawvalue, int constindex, bool usesuffix)
        {
            float conversion;
            string suffix;
            // Indexes 0, 2 and 3 are raw counts scaled by 0.125 to millimetres. Indexes 1, 4 and 5
            // are already percent. Any other index throws ArgumentException.
            switch (constindex)
            {
                case 0:
                case 2:
				case 3:
                    conversion = 0.125f;
                    // With LpaOptions.Pawo set, millimetre values are shown without a unit.
                    if(LpaOptions.Pawo)
                        suffix = "";
                    else
                        suffix = "mm";
                    break;

                case 1:
                case 4:
				case 5:
                    conversion = 1.0f;
                    suffix = "%";
					break;

                default:
                    throw (new ArgumentException("Invalid index was specified."));
            }
            // The whole-number flag depends on the conversion factor, so percent values are
            // printed as plain integers. For example, raw 13 at index 0 gives 1.625 and then
            // "1.625mm", while raw 13 at index 1 gives "13%".
            return (GetPadded(rawvalue * conversion, (conversion == 1.0f)) + (usesuffix ? suffix : ""));
        }

        private static string GetPadded(float value, bool wholeNumber)
        {
            if (wholeNumber)
                return ((value).ToString());

            // Pads millimetre values to three decimals: 2.0 becomes "2.000", 0.5 becomes "0.500",
            // 0.25 becomes "0.250". Multiples of 0.125 never need more than three digits, so the
            // final branch is reached only for other inputs.
            if (value == (int)(value))
                return (value + ".000");
            else if (value * 10.0f == (int)(value * 10.0f))
                return (value + "00");
            else if (value * 100.0f == (int)(value * 100.0f))
                return (value + "0");
            else
                return (value.ToString());
        }

        /// <summary>
        /// Returns a decorator that is capable of drawing the upper and lower
        /// seal position limit.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawYLegendSealPosition =
            delegate(object sender, DecoratorEventArgs e)
            {
                // Each decorator reads its limits from the graph state and passes its parameter
                // enum as the unit index, so the enum values must fall in GetNumber's accepted
                // range.
                TrendGraphState s = e.State as TrendGraphState;
                DrawYLegend(s, s.Values.LowerLimit, s.Values.UpperLimit, (int)Tolerance.SealPosition);
            };

        /// <summary>
        /// Returns a decorator that is capable of drawing the upper and lower
        /// wire position limit.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawYLegendWirePosition =
            delegate(object sender, DecoratorEventArgs e)
            {
                TrendGraphState s = e.State as TrendGraphState;
                DrawYLegend(s, s.Values.LowerLimit, s.Values.UpperLimit, (int)Tolerance.WirePosition);
            };

        /// <summary>
        /// Returns a decorator that is capable of drawing the upper and lower
        /// strip length limit.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawYLegendStripLength =
            delegate(object sender, DecoratorEventArgs e)
            {
                TrendGraphState s = e.State as TrendGraphState;
                DrawYLegend(s, s.Values.LowerLimit, s.Values.UpperLimit, (int)Tolerance.StripLength); ;
            };

        /// <summary>
        /// Returns a decorator that is capable of drawing the upper and lower
        /// wire width limit.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawYLegendWireWidth =
            delegate(object sender, DecoratorEventArgs e)
            {
                TrendGraphState s = e.State as TrendGraphState;
                DrawYLegend(s, s.Values.LowerLimit, s.Values.UpperLimit, (int)Tolerance.WireWidth);
            };

        /// <summary>
        /// Returns a decorator that is capable of drawing the upper and lower
        /// wire splay limit.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawYLegendWireSplay =
            delegate(object sender, DecoratorEventArgs e)
            {
                TrendGraphState s = e.State as TrendGraphState;
                DrawYLegend(s, s.Values.LowerLimit, s.Values.UpperLimit, (int)Tolerance.WireSplay);
            };

        /// <summary>
        /// Returns a decorator that is capable of drawing the upper and lower
        /// seal width limit.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawYLegendSealWidth =
            delegate(object sender, DecoratorEventArgs e)
            {
                TrendGraphState s = e.State as TrendGraphState;
                DrawYLegend(s, s.Values.LowerLimit, s.Values.UpperLimit, (int)Tolerance.SealWidth);
            };

        /// <summary>
        /// This font is shared by every graph and lives for the whole process, so it is never
        /// disposed.
        /// </summary>
        private static Font _disabledFont = new Font("Verdana", 16.0f, FontStyle.Bold);

        /// <summary>
        /// Returns a decorator that is capable of drawing 'Disabled' to
        /// the trend graph.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawDisabledText =
            delegate(object sender, DecoratorEventArgs e)
            {
				TrendGraphState s = e.State as TrendGraphState;
				// The text is centred in the area to the right of the separator, not in the whole
				// bitmap.
				int op = s.Positions.SeperatorPosition;
	            using (SolidBrush b = new System.Drawing.SolidBrush(Color.Wheat))
				{
				    s.Graphics.DrawString(LpaOps.RM.GetString("LPA_Disabled"), _disabledFont, 
					    b, new RectangleF(op, 0, s.Bitmap.Width - op, s.Bitmap.Height), 
							ImagingOps.MiddleCenter);
	            }
            };
    }
}
