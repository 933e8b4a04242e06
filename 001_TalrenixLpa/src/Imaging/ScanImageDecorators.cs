/*
 * Draws measurement overlays, a grid, legend text and status messages onto a scan profile image
 * held in a ScanImageState. Each public field is an EventHandler<DecoratorEventArgs> that takes
 * the state from the event args and draws with that state's shared Graphics, Pens, Brushes and
 * Fonts, so each decorator runs on its own. The geometry decorators work in profile units, with x
 * up to ProfilePoints and y up to MaxScale, and go through XRatio/YRatio to reach pixels. The text
 * decorators place strings directly in bitmap pixels. A reversed plot is produced by mirroring
 * each x about XRevOffset before drawing.
 */
using System;
using System.Drawing;
using System.Reflection;
using Talrenix.Imaging;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Talrenix.Utilities;

namespace Talrenix.Lpa.Imaging
{
    public static class ScanImageDecorators
    {
        /// <summary>
        /// Mirror axis for reversed plots: an x becomes 127 - x, so x 20 is drawn at 107.
        /// </summary>
        private const int XRevOffset = 127;
        private const int WireSplayNormalizer = 2;
        /// <summary>
        /// Height in pixels of one legend row; the legend texts stack one, two or three rows up
        /// from the bottom edge.
        /// </summary>
        private const int LegendHeight = 15;

        #region Helper methods

        /// <summary>
        /// Scales a profile-point x to a pixel column, multiplying before dividing so integer
        /// truncation happens once, then adds 1. Example: width 256, ProfilePoints 128 and x 64
        /// give 64*256/128+1 = 129. The same function also scales widths, so a rectangle width
        /// gains one pixel too.
        /// </summary>
        internal static int XRatio(ScanImageState s, int x)
        {
            return x*s.Bitmap.Width/s.ScanUnits.ProfilePoints+1;
        }

        /// <summary>
        /// Same scaling for y against MaxScale: with height 200 and MaxScale 100, y 49 becomes 99.
        /// </summary>
        internal static int YRatio(ScanImageState s, int y)
        {
            return y*s.Bitmap.Height/s.ScanUnits.MaxScale+1;
        }

        private static void DrawLine(ScanImageState s, Pen pen, int x1, int y1, int x2, int y2)
        {
            s.Graphics.DrawLine(pen, XRatio(s, x1), YRatio(s, y1), XRatio(s, x2), YRatio(s, y2));
            return;
        }

        private static void DrawString(ScanImageState s, string msg, Font font, Brush brush, int x, int y)
        {
            s.Graphics.DrawString(msg, font, brush, XRatio(s, x), YRatio(s, y));
            return;
        }

        /// <summary>
        /// Truncates each float of the rectangle to int and scales both its position and its size,
        /// so the layout rectangle is given in profile units like the other helpers.
        /// </summary>
        private static void DrawString
            (ScanImageState s, string msg, Font font, Brush brush, RectangleF rectangle, StringFormat format)
        {
            var sizeState = new RectangleF
                (XRatio(s, (int) rectangle.X),
                    YRatio(s, (int) rectangle.Y), XRatio(s, (int) rectangle.Width), YRatio(s, (int) rectangle.Height));

            s.Graphics.DrawString(msg, font, brush, sizeState, format);
            return;
        }

        internal static void FillRectangle(ScanImageState s, Brush b, int x, int y, int width, int height)
        {
            s.Graphics.FillRectangle(b, XRatio(s, x), YRatio(s, y), XRatio(s, width), YRatio(s, height));
            return;
        }

        internal static void DrawRectangle(ScanImageState s, Pen p, int x, int y, int width, int height)
        {
            s.Graphics.DrawRectangle(p, XRatio(s, x), YRatio(s, y), XRatio(s, width), YRatio(s, height));
        }

        /// <summary>
        /// Clamps a 1-based index into 1..arrayLength; callers subtract one to index Widths or
        /// Starts. Example: value 0 gives 1 (element 0), and value 200 with length 128 gives 128
        /// (element 127).
        /// </summary>
        private static int ValidateLimit(int value, int arrayLength)
        {
            if (value < 1)
            {
                return 1;
            }
            return value > arrayLength ? arrayLength : value;
        }

        /// <summary>
        /// Shows the communication state at the bottom centre of the whole bitmap, in pixel
        /// coordinates. The text is drawn twice: first in the inverted status colour shifted one
        /// pixel right and down, then in the status colour at the origin. The second pass lands on
        /// top, so the first reads as a shadow. Statuses other than the three listed leave the text
        /// empty.
        /// </summary>
        private static void DrawPollStatus(PollStatus status, DecoratorEventArgs e)
        {
            ScanImageState st = e.State as ScanImageState;
			string s = "";
			switch (status)
			{
				case PollStatus.ConnectFail:
					s = "Connecting ...";
					break;
				case PollStatus.Offline:
					s = "Offline";
					break;
				case PollStatus.PollFail:
					s = "Poll Failed";
					break;
			}
			using (SolidBrush bShadow =	new SolidBrush(Util.Invert(st.Colors.CommStatus)))
				st.Graphics.DrawString(s, st.Fonts.CommStatus, bShadow, 
					new RectangleF(1F, 1F, 
						st.Bitmap.Width, 
						st.Bitmap.Height), ImagingOps.BottomCenter);
			st.Graphics.DrawString(s, st.Fonts.CommStatus, st.Brushes.CommStatus, 
				new RectangleF(0, 0, 
					st.Bitmap.Width, 
					st.Bitmap.Height), ImagingOps.BottomCenter);
		}


		#endregion

		#region Decorators

        /// <summary>
        /// Marks the wire width with two arrows that point inward at the conductor's upper and
        /// lower edges, at x = WirePositionActual - StripLengthActual. The Widths index is taken
        /// before ConductorOffset and mirroring are applied, while the drawing uses the shifted,
        /// mirrored x.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawWireWidth = delegate(object sender, 
			DecoratorEventArgs e)
		{
			// The as cast yields null for any other state type, so the first member access would
			// throw; every decorator here needs State to be a ScanImageState.
			ScanImageState st = e.State as ScanImageState;
			int yHalf = st.ScanUnits.MaxScale/2;
			// DrawOffset is a fraction of MaxScale: with MaxScale 100 and DrawOffset 0.1, the
			// overlay moves down 10 units.
			int drawOffset = (int) (st.ScanUnits.MaxScale*st.DrawOffset);
			int conductorPos = st.ScanData.Measurements.WirePositionActual -
			                   st.ScanData.Measurements.StripLengthActual;
			int index = ValidateLimit(conductorPos + st.ScanUnits.StartIndex, st.Widths.Length);
			conductorPos += st.ScanUnits.ConductorOffset;

			if (st.ReversePlot)
			{
				conductorPos = XRevOffset - conductorPos;
			}

			// Rounds half the width to the nearest unit: width 21 gives 10.5 + 0.5 = 11.
			int widthHalf = (int) (st.Widths[index - 1]/2F + 0.5F);
			int y;

			// With start data, the upper edge comes from the per-column Starts table plus a
			// quarter of MaxScale. A mirrored x outside that table draws nothing.
			if (st.UseStartData && (st.Starts != null))
			{
				int start = yHalf/2;

				if (conductorPos < 0 || conductorPos >= st.Starts.Length)
					return;
				y = st.Starts[conductorPos] + start + drawOffset;
			}
			else
			{
				// Without start data the wire is taken as centred: MaxScale 100, widthHalf 11 and
				// offset 10 put the upper edge at 50 - 11 + 10 = 49.
				y = yHalf - widthHalf + drawOffset;
			}

			Pen p = st.Pens.WireWidth;
			// The shaft rises ConductorLength above the edge, and the two wings end ConductorAngle
			// above it and ConductorArrow to each side, so the arrow tip sits on the edge.
			DrawLine(st, p, conductorPos, y, conductorPos, y - st.ScanUnits.ConductorLength);
			DrawLine(st, p, conductorPos, y, conductorPos - st.ScanUnits.ConductorArrow, y - st.ScanUnits.ConductorAngle);
			DrawLine(st, p, conductorPos, y, conductorPos + st.ScanUnits.ConductorArrow, y - st.ScanUnits.ConductorAngle);

			// The lower edge adds the width at the drawn column; in the centred case it mirrors
			// the upper edge: 50 + 11 + 10 = 71.
			if (st.UseStartData && (st.Starts != null))
			{
				y += st.Widths[conductorPos];
			}
			else
			{
				y = yHalf + widthHalf + drawOffset;
			}
			// The lower arrow is the upper one flipped vertically, pointing up at the lower edge.
			DrawLine(st, p, conductorPos, y, conductorPos, y + st.ScanUnits.ConductorLength);
			DrawLine(st, p, conductorPos, y, conductorPos - st.ScanUnits.ConductorArrow, y + st.ScanUnits.ConductorAngle);
			DrawLine(st, p, conductorPos, y, conductorPos + st.ScanUnits.ConductorArrow, y + st.ScanUnits.ConductorAngle);

			return;
		};

        /// <summary>
        /// Draws a bracket under the wire: a vertical drop below the conductor at the wire end, a
        /// horizontal bar StripLengthActual long toward the tip, and a dashed tolerance box on the
        /// bar's level.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawStripLength = delegate(object sender, 
			DecoratorEventArgs e)
		{
			ScanImageState st = e.State as ScanImageState;
			MeasurementsSettings m = st.ScanData.Measurements;
			int yHalf = st.ScanUnits.MaxScale/2;
			int drawOffset = (int) (st.ScanUnits.MaxScale*st.DrawOffset);
			// In Strip mode the strip end is measured back from the profile end; otherwise it is
			// measured back from the wire position.
			int wireEnd = ( st.ScanData.AnalysisMode == AnalysisMode.Strip ? 
				st.ScanUnits.ProfilePoints : m.WirePositionActual) - m.StripLengthActual;
			int index = ValidateLimit(wireEnd + st.ScanUnits.StartIndex, st.Widths.Length);
			int hi, lo;

			// Calculate target boundaries
			if (st.ScanData.AnalysisMode == AnalysisMode.Strip)
			{
				// Strip mode places the target band back from the profile end: ProfilePoints 128,
				// target 40, upper 5 and lower 3 give hi 93 and lo 85. Other modes measure forward
				// from wireEnd.
				hi = st.ScanUnits.ProfilePoints - m.StripLengthTarget + m.StripLengthUpper;
				lo = st.ScanUnits.ProfilePoints - m.StripLengthTarget - m.StripLengthLower;
			}
			else
			{
				hi = wireEnd + m.StripLengthTarget + m.StripLengthUpper;
				lo = wireEnd + m.StripLengthTarget - m.StripLengthLower;
			}

			if (st.ReversePlot)
			{
				wireEnd = XRevOffset - wireEnd;
			}

			int widthHalf = (int) (st.Widths[index - 1]/2F + 0.5F);
			int conductorTop = yHalf + widthHalf + drawOffset;
			// conductorBottom is fixed from the centred layout before start data can move
			// conductorTop, so the bar's level does not follow the Starts table.
			int conductorBottom = conductorTop + (st.ScanUnits.StripLengthSeperator - widthHalf);

			int yAdjust = yHalf/2;

			if (st.UseStartData && (st.Starts != null))
			{
				// A mirrored x below zero is pulled to column 0 before it indexes Starts and
				// Widths.
				if (wireEnd < 0) wireEnd = 0;
				conductorTop = st.Starts[wireEnd] + st.Widths[wireEnd] + yAdjust + drawOffset;
			}

			DrawLine(st, st.Pens.StripLength, wireEnd, conductorTop, wireEnd, conductorBottom);

			// On a reversed plot the bar runs toward the mirrored tip, so it extends left instead
			// of right.
			if (st.ReversePlot)
				DrawLine(st, st.Pens.StripLength, wireEnd, conductorBottom, wireEnd - m.StripLengthActual, conductorBottom);
			else
				DrawLine(st, st.Pens.StripLength, wireEnd, conductorBottom, wireEnd + m.StripLengthActual, conductorBottom);

			// Mirroring reverses the order, so afterwards hi is the left edge. hi 93 and lo 85
			// become 34 and 42, giving a box at x 34 that is 8 wide and 2*ToleranceOffset tall,
			// centred on the bar.
			if (st.ReversePlot)
			{
				lo = XRevOffset - lo;
				hi = XRevOffset - hi;
				DrawRectangle
					(st, st.Pens.BoxSL, hi, conductorBottom - st.ScanUnits.ToleranceOffset,
						lo - hi, st.ScanUnits.ToleranceOffset*2);
			}
			else
			{
				DrawRectangle
					(st, st.Pens.BoxSL, lo, conductorBottom - st.ScanUnits.ToleranceOffset,
						hi - lo, st.ScanUnits.ToleranceOffset*2);
			}
			return;
		};

        /// <summary>
        /// Draws two horizontal lines at the centre plus and minus half the splay, running from
        /// just before the wire end to the profile tip. It reads neither Widths nor Starts, so
        /// start data has no effect here.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawWireSplay = delegate(object sender, 
			DecoratorEventArgs e)
		{
			ScanImageState st = e.State as ScanImageState;
			int wireEnd = st.ScanData.Measurements.WirePositionActual - st.ScanData.Measurements.StripLengthActual;

			wireEnd -= st.ScanUnits.SplayStartOffset; // adjust some for display
			if (st.ReversePlot)
			{
				wireEnd = XRevOffset - wireEnd;
			}

			int splayHalf = (int) (st.ScanData.Measurements.WireSplayPixels/2F + 0.5F);
			// Unlike the other decorators, this centre already includes the draw offset.
			int yHalf = (int) (st.ScanUnits.MaxScale/2F + 0.5F) + (int) (st.ScanUnits.MaxScale*st.DrawOffset);
			// The lines run to the last profile point, which a reversed plot mirrors to 127 -
			// ProfilePoints.
			int tip = st.ScanUnits.ProfilePoints;

			if (st.ReversePlot)
			{
				tip = XRevOffset - tip;
			}

			Pen p = st.Pens.WireSplay;

			DrawLine(st, p, wireEnd, yHalf + splayHalf, tip, yHalf + splayHalf);
			DrawLine(st, p, wireEnd, yHalf - splayHalf, tip, yHalf - splayHalf);
			return;
		};

        /// <summary>
        /// Draws a vertical tick at WirePositionActual from the wire centre up
        /// WirePositionSeperator units, a horizontal line from there to the profile tip, and a
        /// dashed box for the target band. This band is absolute in profile units, not relative to
        /// the strip end.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawWirePosition = delegate(object sender, 
			DecoratorEventArgs e)
		{
			ScanImageState st = e.State as ScanImageState;
			int yHalf = (int) (st.ScanUnits.MaxScale/2F + 0.5F);
			int drawOffset = (int) (st.ScanUnits.MaxScale*st.DrawOffset);
			int wireEnd = st.ScanData.Measurements.WirePositionActual;

			if (st.ReversePlot)
			{
				wireEnd = XRevOffset - wireEnd;
			}

			int yBot = yHalf + drawOffset;
			// yTop comes from the centred layout before start data can move yBot, so only the
			// tick's lower end follows Starts.
			int yTop = yBot - st.ScanUnits.WirePositionSeperator;

			if (st.UseStartData && (st.Starts != null))
			{
				int start = yHalf/2;

				if (wireEnd < 0)
				{
					wireEnd = 0;
				}
				yBot = st.Starts[wireEnd] + start + drawOffset;
			}

			DrawLine(st, st.Pens.WirePosition, wireEnd, yBot, wireEnd, yTop);

			if (st.ReversePlot)
				DrawLine(st, st.Pens.WirePosition, wireEnd, yTop, XRevOffset - st.ScanUnits.ProfilePoints, yTop);
			else
				DrawLine(st, st.Pens.WirePosition, wireEnd, yTop, st.ScanUnits.ProfilePoints, yTop);

			// Example: target 90, upper 4 and lower 2 give a box from 88, 6 wide. When reversed,
			// hi becomes 33 and lo becomes 39, so the box starts at 33 and is still 6 wide.
			int hi = st.ScanData.Measurements.WirePositionTarget + st.ScanData.Measurements.WirePositionUpper;
			int lo = st.ScanData.Measurements.WirePositionTarget - st.ScanData.Measurements.WirePositionLower;

			if (st.ReversePlot)
			{
				hi = XRevOffset - hi;
				lo = XRevOffset - lo;
				DrawRectangle
					(st, st.Pens.BoxWP, hi, yTop - st.ScanUnits.ToleranceOffset,
						lo - hi, st.ScanUnits.ToleranceOffset*2);
			}
			else
			{
				DrawRectangle
					(st, st.Pens.BoxWP, lo, yTop - st.ScanUnits.ToleranceOffset,
						hi - lo, st.ScanUnits.ToleranceOffset*2);
			}
			return;
		};

        /// <summary>
        /// Marks the seal position with a tick rising from the wire's upper edge, a horizontal line
        /// back to the profile start (x 0, or XRevOffset when reversed) and a dashed target box.
        /// Here the x is mirrored before the Widths index is computed, the reverse of the order
        /// used by DrawWireWidth and DrawStripLength.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawSealPosition = delegate(object sender, 
			DecoratorEventArgs e)
		{
			ScanImageState st = e.State as ScanImageState;
			int yHalf = (int) (st.ScanUnits.MaxScale/2F + 0.5F);
			int sealEnd = st.ScanData.Measurements.SealPositionActual;

			if (st.ReversePlot)
			{
				sealEnd = XRevOffset - sealEnd;
			}

			int index = ValidateLimit(sealEnd + st.ScanUnits.StartIndex, st.Widths.Length);
			int widthHalf = (int) (st.Widths[index - 1]/2F + 0.5F);
			int yBot = yHalf - widthHalf + (int) (st.ScanUnits.MaxScale*st.DrawOffset);
			// Adding widthHalf back makes yTop independent of the width: it equals yHalf + offset
			// - SealPositionSeperator.
			int yTop = yBot - st.ScanUnits.SealPositionSeperator + widthHalf;

			if (st.UseStartData && (st.Starts != null))
			{
				int drawOffset = (int) (st.ScanUnits.MaxScale*st.DrawOffset);
				int start = yHalf/2;
				// Start data is read at the clamped index rather than at the drawn x, so an
				// out-of-range position still finds an entry.
				yBot = st.Starts[index - 1] + start + drawOffset;
			}

			DrawLine(st, st.Pens.SealPosition, sealEnd, yBot, sealEnd, yTop);

			if (st.ReversePlot)
				DrawLine(st, st.Pens.SealPosition, sealEnd, yTop, XRevOffset, yTop);
			else
				DrawLine(st, st.Pens.SealPosition, sealEnd, yTop, 0, yTop);

			int hi = st.ScanData.Measurements.SealPositionTarget + st.ScanData.Measurements.SealPositionUpper;
			int lo = st.ScanData.Measurements.SealPositionTarget - st.ScanData.Measurements.SealPositionLower;

			if (st.ReversePlot)
			{
				hi = XRevOffset - hi;
				lo = XRevOffset - lo;
				DrawRectangle
					(st, st.Pens.BoxSP, hi, yTop - st.ScanUnits.ToleranceOffset, lo - hi,
						st.ScanUnits.ToleranceOffset*2);
			}
			else
			{
				DrawRectangle
					(st, st.Pens.BoxSP, lo, yTop - st.ScanUnits.ToleranceOffset, hi - lo,
						st.ScanUnits.ToleranceOffset*2);
			}
			return;
		};

        /// <summary>
        /// Draws numbered tick marks along the top. With LpaOptions.Pawo set, ProfilePoints is
        /// split into 16 steps labelled 1, 2, 3 and so on; otherwise it is split into 8 steps
        /// labelled 2, 4, 6 and so on, with "mm" at the origin. The loop stops before
        /// ProfilePoints, so 128 points give 15 ticks at 8..120, or 7 ticks at 16..112.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawGrid = delegate(object sender, 
			DecoratorEventArgs e)
		{
			ScanImageState st = e.State as ScanImageState;
			Pen p = st.Pens.Grid;
			Brush b = st.Brushes.Grid;

			if (LpaOptions.Pawo)
			{
				// Pawo setup
				int spacer = st.ScanUnits.ProfilePoints/16;
				int count = 1;

				for (int lineBar = spacer; lineBar < st.ScanUnits.ProfilePoints; lineBar += spacer)
				{
					// Each tick spans y 15 to a fifth of MaxScale, and its label is centred in a
					// 20 by 20 box that starts 10 units to its left.
					DrawLine(st, p, lineBar, 15, lineBar, st.ScanUnits.MaxScale/5);
					DrawString
						(st, count.ToString(), st.Fonts.Grid, b,
							new RectangleF(lineBar - 10, 0, 20, 20),
							ImagingOps.TopCenter);
					count++;
				}
			}
			else
			{
				// Area Scan code

				DrawString(st, "mm", st.Fonts.Grid, b, 0, 0);
				int spacer = st.ScanUnits.ProfilePoints/8;

				int count = 2;
				for (int lineBar = spacer; lineBar < st.ScanUnits.ProfilePoints; lineBar += spacer)
				{
					DrawLine(st, p, lineBar, 15, lineBar, st.ScanUnits.MaxScale/5);
					DrawString
						(st, count.ToString(), st.Fonts.Grid, b,
							new RectangleF(lineBar - 10, 0, 20, 20),
							ImagingOps.TopCenter);
					count += 2; // this is to number 2 4 6 8 10 12 
				}
			}
		};
		/// <summary>
		/// Legend text uses bitmap pixels, not profile units; this one is right-aligned in the
		/// bottom 15-pixel row.
		/// </summary>
		public static readonly EventHandler<DecoratorEventArgs> DrawWireWidthText = delegate(object sender,
			DecoratorEventArgs e)
		{
			ScanImageState st = e.State as ScanImageState;
			st.Graphics.DrawString(st.TextUnits.WireWidthText, st.Fonts.Legend,
			st.Brushes.WireWidth,
			new RectangleF(0, st.Bitmap.Height - LegendHeight, st.Bitmap.Width, LegendHeight), 
			ImagingOps.TopRight);
		};

		/// <summary>
		/// Left-aligned in the bottom row. It is left out in StripSlug mode, so that slot stays
		/// empty there.
		/// </summary>
		public static readonly EventHandler<DecoratorEventArgs> DrawWireSplayText = delegate(object sender,
			DecoratorEventArgs e)
		{
			ScanImageState st = e.State as ScanImageState;
			if (st.ScanData.AnalysisMode != AnalysisMode.StripSlug)
			{
				st.Graphics.DrawString(st.TextUnits.WireSplayText, st.Fonts.Legend,
					st.Brushes.WireSplay, 
					new RectangleF(0, st.Bitmap.Height - LegendHeight, st.Bitmap.Width, LegendHeight),
					ImagingOps.TopLeft);
			}
		};

		/// <summary>
		/// A 30-pixel rectangle with top alignment puts the text in the second row from the bottom,
		/// on the right; StripSlug mode shows PartStripLengthText instead.
		/// </summary>
		public static readonly EventHandler<DecoratorEventArgs> DrawStripLengthText = delegate(object sender,
			DecoratorEventArgs e)
		{
			ScanImageState st = e.State as ScanImageState;
			Font f = st.Fonts.Legend;
			if (st.ScanData.AnalysisMode == AnalysisMode.StripSlug)
			{
				st.Graphics.DrawString(st.TextUnits.PartStripLengthText, f, st.Brushes.StripLength,
					new RectangleF(0, st.Bitmap.Height - (LegendHeight * 2 ), st.Bitmap.Width, LegendHeight * 2),
					ImagingOps.TopRight);
			}
			else
			{
				st.Graphics.DrawString(st.TextUnits.StripLengthText, f, st.Brushes.StripLength,
				new RectangleF(0, st.Bitmap.Height - (LegendHeight * 2), st.Bitmap.Width, LegendHeight * 2),
				ImagingOps.TopRight);
			}
		};

		/// <summary>
		/// Second row, on the left, pairing with the strip length text on the right.
		/// </summary>
		public static readonly EventHandler<DecoratorEventArgs> DrawWirePositionText = delegate(object sender,
			DecoratorEventArgs e)
		{
			ScanImageState st = e.State as ScanImageState;
			if (st.ScanData.AnalysisMode == AnalysisMode.StripSlug)
			{
				st.Graphics.DrawString(st.TextUnits.PartStripEndPosText, st.Fonts.Legend, st.Brushes.WirePosition,
					new RectangleF(0, st.Bitmap.Height - (LegendHeight * 2), st.Bitmap.Width, LegendHeight * 2), 
					ImagingOps.TopLeft);
			}
			else
			{
				st.Graphics.DrawString(st.TextUnits.WirePositionText, st.Fonts.Legend, st.Brushes.WirePosition,
				new RectangleF(0, st.Bitmap.Height - (LegendHeight * 2), st.Bitmap.Width, LegendHeight * 2), 
				ImagingOps.TopLeft);
			}
		};

		/// <summary>
		/// A 45-pixel rectangle with top alignment places this text in the third row from the
		/// bottom, on the left.
		/// </summary>
		public static readonly EventHandler<DecoratorEventArgs> DrawSealPositionText = delegate(object sender,
			DecoratorEventArgs e)
		{
			ScanImageState st = e.State as ScanImageState;
			if (st.ScanData.AnalysisMode == AnalysisMode.StripSlug)
			{
				st.Graphics.DrawString(st.TextUnits.PartStripStartPosText, st.Fonts.Legend, st.Brushes.SealPosition,
					new RectangleF(0, st.Bitmap.Height - (LegendHeight * 3), st.Bitmap.Width, LegendHeight * 3), 
					ImagingOps.TopLeft);
			}
			else
			{
				st.Graphics.DrawString(st.TextUnits.SealPositionText, st.Fonts.Legend, st.Brushes.SealPosition,
					new RectangleF(0, st.Bitmap.Height - (LegendHeight * 3), st.Bitmap.Width, LegendHeight * 3), 
					ImagingOps.TopLeft);
			}
		};

		/// <summary>
		/// Third row, on the right, beside the seal position text; StripSlug mode shows
		/// InsulWidthText instead.
		/// </summary>
		public static readonly EventHandler<DecoratorEventArgs> DrawSealWidthText = delegate(object sender,
			DecoratorEventArgs e)
		{
			ScanImageState st = e.State as ScanImageState;
			if (st.ScanData.AnalysisMode == AnalysisMode.StripSlug)
			{
				st.Graphics.DrawString(st.TextUnits.InsulWidthText, st.Fonts.Legend, st.Brushes.SealWidth,
					new RectangleF(0, st.Bitmap.Height - (LegendHeight * 3), st.Bitmap.Width, LegendHeight * 3), 
					ImagingOps.TopRight);
			}
			else
			{
				st.Graphics.DrawString(st.TextUnits.SealWidthText, st.Fonts.Legend, st.Brushes.SealWidth,
				new RectangleF(0, st.Bitmap.Height - (LegendHeight * 3), st.Bitmap.Width, LegendHeight * 3), 
				ImagingOps.TopRight);
			}
		};

		/// <summary>
		/// The layout box starts two thirds of the way down and is two thirds tall, so it reaches
		/// past the bitmap; with top-centre alignment the text sits just below the two-thirds line.
		/// </summary>
		public static readonly EventHandler<DecoratorEventArgs> DrawMissing = delegate(object sender,
			DecoratorEventArgs e)
		{
			ScanImageState st = e.State as ScanImageState;
			int asyTotal = st.Bitmap.Height*2/3;
			st.Graphics.DrawString(st.TextUnits.MissingText, st.Fonts.Missing,
			st.Brushes.Text,
			new RectangleF(0, asyTotal, st.Bitmap.Width, asyTotal), ImagingOps.TopCenter);
		};

		/// <summary>
		/// The text is bottom-aligned within the top third of the bitmap.
		/// </summary>
		public static readonly EventHandler<DecoratorEventArgs> DrawLearnText = delegate(object sender,
			DecoratorEventArgs e)
		{
			ScanImageState st = e.State as ScanImageState;
			int asyTotal = st.Bitmap.Height/3;
			st.Graphics.DrawString(st.TextUnits.LearnText, st.Fonts.Learn,
			st.Brushes.Text,
			new RectangleF(0, 0, st.Bitmap.Width, asyTotal), ImagingOps.BottomCenter);
		};

		/// <summary>
		/// The text is centred in the top third of the bitmap, in the Disabled font.
		/// </summary>
		public static readonly EventHandler<DecoratorEventArgs> DrawDisableText = delegate(object sender,
			DecoratorEventArgs e)
		{
			ScanImageState st = e.State as ScanImageState;
			int asyTotal = st.Bitmap.Height/3;
			st.Graphics.DrawString(st.TextUnits.LPA_Disabled, st.Fonts.Disabled,
			st.Brushes.Text,
			new RectangleF(0, 0, st.Bitmap.Width, asyTotal), ImagingOps.MiddleCenter);
		};

		// Communication status drawing.
		public static readonly EventHandler<DecoratorEventArgs> DrawPollStatusOffline = delegate(object sender,
			DecoratorEventArgs e)
		{
			// Each of these three handlers binds one fixed status, so it can be attached like the
			// other decorators.
			DrawPollStatus(PollStatus.Offline, e);
		};

		public static readonly EventHandler<DecoratorEventArgs> DrawPollStatusConnectFail = delegate(object sender,
			DecoratorEventArgs e)
		{
			DrawPollStatus(PollStatus.ConnectFail, e);
		};

		public static readonly EventHandler<DecoratorEventArgs> DrawPollStatusPollFail = delegate(object sender,
			DecoratorEventArgs e)
		{
			DrawPollStatus(PollStatus.PollFail, e);
		};

		#endregion
	}
}
