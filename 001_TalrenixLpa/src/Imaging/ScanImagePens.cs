/*
 * Holds a configurable colour palette and turns it into the GDI+ pens and brushes that the scan
 * image decorators draw with. ScanImageColors can be cloned field by field. ScanImagePens and
 * ScanImageBrushes build all their objects from a palette, once in the constructor and again on
 * each Reinitialize call, so colour changes reach them only through that call. Both tool sets are
 * released through ImagingOps.Disposer.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Talrenix.Imaging;

namespace Talrenix.Lpa.Imaging
{
    public class ScanImageColors : ICloneable
    {
        #region ICloneable Members

        /// <summary>
        /// Copies every public field by reflection, so a newly added public Color field is cloned
        /// without changing this method. Color is a value type, so the clone does not share state
        /// with the source.
        /// </summary>
        public object Clone()
        {
            var colors = new ScanImageColors();
            var fields = typeof (ScanImageColors).GetFields();
            for (var i = 0; i < fields.Length; i++)
                fields[i].SetValue(colors, fields[i].GetValue(this));
            return colors;
        }

        #endregion

        public Color Pass = Color.FromArgb(unchecked((int) 0xFF2D0000));
        public Color Fail = Color.Red;

        // Default colors for text and foreground
        public Color Text = Color.Wheat;

        public Color Background = Color.Black;
        public Color WireSplayIndicator = Color.Aqua;
        public Color WirePositionIndicator = Color.DeepPink;
        public Color SealPositionIndicator = Color.Violet;
        public Color SealWidthIndicator = Color.OrangeRed;
        public Color WireWidthIndicator = Color.Yellow;
        public Color StripLengthIndicator = Color.White;
        public Color CommStatus = Color.Aqua;
        public Color Grid = Color.Blue;
        public Color Strip = Color.Orange;
        public Color Conductor = Color.Purple;
    }

    /// <summary>
    /// The Box pens are dashed, dimmed versions of the indicator pens and outline the tolerance
    /// boxes; the plain pens draw the indicator lines and the grid.
    /// </summary>
    public class ScanImagePens : IDisposable
    {
        public Pen SealPosition;
        public Pen SealWidth;
        public Pen WirePosition;
        public Pen WireWidth;
        public Pen StripLength;
        public Pen WireSplay;
        public Pen Grid;
        public Pen BoxSP;
        public Pen BoxWP;
        public Pen BoxWW;
        public Pen BoxSL;
        public Pen BoxWS;

        public ScanImagePens(ScanImageColors c)
        {
            Reinitialize(c);
        }

        #region IDisposable Members

        public void Dispose()
        {
            ImagingOps.Disposer(this);
        }

        #endregion

        #region Methods

        public void Reinitialize(ScanImageColors c)
        {
            SealPosition = new Pen(c.SealPositionIndicator);
            SealWidth = new Pen(c.SealWidthIndicator);
            WirePosition = new Pen(c.WirePositionIndicator);
            WireWidth = new Pen(c.WireWidthIndicator);
            StripLength = new Pen(c.StripLengthIndicator);
            WireSplay = new Pen(c.WireSplayIndicator);
            // The box pens read their colour back from the indicator pens just created, so those
            // assignments must come first.
            BoxSP = new Pen(Dim(SealPosition.Color));
            BoxSP.DashStyle = DashStyle.Dash;
            BoxWP = new Pen(Dim(WirePosition.Color));
            BoxWP.DashStyle = DashStyle.Dash;
            BoxWW = new Pen(Dim(WireWidth.Color));
            BoxWW.DashStyle = DashStyle.Dash;
            BoxSL = new Pen(Dim(StripLength.Color));
            BoxSL.DashStyle = DashStyle.Dash;
            BoxWS = new Pen(Dim(WireSplay.Color));
            BoxWS.DashStyle = DashStyle.Dash;
            Grid = new Pen(c.Grid);
        }

        /// <summary>
        /// Scales each channel to three quarters and returns an opaque colour: Yellow (255, 255, 0)
        /// becomes (191, 191, 0). The source alpha is not carried over.
        /// </summary>
        private static Color Dim(Color c)
        {
            return Color.FromArgb((c.R*3)/4, (c.G*3)/4, (c.B*3)/4);
        }

        #endregion
    }

    public class ScanImageBrushes : IDisposable
    {
        public Brush Pass;
        public Brush Fail;
        public Brush Strip;
        public Brush Text;
        public Brush Grid;
        public Brush Conductor;
        public Brush Background;
        public Brush SealPosition;
        public Brush SealWidth;
        public Brush WirePosition;
        public Brush WireWidth;
        public Brush StripLength;
        public Brush WireSplay;
        public Brush CommStatus;

        public ScanImageBrushes(ScanImageColors c)
        {
            Reinitialize(c);
        }

        #region IDisposable Members

        public void Dispose()
        {
            ImagingOps.Disposer(this);
        }

        #endregion

        #region Methods

        /// <summary>
        /// One solid brush for each palette colour. Unlike the box pens these are not dimmed, and
        /// the indicator brushes colour the matching legend texts.
        /// </summary>
        public void Reinitialize(ScanImageColors c)
        {
            Pass = new SolidBrush(c.Pass);
            Fail = new SolidBrush(c.Fail);
            Strip = new SolidBrush(c.Strip);
            Text = new SolidBrush(c.Text);
            Grid = new SolidBrush(c.Grid);
            Conductor = new SolidBrush(c.Conductor);
            Background = new SolidBrush(c.Background);
            SealPosition = new SolidBrush(c.SealPositionIndicator);
            SealWidth = new SolidBrush(c.SealWidthIndicator);
            WirePosition = new SolidBrush(c.WirePositionIndicator);
            WireWidth = new SolidBrush(c.WireWidthIndicator);
            StripLength = new SolidBrush(c.StripLengthIndicator);
            WireSplay = new SolidBrush(c.WireSplayIndicator);
            CommStatus = new SolidBrush(c.CommStatus);
        }

        #endregion
    }
}
