/*
 * Bundles the fonts for drawing scan images, one field per text role, each created when the object
 * is built. Dispose passes the whole object to ImagingOps.Disposer.
 */
using System;
using System.Drawing;
using Talrenix.Imaging;

namespace Talrenix.Lpa.Imaging
{
    public class ScanImageFonts : IDisposable
    {
        public Font Normal = new Font("Verdana", 10, FontStyle.Bold);
        public Font Learn = new Font("Verdana", 20, FontStyle.Bold);
        /// <summary>
        /// Learn and Missing have the same face, size and style but are separate Font instances.
        /// </summary>
        public Font Missing = new Font("Verdana", 20, FontStyle.Bold);
        public Font Legend = new Font("Verdana", 8, FontStyle.Regular);
        public Font Grid = new Font("Verdana", 6, FontStyle.Regular);
        public Font CommStatus = new Font("Verdana", 10, FontStyle.Italic);
        public Font Disabled = new Font("Verdana", 16, FontStyle.Bold);

        public void Dispose()
        {
            ImagingOps.Disposer(this);
        }
    }
}
