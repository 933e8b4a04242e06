/*
 * Gathers everything needed to draw a scan image: fonts, numeric layout values, translatable
 * labels, brushes and pens derived from colors, the current ScanData, and byte arrays taken from
 * it. SynchronizeArrays must run after ScanData is assigned, so that Widths, Starts and Segments
 * mirror its responses. Assigning Colors rebuilds the brushes and pens from the new colors.
 */
using System;
using System.Globalization;
using Talrenix.Imaging;
using Talrenix.Utilities;
using System.Drawing;

namespace Talrenix.Lpa.Imaging
{
    public class ScanImageState : State, IDisposable, ITranslatable
    {
        public readonly ScanImageFonts Fonts = new ScanImageFonts();
        public readonly ScanImageValues ScanUnits = new ScanImageValues();
        public readonly ScanImageText TextUnits = new ScanImageText();

        /// <summary>
        /// These are readonly references built in the constructor from the initial Colors. The
        /// Colors setter disposes and reinitializes these same instances rather than replacing
        /// them.
        /// </summary>
        public readonly ScanImageBrushes Brushes;
        public readonly ScanImagePens Pens;

        private ScanImageColors _colors = new ScanImageColors();
        public ScanImageColors Colors
        {
            get
            {
                return _colors;
            }
            set
            {
                // The new colors are stored first. Each brush and pen set is then disposed before
                // it is reinitialized from value.
                _colors = value;
                Brushes.Dispose();
                Brushes.Reinitialize(value);
                Pens.Dispose();
                Pens.Reinitialize(value);
            }
        }

        public String Message = "";

        public ScanData ScanData;

        internal bool UseStartData = false;
        internal bool ColorConductor = false;

        internal byte[] Widths = null;
        internal byte[] Starts = null;
        internal byte[][] Segments = null;

        float _drawOffset = 0;

        public ScanImageState()
        {
            Brushes = new ScanImageBrushes(Colors);
            Pens = new ScanImagePens(Colors);
        }

        /// <summary>
        /// All three arrays are cleared first. A response that is missing from the current ScanData
        /// then leaves its array null instead of keeping the previous scan's data. ScanData itself
        /// is dereferenced, so it must be set before this call.
        /// </summary>
        internal void SynchronizeArrays()
        {
            Widths = null;
            Starts = null;
            Segments = null;

            if (ScanData.FullProfile != null)
                Segments = ScanData.FullProfile.Segments;
            if (ScanData.StartData != null)
                Starts = ScanData.StartData.Widths;
            if (ScanData.WidthData != null)
                Widths = ScanData.WidthData.Widths;
        }

        public float DrawOffset
        {
            get
            {
                return _drawOffset;
            }
            set
            {
                _drawOffset = value;
            }
        }

        /// <summary>
        /// True if we want to simulate the display as on the analyzer
        /// </summary>
        public Boolean ReversePlot { get; set; }

        public void Dispose()
        {
            ImagingOps.Disposer(this);
        }

        /// <summary>
        /// Only the text labels take part in translation.
        /// </summary>
        public void Translate(ResourceManager resources, CultureInfo culture)
        {
            TextUnits.Translate(resources, culture);
        }
    }
}
