// Stand-in for the maker's Talrenix.Imaging library, which can't be had:
// rewritten from its callers in 001, 002 and 003.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Talrenix.Imaging
{
    /// <summary>
    /// A graph of the latest readings of one value against its limits: bars (or a line) in the
    /// pass or fail colour, the limits as lines, and a title strip on the right that the
    /// decorators draw on.
    /// </summary>
    public class TrendGraph : Control, IDecorator
    {
        /// <summary>Readings kept; the oldest goes first.</summary>
        public const int Capacity = 200;

        private readonly List<TrendGraphReading> _readings = new List<TrendGraphReading>();
        private TrendGraphState _state = new TrendGraphState();

        public TrendGraph()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            AutoFontSizeFactor = 70f;
        }

        public event EventHandler<DecoratorEventArgs> Decorators;

        public event EventHandler<DecoratorEventArgs> PreDecorators;

        public event EventHandler<DecoratorEventArgs> PostDecorators;

        public State State
        {
            get { return _state; }
            set { _state = (TrendGraphState)value; Invalidate(); }
        }

        public string Title { get; set; }

        public TrendGraphType TrendGraphType { get; set; }

        /// <summary>Font height as a percentage of a fifth of the control's height.</summary>
        public float AutoFontSizeFactor { get; set; }

        public bool Stretch { get; set; }

        public bool BasicMode { get; set; }

        public bool CanDrag { get; set; }

        public bool DragAlwaysUpper { get; set; }

        public int DragInterval { get; set; }

        public int GrossChgLimit { get; set; }

        public bool UseGrossChgLimit { get; set; }

        public bool IsDataNormalised { get; set; }

        public bool IsDragging { get; set; }

        public bool IsDraggingCommitted { get; set; }

        public bool IsPeakTrend { get; set; }

        public int PeakTarget { get; set; }

        public string RangeUnits { get; set; }

        public void AddReading(TrendGraphReading reading)
        {
            lock (_readings)
            {
                _readings.Add(reading);
                if (_readings.Count > Capacity)
                    _readings.RemoveAt(0);
            }
            Redraw();
        }

        public void Clear()
        {
            lock (_readings)
                _readings.Clear();
            Redraw();
        }

        private void Redraw()
        {
            if (!IsHandleCreated)
                return;
            if (InvokeRequired)
                BeginInvoke(new MethodInvoker(Invalidate));
            else
                Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (Width <= 0 || Height <= 0)
                return;
            TrendGraphState s = _state;
            if (s.Bitmap == null || s.Bitmap.Width != Width || s.Bitmap.Height != Height)
            {
                if (s.Graphics != null)
                    s.Graphics.Dispose();
                if (s.Bitmap != null)
                    s.Bitmap.Dispose();
                s.Bitmap = new Bitmap(Width, Height);
                s.Graphics = Graphics.FromImage(s.Bitmap);
                float size = Math.Max(7f, Math.Min(Height / 8f, Width / 30f) * AutoFontSizeFactor / 100f);
                s.Fonts.YAxis = new Font(FontFamily.GenericSansSerif, size, GraphicsUnit.Pixel);
                s.Fonts.Title = new Font(FontFamily.GenericSansSerif, size, FontStyle.Bold, GraphicsUnit.Pixel);
            }
            Draw(s);
            e.Graphics.DrawImageUnscaled(s.Bitmap, 0, 0);
        }

        private void Draw(TrendGraphState s)
        {
            Graphics g = s.Graphics;
            TrendGraphColors c = s.Colors;
            s.Brushes.YAxis = new SolidBrush(c.Text);
            g.Clear(c.Background);
            s.Positions.SeperatorPosition = (int)(Width - Width / Math.Max(1f, s.Parameters.TitleSpace));
            s.Positions.TitlePosition = s.Positions.SeperatorPosition + 2;
            Raise(PreDecorators, s);

            Rectangle plot = new Rectangle(0, 2, s.Positions.SeperatorPosition - 2, Height - 4);
            s.PlotArea = plot;
            TrendGraphReading[] readings;
            lock (_readings)
                readings = _readings.ToArray();
            int lower = s.Values.LowerLimit, upper = s.Values.UpperLimit;
            if (upper <= lower)
            {
                lower = int.MaxValue;
                upper = int.MinValue;
                foreach (TrendGraphReading r in readings)
                {
                    lower = Math.Min(lower, r.Value1);
                    upper = Math.Max(upper, r.Value1);
                }
                if (readings.Length == 0)
                {
                    lower = 0;
                    upper = 1;
                }
            }
            float margin = Math.Max(1, (upper - lower) / 2f);
            float min = lower - margin, max = upper + margin;
            Func<int, float> y = v => plot.Bottom - (Math.Max(min, Math.Min(max, v)) - min) * plot.Height / (max - min);

            if (plot.Width > 0 && !s.TrendDisabled)
            {
                int slots = Math.Max(10, plot.Width / 6);
                float slot = (float)plot.Width / slots;
                s.SlotWidth = slot;
                int first = Math.Max(0, readings.Length - slots);
                s.FirstReadingIndex = first;
                s.ReadingCount = readings.Length - first;
                float middle = y((lower + upper) / 2);
                PointF previous = PointF.Empty;
                for (int i = first; i < readings.Length; i++)
                {
                    TrendGraphReading r = readings[i];
                    float x = plot.Left + (i - first) * slot;
                    float top = y(r.Value1);
                    using (Brush b = new SolidBrush(r.Pass ? c.Pass : c.Fail))
                    {
                        if (TrendGraphType == TrendGraphType.Line)
                        {
                            PointF p = new PointF(x + slot / 2, top);
                            if (i > first)
                                using (Pen pen = new Pen(c.Pass))
                                    g.DrawLine(pen, previous, p);
                            g.FillEllipse(b, p.X - 2, p.Y - 2, 4, 4);
                            previous = p;
                        }
                        else
                        {
                            float width = Math.Max(1f, slot * s.Parameters.BarRatio);
                            g.FillRectangle(b, x + (slot - width) / 2, Math.Min(top, middle), width, Math.Max(1f, Math.Abs(middle - top)));
                        }
                    }
                }
                using (Pen limits = new Pen(c.Limits) { DashStyle = DashStyle.Dash })
                {
                    g.DrawLine(limits, plot.Left, y(upper), plot.Right, y(upper));
                    g.DrawLine(limits, plot.Left, y(lower), plot.Right, y(lower));
                }
            }
            Raise(Decorators, s);

            using (Pen sep = new Pen(c.Separator))
                g.DrawLine(sep, s.Positions.SeperatorPosition, 0, s.Positions.SeperatorPosition, Height);
            if (!string.IsNullOrEmpty(Title))
                g.DrawString(Title, s.Fonts.Title, s.Brushes.YAxis,
                    new RectangleF(s.Positions.TitlePosition, 0, Width - s.Positions.TitlePosition, Height), ImagingOps.MiddleLeft);
            Raise(PostDecorators, s);
        }

        private void Raise(EventHandler<DecoratorEventArgs> handler, State s)
        {
            if (handler != null)
                handler(this, new DecoratorEventArgs(s));
        }
    }
}
