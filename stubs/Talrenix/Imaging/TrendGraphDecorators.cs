// Stand-in for the maker's Talrenix.Imaging library, which can't be had:
// rewritten from its callers in 001, 002 and 003.
using System;
using System.Drawing;

namespace Talrenix.Imaging
{
    /// <summary>Decorators for a TrendGraph's decorator events.</summary>
    public static class TrendGraphDecorators
    {
        /// <summary>
        /// Marks the reading at LineMarkerIndex (an index among the graph's kept readings) with a
        /// vertical line in the LogLine colour through the middle of its slot, when that reading
        /// is among the ones drawn.
        /// </summary>
        public static void DrawLogLine(object sender, DecoratorEventArgs e)
        {
            TrendGraphState s = e.State as TrendGraphState;
            if (s == null || s.Graphics == null || s.TrendDisabled || s.ReadingCount <= 0)
                return;
            int slot = s.LineMarkerIndex - s.FirstReadingIndex;
            if (slot < 0 || slot >= s.ReadingCount)
                return;
            Rectangle plot = s.PlotArea;
            float x = plot.Left + (slot + 0.5f) * s.SlotWidth;
            using (Pen pen = new Pen(s.Colors.LogLine, Math.Max(1f, s.SlotWidth / 4f)))
                s.Graphics.DrawLine(pen, x, plot.Top, x, plot.Bottom);
        }
    }
}
