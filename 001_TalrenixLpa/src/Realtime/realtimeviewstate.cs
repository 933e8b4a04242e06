/*
 * Holds the drawing state the view and its decorators share: colours, plus pens and brushes built
 * from those colours at construction, the trace heights set on resize, and the sample window being
 * drawn.
 */
using System.Drawing;

using Talrenix.Imaging;

namespace Talrenix.Lpa.Realtime
{
	public class RealtimeViewState : State
	{
		#region State

		public readonly RealtimeViewColors Colors;
		public readonly RealtimeViewPens Pens;
		public readonly RealtimeViewBrushes Brushes;

		public int YFiringPulse;
		public int YLearnPulse;
		public int YMask;
		public int YTickHeight;
		/// <summary>
		/// SampleStart and SampleCount select the part of the view's sample list that is drawn.
		/// </summary>
		public int SampleCount;
		public int SampleStart;

		public RealtimeViewState()
		{
			Colors = new RealtimeViewColors();
			Pens = new RealtimeViewPens(Colors);
			Brushes = new RealtimeViewBrushes(Colors);
		}

		#endregion
	}
	public class RealtimeViewColors
	{
		#region Default colors

		public Color Background = Color.Black;

		public Color FiringPulse = Color.White;
		public Color LearnPulse = Color.Yellow;
		public Color MaskPulse = Color.Orange;

		public Color Retrieving = Color.Orchid;

		public Color Dragging = Color.DarkBlue;

		public Color Time = Color.Red;

		#endregion
	}
}
