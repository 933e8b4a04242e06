/*
 * Draws a live intensity grid of columns by voltage bins into an off-screen bitmap, which OnPaint
 * stretches over the control. Plots arrive either from the connection's ObjectParsed event on that
 * connection's thread or as a Draw replay. Parse writes their intensities into _grid and queues a
 * brush and rectangle per run. OnObjectParsedInvoked then paints the queue onto the bitmap,
 * redraws grid lines, stores the received plots as history and repaints. Initialize must run
 * before any plot or mouse move because it builds the cell geometry and the bitmap. Moving the
 * mouse highlights the cell under the pointer and reports its stored intensity and bin voltage.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Talrenix.Communications;
using Talrenix.Lpa.Protocol;

#endregion

namespace Talrenix.Lpa.Realtime
{
	public class RealtimeCcdControl : Control
	{
		public event MouseIntensityChangedEventHandler MouseIntensityChanged;
		public event System.EventHandler SampleCollected;
		private Bitmap _bitmap;
		/// <summary>
		/// Filled by Parse and drained by OnObjectParsedInvoked. It is locked because the two can
		/// run on different threads.
		/// </summary>
		private Queue<Pair<Brush, RectangleF>> _queue=new Queue<Pair<Brush,RectangleF>>();
		private Graphics _graphics;
		private double[] _voltages;
		private Connection _connection;
		private RectangleF[,] _rectangles;
		private Rectangle _sourceRectangle;
		/// <summary>
		/// Plots received since the last flush; each flush moves them into _memory as one array.
		/// </summary>
		private List<RealtimePlotResponse> _plotmemory=new List<RealtimePlotResponse>();
		private bool _drawgrid=true;
		private bool _freeze;
		
		struct MouseCursor
		{
			public byte Intensity;
			public int X;
			public int Y;
		}

		public bool Freeze
		{
			get
			{
				return _freeze;
			}
			set
			{
				_freeze = value;
			}
		}
		public bool DrawGrid
		{
			get
			{
				return _drawgrid;
			}
			set
			{
				_drawgrid = value;
			}
		}
		/// <summary>
		/// History of flushed batches. The oldest batch is removed once the count exceeds 10, so it
		/// holds at most 11.
		/// </summary>
		private List<RealtimePlotResponse[]> _memory=new List<RealtimePlotResponse[]>();
		public List<RealtimePlotResponse[]> GenerateMemory()
		{
			// GetRange returns a new list, so callers cannot change _memory itself, but the plot
			// arrays inside are shared.
			return _memory.GetRange(0, _memory.Count);
		}
		private byte[,] _grid;
		private int _xgrid;
		private int _ygrid;
		private Pen _gridpen;
		private Action<bool> _delObjectParsedInvoked;
		public RealtimeCcdControl(Connection c)
		{
			Cursor=Cursors.Cross;
			_connection=c;
			_bitmap = new Bitmap(1, 1);
			_graphics = Graphics.FromImage(_bitmap);
			
			// The stored delegate is what OnObjectParsed hands to BeginInvoke to reach the UI
			// thread.
			_delObjectParsedInvoked = OnObjectParsedInvoked;
			if(c!=null)
			{
				c.ObjectParsed -= OnObjectParsed;
				c.ObjectParsed += OnObjectParsed;
			}
			_gridpen = new Pen(Color.FromArgb(230, 230, 230));
		}
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			
			_gridpen.Dispose();
			
			if(_connection!=null)
			{
				_connection.ObjectParsed -= OnObjectParsed;
			}
		}

		/// <param name="xcount">The number of weedges or x grid boxes</param>
		/// <param name="voltages"> An Array of the voltages of each bin</param>
		public void Initialize(int xcount, double[] voltages)
		{

            // Each column is 5 px wide. Each bin is voltages[y]*5 px tall, stacked downward from
            // Y=0. For voltages {1, 2.5}: bin 0 has Y 0 and height 5, bin 1 has Y 5 and height
            // 12.5, and the bitmap height is Math.Round(17.5) = 18.
            int xsize = 5;
            int ysize = xsize; //weedgeHeight
            
            _voltages = voltages;
            _xgrid = xcount;
            _ygrid = voltages.Length;
            _rectangles = new RectangleF[_xgrid, _ygrid];
            _grid = new byte[_xgrid, _ygrid];
			float height = 0;
			for(int x = 0; x < _xgrid; x++)
			{
				float bottom = 0;
				for(int y = 0; y < _ygrid; y++)
				{
                    _rectangles[x, y].Height = (float)(voltages[y] * ysize);
                    _rectangles[x, y].Width = xsize;
                    _rectangles[x, y].X = x * xsize;
					_rectangles[x, y].Y = bottom;
					bottom += _rectangles[x, y].Height;
				}
               
                // Every column has the same bin heights, so the last column's total is the bitmap
                // height.
                height = bottom;
			}
			
            _bitmap = new Bitmap(xcount * xsize, (int)Math.Round(height));
			_graphics = Graphics.FromImage(_bitmap);
			_sourceRectangle=new Rectangle(0,0,_bitmap.Width,_bitmap.Height);
			_graphics.Clear(Color.White);
			DrawGridLines();
		}
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
            // OnPaint stretches the bitmap to the client area, so pointer coordinates are scaled
            // in proportion to get bitmap pixels.
            float fx = (float)e.X / (float)Width;
            float fy = (float)e.Y / (float)Height;
            int px = (int)(fx * _bitmap.Width);
            int py = (int)(fy * _bitmap.Height);
            Point p = new Point(px, py);
			//clear the current cursor
			_graphics.FillRectangle(ColorIntensity.Of(_previousCursor.Intensity), _rectangles[_previousCursor.X, _previousCursor.Y]);
			// Restores the previously highlighted cell to its saved intensity colour before the
			// scan looks for the new cell.
			DrawRectangle(_rectangles[_previousCursor.X, _previousCursor.Y]);
			//set the new cursor
			for(int x = 0; x < _xgrid; x++)
			{
				for(int y = 0; y < _ygrid; y++)
				{
					if(_rectangles[x, y].Contains(p))
					{
						_previousCursor.Intensity = _grid[x, y];
						_previousCursor.X = x;
						_previousCursor.Y = y;
						
						// Intensity 255 selects the cursor brush in ColorIntensity.
						_graphics.FillRectangle(ColorIntensity.Of(255), _rectangles[x, y]);
						DrawRectangle(_rectangles[x, y]);
					}
				}
			}
			if(MouseIntensityChanged!=null)
			{
				// Raised on every move. If the pointer is over no cell, it reports the last
				// highlighted cell again.
				MouseIntensityChanged(_previousCursor.Intensity,_previousCursor.X,_previousCursor.Y,_voltages[_previousCursor.Y]);
			}
			Invalidate();
		}
		private void DrawRectangle(RectangleF r)
		{
			if(this._drawgrid)
			{
				_graphics.DrawRectangle(_gridpen, r.X, r.Y, r.Width, r.Height);
			}
		}
		MouseCursor _previousCursor;
		
		/// <summary>
		/// Left empty because OnPaint covers the whole client rectangle with the bitmap, so erasing
		/// first would only flicker.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
            e.Graphics.DrawImage(_bitmap, ClientRectangle, _sourceRectangle, GraphicsUnit.Pixel);
		}
		
		/// <summary>
		/// Replays plots on the caller's thread and passes overrideDraw true, so they paint even
		/// while Freeze is set. Refreshing the cursor's saved intensity lets the next mouse move
		/// restore the replayed colour.
		/// </summary>
		public void Draw(RealtimePlotResponse[] plots)
		{
			foreach(RealtimePlotResponse plot in plots)
			{
				Parse(plot);
			}
			_previousCursor.Intensity=_grid[_previousCursor.X, _previousCursor.Y];
			OnObjectParsedInvoked(true);
		}
		
		/// <summary>
		/// Runs on the connection's thread. A plot with Column 127 triggers a flush on the UI
		/// thread through BeginInvoke with overrideDraw false, so Freeze can suppress painting.
		/// </summary>
		private void OnObjectParsed(object sender, object obj)
		{
			RealtimePlotResponse plot = obj as RealtimePlotResponse;
			if(plot!=null)
			{
				lock(_plotmemory)
				{
					_plotmemory.Add(plot);
				}

				Parse(plot);
				if(plot.Column==127)
				{
					this.BeginInvoke(_delObjectParsedInvoked, false);
				}
			}
		}
		private void OnObjectParsedInvoked(bool overrideDraw)
		{
			lock(_queue)
			while(_queue.Count>0)
			{
				Pair<Brush, RectangleF> brush = _queue.Dequeue();
				// While frozen, queued rectangles are thrown away rather than kept, yet the plots
				// are still stored as history below.
				if(!_freeze|| overrideDraw)
					_graphics.FillRectangle(brush.A, brush.B);
			}
			DrawGridLines();
			lock(_plotmemory)
			{
				if(_memory.Count>10)
				{
					_memory.RemoveAt(0);
				}
				if(_plotmemory.Count>0)
				{
					_memory.Add(_plotmemory.ToArray());
					_plotmemory.Clear();
				}
			}

			if(SampleCollected!=null)
			{
				SampleCollected(this, null);
			}
			Invalidate();
		}
		private void DrawGridLines()
		{
			if(this._drawgrid)
			{
				for(int x = 0; x < _xgrid; x++)
				{
					// Vertical lines sit at each column's left edge and horizontal lines at each
					// bin's top edge, all taken from column 0 or bin 0 geometry.
					RectangleF r = _rectangles[x, 0];
					_graphics.DrawLine(_gridpen, r.X, 0, r.X, _bitmap.Height);
				}
				for(int y = 0; y < _ygrid; y++)
				{
					RectangleF r = _rectangles[0, y];
					_graphics.DrawLine(_gridpen, 0, r.Y, _bitmap.Width, r.Y);
				}
			}
		}
			
		/// <summary>
		/// PlotData is a run-length list filled from the bottom bin upward. j tracks _grid writes
		/// and i tracks the bottom bin of the current run. With 4 bins and runs (Count 2, Value 3)
		/// then (Count 1, Value 5): bins 3 and 2 get 3, bin 1 gets 5, and two rectangles are
		/// queued.
		/// </summary>
		private void Parse(RealtimePlotResponse plot)
		{
			int x = plot.Column;
			int i = _ygrid - 1;
			int j = _ygrid - 1;
			foreach(var data in plot.PlotData)
			{
				int count = data.Count;
				if(count==0)
				{
					count=1;
				}
				for(int k=0;k<data.Count; k++)
				{
					_grid[x, j] = data.Value;
					j--;
				}
	
				Pair<Brush, RectangleF> pair=new Pair<Brush, RectangleF>();
				pair.A=ColorIntensity.Of(data.Value);
                // A run with Count 0 queues its brush with an empty default rectangle, which
                // paints nothing, and leaves i unchanged.
                if (data.Count > 0)
                {
                    // The rectangle spans from the top of bin i-count+1 to the bottom of bin i.
                    pair.B = new RectangleF(_rectangles[x, i].X, _rectangles[x, i - count + 1].Y, _rectangles[x, i].Width, (_rectangles[x, i].Y + _rectangles[x, i].Height) - (_rectangles[x, i - count + 1].Y));
                }
				// Replays on the UI thread and live plots on the connection's thread share the queue.
				lock(_queue)
					_queue.Enqueue(pair);
				i-=data.Count;
			}
		}
	}
	/// <summary>
	/// Maps an intensity byte to a brush and caches each brush the first time it is asked for.
	/// Values 0 to 7 give a graded scale, 255 gives the cursor colour, and every other value gives
	/// black.
	/// </summary>
	public static class ColorIntensity
	{
		private static readonly Dictionary<byte, Brush> _brushes=new Dictionary<byte, Brush>();
		public static Brush Of(byte index)
		{
			if(!_brushes.ContainsKey(index))
			{
				_brushes[index]=BrushOf(index);
			}
			return _brushes[index];
		}
		private static Brush BrushOf(byte index)
		{
			switch(index)
			{
				case 0: // White 
					{
						return Brushes.White;
					}
				case 1: //Yellow
					{
						return Brushes.Yellow;
					}
				case 2: //Light Orange
					{
						return Brushes.Gold;
					}
				case 3: //Orange
					{
						return Brushes.Orange;
					}
				case 4: //Dark Orange
					{
						return Brushes.DarkOrange;
					}
				case 5: //Orange Red
					{
						return Brushes.OrangeRed;
					}
				case 6: //Maroon
					{
						return Brushes.Maroon;
					}
				case 7: //Light Black
					{
						// The only brush created rather than taken from Brushes; the cache means
						// it is built once.
						return new SolidBrush( Color.FromArgb(64,0,0));
					}
				case 255: //Mouse Cursor
					{
						return Brushes.Aqua; 
					}
				default://Black
					{
						return Brushes.Black; 
					}
			}
		}
	}
}
