using System.Drawing;

namespace Talrenix.Lpa.Realtime
{
	/// <summary>
	/// Pens used by the <see cref="RealtimeView"/>.
	/// </summary>
	public class RealtimeViewPens
	{
        /// <summary>
        /// Each pen is created with default width from the matching color in the given set.
        /// </summary>
        public Pen FiringPulse;
        public Pen LearnPulse;
        public Pen MaskPulse;

		/// <summary>
		/// Instantiate a new set of pens.
		/// </summary>
		public RealtimeViewPens(RealtimeViewColors c)
		{
            FiringPulse = new Pen(c.FiringPulse);
            LearnPulse = new Pen(c.LearnPulse);
            MaskPulse = new Pen(c.MaskPulse);	
		}
	}
}
