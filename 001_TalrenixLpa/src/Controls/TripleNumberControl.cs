#region Using Directives

using Talrenix.Imaging;
using System;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Talrenix.Lpa.Controls {
    /// <summary>
    /// <see cref="UserControl"/> that renders 3 numbers with a given color,
    /// First number left, second middle, third right.
    /// </summary>
    public class TripleNumberControl : UserControl {
        #region Fields - Controls

        // Caching these graphics objects avoids memory allocation 
        // in Resize or Paint, which would eventually force a 20ms GC.
        private Brush _brush;
        /// <summary>
        /// The rectangle is set only on Resize; it stays empty until the first resize, so nothing
        /// is drawn before that.
        /// </summary>
        private Rectangle _rect;
        private Font _font = new Font(FontFamily.GenericSansSerif, 8F, FontStyle.Regular);

        #endregion

        #region Fields

        private string _left = "0";
        private string _center = "0";
        private string _right = "0";

        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of <see cref="TripleNumberControl"/> class.
        /// </summary>
        public TripleNumberControl() {
            // don't allocate Brush in Paint, but in constructor.
            _brush = new SolidBrush(this.ForeColor);

            this.Resize += new EventHandler(OnResized);
            this.Paint += new PaintEventHandler(OnPaint);
            // The cached font and brush are released here because the control owns them.
            this.Disposed += new EventHandler(OnDisposed);
        }

        private void OnResized(object sender, EventArgs e) {
            _rect = new Rectangle(0, 0, this.Width, this.Height);
        }

        // Used to dispose the cached font and brush.
        private void OnDisposed(object sender, EventArgs e) {
            _font.Dispose();
            _brush.Dispose();
        }

        #endregion

        #region Set Numbers

        /// <summary>
        /// Sets the numbers to show in this control.
        /// </summary>
        /// <param name="actual">Actual number displayed in <b>center</b> position.</param>
        /// <param name="lower">Lower number displayed in <b>left</b> position.</param>
        /// <param name="upper">Upper number displayed in <b>right</b> position.</param>
        public void SetNumbers(int actual, int lower, int upper) {
            // Argument order differs from display order: actual goes in the center, lower on the
            // left and upper on the right.
            SetNumbers(actual.ToString(), lower.ToString(), upper.ToString());
        }

        // Sets string values.
        internal void SetNumbers(string actual, string lower, string upper) {
            // New values are only stored; the control is not invalidated here, so the caller must
            // trigger a repaint.
            _left = lower;
            _center = actual;
            _right = upper;
        }
        #endregion

        #region Overrides
        #region Paint Background, Paint

        // You will get flicker if this is not overriden.
        protected override void OnPaintBackground(PaintEventArgs e) {
        }

        // Paint control.
        protected void OnPaint(object sender, PaintEventArgs e) {
            // Any drawing exception is swallowed, so a failed paint leaves the control blank or
            // partly drawn instead of throwing.
            try {
                // Because the background paint is suppressed, this clear is the only thing erasing
                // the previous numbers.
                e.Graphics.Clear(this.BackColor);

                // Write left, center and right, vertically centered.
                e.Graphics.DrawString(_left, _font, _brush, _rect, ImagingOps.MiddleLeft);
                e.Graphics.DrawString(_center, _font, _brush, _rect, ImagingOps.MiddleCenter);
                e.Graphics.DrawString(_right, _font, _brush, _rect, ImagingOps.MiddleRight);
            } catch {
            }
        }
        #endregion
        #endregion
    }
}
