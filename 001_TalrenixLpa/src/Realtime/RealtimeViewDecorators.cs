using System;
using System.Drawing;
using Talrenix.Imaging;

namespace Talrenix.Lpa.Realtime
{
    /// <summary>
    /// Implements the default decorators for the <see cref="RealtimeView"/> control.
    /// </summary>
    public static class RealtimeViewDecorators
    {
        /// <summary>
        /// Fonts are static and shared by every view, so they are created once per process.
        /// </summary>
        private static Font _previewfont = new Font("Tahoma", 12f, FontStyle.Regular);

        /// <summary>
        /// Draws the "Input 1" text when the <see cref="RealtimeView"/> previews the first pulse.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawFiringPulseText = drawFiringPulseText;

        /// <summary>
        /// Draws the "Input 2" text when the <see cref="RealtimeView"/> previews the second pulse.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawLearnPulseText = drawLearnPulseText;

        /// <summary>
        /// Draws the "CCD Pulse" text when the <see cref="RealtimeView"/> previews the third pulse.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawMaskText = drawMaskText;

        private static Font _retrievingfont = new Font("Tahoma", 24f, FontStyle.Bold);

        /// <summary>
        /// Draws "RETRIEVING" when the <see cref="RealtimeView"/> is waiting for new samples.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawRetrievingText = drawRetrievingText;

        private static Font _timefont = new Font("Tahoma", 10f, FontStyle.Regular);

        /// <summary>
        /// Draws the current starting sample number and the sample count at the top-right of the <see cref="RealtimeView"/>.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawSampleCount = drawSampleCount;

        /// <summary>
        /// Draws "WAITING FOR TRIGGER" when the <see cref="RealtimeView"/> is waiting for new samples.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawWaitingForTriggerText =
            drawWaitingForTriggerText;

        // Draw preview string.
        private static void drawFiringPulseText(object sender, DecoratorEventArgs e)
        {
            // The state is cast with "as", so a state of any other type gives null and the next
            // line throws.
            RealtimeViewState s = e.State as RealtimeViewState;
            // Text is drawn at the left edge, at the pulse's own vertical position, so the label
            // lines up with its trace.
            s.Graphics.DrawString("Input 1", _previewfont, s.Brushes.FiringPulse, 0, s.YFiringPulse);
        }

        private static void drawLearnPulseText(object sender, DecoratorEventArgs e)
        {
            RealtimeViewState s = e.State as RealtimeViewState;
            s.Graphics.DrawString("Input 2", _previewfont, s.Brushes.LearnPulse, 0, s.YLearnPulse);
        }

        private static void drawMaskText(object sender, DecoratorEventArgs e)
        {
            RealtimeViewState s = e.State as RealtimeViewState;
            s.Graphics.DrawString("CCD Pulse", _previewfont, s.Brushes.MaskPulse, 0, s.YMask);
        }

        private static void drawRetrievingText(object sender, DecoratorEventArgs e)
        {
            RealtimeViewState s = e.State as RealtimeViewState;
            // The layout rectangle spans the whole bitmap, so BottomCenter centers the text along
            // the bottom edge.
            Rectangle r = new Rectangle(0, 0, s.Bitmap.Width, s.Bitmap.Height);
            s.Graphics.DrawString("[ RETRIEVING ]", _retrievingfont, s.Brushes.Retrieving, r,
                ImagingOps.BottomCenter);
        }

        private static void drawWaitingForTriggerText(object sender, DecoratorEventArgs e)
        {
            RealtimeViewState s = e.State as RealtimeViewState;
            Rectangle r = new Rectangle(0, 0, s.Bitmap.Width, s.Bitmap.Height);
            s.Graphics.DrawString("[ WAITING FOR TRIGGER ]", _retrievingfont, s.Brushes.Retrieving, r,
                ImagingOps.BottomCenter);
        }

        private static void drawSampleCount(object sender, DecoratorEventArgs e)
        {
            RealtimeViewState s = e.State as RealtimeViewState;
            // Built on every paint; the newline puts the count on a second line under the start
            // sample.
            string text = "Start sample: " + s.SampleStart + "\nSample count: " + s.SampleCount;
            RectangleF r = new RectangleF(0, 0, s.Bitmap.Width, s.Bitmap.Height);
            s.Graphics.DrawString(text, _timefont, s.Brushes.Time, r, ImagingOps.TopRight);
        }
    }
}
