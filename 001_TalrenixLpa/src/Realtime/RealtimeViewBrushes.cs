using System.Drawing;

namespace Talrenix.Lpa.Realtime
{
	/// <summary>
	/// Brushes used by the <see cref="RealtimeView"/>.
	/// </summary>
	public class RealtimeViewBrushes
	{
		/// <summary>
		/// Brush for the firing pulse.
		/// </summary>
		public Brush FiringPulse;
        /// <summary>
        /// Brush for the learn pulse.
        /// </summary>
        public Brush LearnPulse;
        /// <summary>
        /// Brush for the mask pulse.
        /// </summary>
        public Brush MaskPulse;
        /// <summary>
        /// Brush for "RETRIEVING" text.
        /// </summary>
        public Brush Retrieving;
        /// <summary>
        /// Brush for "DRAGGING" text.
        /// </summary>
        public Brush Dragging;
        /// <summary>
        /// Brush for drawing the text that represent the time base.
        /// </summary>
        public Brush Time;

		/// <summary>
		/// Instantiate a new set of brushes.
		/// </summary>
		/// <param name="c">A collection of preferred colors.</param>
        public RealtimeViewBrushes(RealtimeViewColors c)
		{
			// Every brush is a new SolidBrush built once from the colors passed in, so later
			// changes to that color set do not reach these brushes.
			FiringPulse = new SolidBrush(c.FiringPulse);
            LearnPulse = new SolidBrush(c.LearnPulse);
            MaskPulse = new SolidBrush(c.MaskPulse);
			Retrieving = new SolidBrush(c.Retrieving);
			Dragging = new SolidBrush(c.Dragging);
			Time = new SolidBrush(c.Time);
		}
	}
}
