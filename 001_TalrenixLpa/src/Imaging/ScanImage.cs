using System;
using System.Drawing;
using System.Windows.Forms;
using Talrenix.Imaging;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;

namespace Talrenix.Lpa.Imaging
{
    /// <summary>
    /// Provides a user control that is able to display a ScanData object as
    /// a graphical representation, as well as decoration using the 
    /// IDecorator interface.
    /// 
    /// This class also defines standard decorators for an ScanImage object.
    /// Decorators can be mixed and matched by hooking them to the Decorators
    /// hook.
    /// </summary>
    public class ScanImage : UserControl, IDecorator
    {
        /// <summary>
        /// Defines the rate of flashing (in milliseconds)
        /// </summary>
        private const int TickInterval = 250;

        /// <summary>
        /// Defines a multicast delegate that is executed before the image 
        /// is drawn.  This is the hook that allows the you to add 
        /// IDecorator references.
        /// </summary>
        public event EventHandler<DecoratorEventArgs> Decorators;

        private Timer _timer = new Timer();
        /// <summary>
        /// Both arrays are indexed by (int)Tolerance and sized to match _decoratorList, so a
        /// Tolerance value of 5 or more would overrun them.
        /// </summary>
        private bool[] _flash = new bool[5];
        private bool[] _flip = new bool[5];

        private ScanImageState _state = new ScanImageState();

        /// <summary>
        /// Defines a multicast delegate that is executed before the scan
        /// is drawn and after the timer callback has been called.  This hook
        /// allows you to draw an image before the black image is drawn.
        /// </summary>
        public event EventHandler<DecoratorEventArgs> PreDecorators;

        /// <summary>
        /// Defines a multicast delegate that is executed after the image and
        /// its optional decorators are drawn.
        /// </summary>
        public event EventHandler<DecoratorEventArgs> PostDecorators;

        internal event EventHandler<DecoratorEventArgs> CommDecorators;

        /// <summary>
        /// Constructs a new ScanImage object.
        /// </summary>
        public ScanImage()
            : base()
        {
            _state.Bitmap = new Bitmap(1, 1);
            _state.Graphics = Graphics.FromImage(_state.Bitmap);

            this.Resize += OnResize;
            this.Paint += OnPaint;

            _timer.Tick += OnTimerTick;
            _timer.Enabled = false;
            _timer.Interval = TickInterval;

            // Each slot holds the text decorator that is added to and removed from Decorators to
            // make that tolerance label flash.
            _decoratorList = new EventHandler<DecoratorEventArgs>[5];
            _decoratorList[(int)Tolerance.SealPosition] = ScanImageDecorators.DrawSealPositionText;
            _decoratorList[(int)Tolerance.SealWidth] = ScanImageDecorators.DrawSealWidthText;
            _decoratorList[(int)Tolerance.WirePosition] = ScanImageDecorators.DrawWirePositionText;
            _decoratorList[(int)Tolerance.StripLength] = ScanImageDecorators.DrawStripLengthText;
            _decoratorList[(int)Tolerance.WireSplay] = ScanImageDecorators.DrawWireSplayText;
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            for (int i = 0; i < _flash.Length; ++i)
            {
                if (_flash[i])
                {
                    // The handler is removed first in every case, so at most one copy is ever
                    // subscribed. On an odd tick it stays removed; on an even tick it is added
                    // back, which makes the label blink every TickInterval ms (250 ms on, 250 ms
                    // off).
                    this.Decorators -= _decoratorList[i];
                    if (_flip[i])
                    {
                        this.Decorators -= _decoratorList[i];
                    }
                    else 
                    {
                        this.Decorators += _decoratorList[i];
                    }
                    _flip[i] = !_flip[i];
                }
            }
            // Only the lower third of the control is repainted, where the tolerance text sits.
            this.Invalidate(_indicatorText);
        }

        /// <summary>
        /// Stops all tolerance flashes
        /// </summary>
        public void ClearFlashes()
        {
            for (int i = 0; i < _flash.Length; ++i)
            {
                // Clearing _flip makes the next flash start on the "add" phase. A handler that is
                // currently removed is not added back here.
                _flash[i] = false;
                _flip[i] = false;
            }
        }

        /// <summary>
        /// Sets whether a given tolerance should be drawn or flashed
        /// </summary>
        /// <param name="t"></param>
        /// <param name="enabled"></param>
        public void SetFlash(Tolerance t, bool enabled)
        {
            // Takes effect on the timer only at the next Draw, which recalculates whether the
            // timer should run.
            _flash[(int)t] = enabled;
        }

        private readonly EventHandler<DecoratorEventArgs>[] _decoratorList;
        private bool _stretch = false;
        private bool _blank = false;

        private void OnResize(object sender, EventArgs e)
        {
            // The lower third of the control is the area repainted on each flash tick.
            _indicatorText = new Rectangle(0, Height * 2 / 3, Width, Height);

            // In stretch mode the bitmap stays at the fixed 300x180 size and is scaled when
            // painted, so it is not rebuilt on resize. A zero size is skipped because Bitmap
            // cannot have a zero dimension.
            if (!_stretch && (Width > 0) && (Height > 0))
            {
                // The old bitmap and its Graphics are disposed before they are replaced, to
                // release GDI handles.
                if (_state.Bitmap != null)
                    _state.Bitmap.Dispose();
                if (_state.Graphics != null)
                    _state.Graphics.Dispose();

                _state.Bitmap = new Bitmap(this.Width, this.Height);
                _state.Graphics = Graphics.FromImage(_state.Bitmap);

                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets whether the ScanImage should stretch its image
        /// to the current width or use the natural width to display the
        /// graphic.
        /// </summary>
        public bool Stretch
        {
            get { return (_stretch); }
            set
            {
                _stretch = value;
                if(_stretch)
                {
                    if (_state.Bitmap != null)
                        _state.Bitmap.Dispose();
                    if (_state.Graphics != null)
                        _state.Graphics.Dispose();

                    // This fixed 300x180 canvas is what _sourceRectangle maps onto the client area
                    // in OnPaint. Turning Stretch off does not rebuild the bitmap until the next
                    // resize.
                    _state.Bitmap = new Bitmap(300, 180);
                    _state.Graphics = Graphics.FromImage(_state.Bitmap);
                    _sourceRectangle = new Rectangle(0, 0, _state.Bitmap.Width, _state.Bitmap.Height);
                }
            }
        }
        private Rectangle _sourceRectangle;
        private Rectangle _indicatorText;

        /// <summary>
        /// Gets or sets whether the scan profile itself is left out when drawing.
        /// </summary>
        public bool Blank
        {
            get { return (_blank); }
            set { _blank = value; }
        }

        /// <summary>
        /// Gets or sets whether the start data of the scan is used to place
        /// each column of the profile.
        /// </summary>
        public bool UseStartData
        {
            get { return (_state.UseStartData); }
            set { _state.UseStartData = value; }
        }

        /// <summary>
        /// Gets or sets whether the conductor area is drawn in its own color
        /// when the scan passes.
        /// </summary>
        public bool ColorConductor
        {
            get { return (_state.ColorConductor); }
            set { _state.ColorConductor = value; }
        }

        /// <summary>
        /// Gets the state object that will be passed to all IDecorator
        /// delegates.
        /// </summary>
        public State State { get { return (_state); } }

        /// <summary>
        /// Gets or sets the message drawn on the scan image.
        /// </summary>
        public string Message
        {
            get { return (_state.Message); }
            set { _state.Message = value; }
        }

        /// <summary>
        /// Gets or sets whether the ScanImage should draw the image flipped about its middle vertically.
        /// </summary>
        public bool ReversePlot { get; set; }

        /// <summary>
        /// Draws a representation of the specified scan to the
        /// control and prepares internal bitmaps.
        /// </summary>
        /// <param name="image"></param>
        public void Draw(ScanData image)
        {
            // A missing or blank width profile leaves the previous ScanData and timer state in
            // place and only forces a repaint.
            if(image.WidthData != null && !image.WidthData.IsBlank)
            {
                if ((image.Measurements == null) || (image.WidthData == null))
                {
                    _state.Message = _state.TextUnits.CorruptDataText;
                }

                // Make sure that the timer enabled state is
                // correct if any tolerance flashes are enabled.
                bool found = false;
                // The timer runs only while at least one tolerance is flashing.
                for (int i = 0; i < _flash.Length; ++i)
                {
                    if (_flash[i])
                    {
                        found = true;
                    }
                }
                _timer.Enabled = found;

                _state.ScanData = image;
            }

            this.Invalidate();
        }

        private void DrawToBitmap()
        {
            DrawToBitmap(false);
        }

        private void DrawToBitmap(bool reversePlot)
        {
            _state.Graphics.Clear(_state.Colors.Background);
            _state.ReversePlot = reversePlot;

            // Note that the following line will take into account ANY
            // delegates owned by Decorators.  PreDecorators and
            // PostDecorators are unaffected by this change.
            Delegate[] decoratorlist = (Decorators != null) ? 
				Decorators.GetInvocationList() : null;

            try
            {
                // Pass our state on
                DecoratorEventArgs dee = new DecoratorEventArgs(_state);

                // The order sets the layering: pre-decorators, then the profile, then decorators,
                // then post-decorators, then the message and the Tag text on top.
                if (_state.ScanData != null)
                {
                    DrawPreDecorators(dee);

                    // Bitmap empty?
                    if (!_blank)
                    {
                        // Draw image if one has been loaded
                        try
                        {
                            DrawImage(reversePlot);
                        }
                        catch { } // Smother exceptions
                    }

                    // Draw our decorators
                    DrawDecorators(dee);

                    DrawPostDecorators(dee);

                    // Write the message
                    _state.Graphics.DrawString(_state.Message,
                    _state.Fonts.Normal, _state.Brushes.Text, 0.0f, 0.0f);

                    // Show the model ID number of the LPA.  That data is set in
                    // the 'tag' property.
                    string s = this.Tag as string;
                    // The Tag text is drawn in the right half, so it does not overlap the message
                    // drawn at the origin.
                    if (s != null)
                    {
                        Rectangle r = new Rectangle(
                             this.Width / 2, 0, this.Width / 2, this.Height);
                        _state.Graphics.DrawString(s,
                            _state.Fonts.Normal, _state.Brushes.Text, r);
                    }
                }
                else if (Decorators != null)
                {
                    // If there is no scan, only show the help text or the grid
                    foreach (Delegate d in decoratorlist)
                    {
                        EventHandler<DecoratorEventArgs> dlg =
                            d as EventHandler<DecoratorEventArgs>;

                        // With no scan loaded, only the learn text and grid decorators are run out
                        // of the whole list.
                        if ((dlg == ScanImageDecorators.DrawLearnText) ||
							(dlg == ScanImageDecorators.DrawGrid))
                        {
                            dlg.Invoke(this, new DecoratorEventArgs(_state));
                            continue;
                        }
                    }
                }

                // Invoke commdecorators even if we don't have a scan.
                if (CommDecorators != null)
                    CommDecorators.Invoke(this, dee);
            }
            catch
            {
            }  // Smother exceptions
        }

        /// <summary>
        /// Left empty so the background is not erased on screen before the bitmap is drawn over it,
        /// which prevents flicker.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Do not paint background of control to screen, 
            // wait until it is drawn on the video memory bitmap
            // and painted in OnPaint
        }
        /// <summary>
        /// The whole bitmap is redrawn on every paint, including the partial invalidates from flash
        /// ticks.
        /// </summary>
        private void OnPaint(object sender, PaintEventArgs e)
        {
            if (ReversePlot)
            {
                DrawToBitmap(true);
            }
            else
            {
                DrawToBitmap();
            }

            // Draw the Bitmap to the control's surface
            if (_stretch)
            {
                e.Graphics.DrawImage(_state.Bitmap, this.ClientRectangle,
                    _sourceRectangle, GraphicsUnit.Pixel);
            }
            else
            {
                e.Graphics.DrawImage(_state.Bitmap, 0, 0);
            }
        }

        private void DrawDecorators(DecoratorEventArgs e)
        {
            if (Decorators == null)
                return;

            Delegate[] decoratorlist = Decorators.GetInvocationList();

            foreach (Delegate d in decoratorlist)
            {
                EventHandler<DecoratorEventArgs> dlg =
                    d as EventHandler<DecoratorEventArgs>;

                // Each decorator is isolated, so one that throws does not stop the rest from
                // drawing.
                try
                {
                    // Add our decorator
                    dlg(this, e);
                }
                catch { } // Smother exceptions
            }
        }

        private void DrawPreDecorators(DecoratorEventArgs e)
        {
            if (PreDecorators == null)
                return;

            Delegate[] decoratorlist = PreDecorators.GetInvocationList();

            foreach (Delegate d in decoratorlist)
            {
                EventHandler<DecoratorEventArgs> dlg =
                    d as EventHandler<DecoratorEventArgs>;

                try
                {
                    // Add our decorator
                    dlg(this, e);
                }
                catch { } // Smother exceptions
            }
        }

        private void DrawPostDecorators(DecoratorEventArgs e)
        {
            if (PostDecorators == null)
                return;

            Delegate[] decoratorlist = PostDecorators.GetInvocationList();

            foreach (Delegate d in decoratorlist)
            {
                EventHandler<DecoratorEventArgs> dlg =
                    d as EventHandler<DecoratorEventArgs>;

                try
                {
                    // Add our decorator
                    dlg(this, e);
                }
                catch { } // Smother exceptions
            }
        }

        private void DrawImage()
        {
            DrawImage(false);
        }

        private void DrawImage(bool reversePlot)
        {
            // Widths, Starts and Segments come from the state after this call. When there are no
            // widths the frame is left as only background.
            _state.SynchronizeArrays();

            // Skip frame if we didn't find scan data
            if (_state.Widths == null)
                return;

            Brush resultBrush = _state.ScanData.Pass ? 
                _state.Brushes.Pass : _state.Brushes.Fail;
            // Using seg data?
            if (_state.Segments == null)
            {
                _state.ScanUnits.StartIndex = 0;
                
                Brush bg = _state.Brushes.Background;
				Brush stp = (_state.ScanData.AnalysisMode == AnalysisMode.StripSlug) ? 
						resultBrush : _state.Brushes.Strip;
                Brush con = _state.ColorConductor ? ((_state.ScanData.Pass) ? 
                    _state.Brushes.Conductor : resultBrush) : resultBrush;

                // StartIndex becomes the first non-zero width after index 0, or stays 0 if every
                // width is zero.
                for (int i = 1; i < _state.Widths.Length; ++i)
                {
                    if (_state.Widths[i] != 0)
                    {
                        _state.ScanUnits.StartIndex = i;
                        break;
                    }
                }

                MeasurementsSettings m = _state.ScanData.Measurements;
                // ch is the vertical centre (MaxScale / 2, rounded), and hof shifts the whole
                // profile by DrawOffset as a fraction of MaxScale. For example, MaxScale 180 with
                // DrawOffset 0.1 gives ch 90 and hof 18.
                int ch = (int)(_state.ScanUnits.MaxScale / 2.0f + 0.5f);
                int hof = (int)(_state.ScanUnits.MaxScale * _state.DrawOffset);
                int sm = ch / 2;
				// Represents position as measured from 
				// the left hand side of the graph.
				int p = ((_state.ScanData.AnalysisMode == AnalysisMode.Strip) ? 
					_state.ScanUnits.ProfilePoints : m.WirePositionActual) - 
                    m.StripLengthActual;

                

                // New plot method
                if (reversePlot)
                {
                    int j;
                    int px = 0;
                    // The reverse plot walks the columns from the last one down to index 1 and
                    // mirrors the colour bands about 126. A zero width still takes a column, so
                    // the x positions keep their spacing.
                    for (int i = _state.Widths.Length - 1; i > 0; --i)
                    {
                        if (_state.Widths[i] != 0)
                        {
                            // Check what color we need to use
                            Brush ds;
                            if (_state.Widths[i] == 0)
                            {
                                ds = bg;
                            }
                            else if (px < 126 - p)
                            {
                                ds = stp;
                            }
							else if (px < 126 - m.SealPositionActual)
                                ds = con;
                            else 
                            {
                                ds = resultBrush;
                            }



                            if (_state.UseStartData && (_state.Starts != null))
                            {
                                ScanImageDecorators.FillRectangle(_state,
                                    ds, px++, sm + _state.Starts[i] + hof, 
                                    1, _state.Widths[i]);
                            }
                            else
                            {
                                // Widths are centred on ch and rounded up to an even height. For
                                // example, width 7 gives j = 4, which draws 8 pixels from ch - 4.
                                j = (_state.Widths[i] + 1) / 2;
                                ScanImageDecorators.FillRectangle(
                                    _state, ds, px++, ch - j + hof, 1, j * 2);
                            }
                        }
                        else
                        {
                            px++;
                        }
                    }
                }
                else
                {
                    int j;
                    int px = 0;
                    // In the forward plot, zero-width columns are skipped without moving px, so
                    // the profile is packed to the left.
                    for (int i = 1; i < _state.Widths.Length; ++i)
                    {
                        if (_state.Widths[i] != 0)
                        {
                            // Check what color we need to use
                            Brush ds;
                            if (px > p)
                                ds = stp;
							else if (px > m.SealPositionActual)
                                ds = con;
                            else
                            {
                                ds = resultBrush;
                            }

                            if (_state.UseStartData && (_state.Starts != null))
                            {
                                ScanImageDecorators.FillRectangle(
                                    _state, ds, px++, sm + _state.Starts[i] + 
                                    hof, 1, _state.Widths[i]);
                            }
                            else
                            {
                                j = (_state.Widths[i] + 1) / 2;
                                ScanImageDecorators.FillRectangle(_state, 
                                    ds, px++, ch - j + hof, 1, j * 2);
                            }
                        }
                    }
                }
            }
            #region Use Segment Data
            else
            {
                // Plot using segment method
                for (int i = 0; i < _state.Segments.Length; ++i)
                {
                    // Each segment row holds pairs of (offset, length) values, both halved, with
                    // the offset shifted down by a quarter of MaxScale. An odd trailing value is
                    // ignored.
                    for (int j = 1; j <= _state.Segments[i].Length / 2; ++j)
                    {
                        int ofs = 
                            _state.Segments[i][(j * 2) - 2] / 2 + 
                            (_state.ScanUnits.MaxScale / 4);
                        int len = 
                            _state.Segments[i][(j * 2) - 1] / 2;

                        ScanImageDecorators.FillRectangle(
                            _state, resultBrush, i, ofs, 1, len);
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Sets the decorators to the decorators specified with the ScanImage
        /// provided.
        /// </summary>
        /// <param name="image"></param>
        public void SetDecorators(ScanImage image)
        {
            // Replaces the handlers instead of merging them. The source image must have at least
            // one decorator, or GetInvocationList throws on null.
            Decorators = null;
            Delegate[] invocationlist = 
                image.Decorators.GetInvocationList();
			foreach (Delegate d in invocationlist)
			{
				EventHandler<DecoratorEventArgs> dt = 
					d as EventHandler<DecoratorEventArgs>;
				Decorators += dt;
			}
        }
    }
}
