/*
 * Draws three stacked traces (firing pulse, learn pulse and mask) for a window of samples into an
 * off-screen bitmap and copies it to the screen. The shared state holds the window (SampleStart,
 * SampleCount) and the trace heights. RefreshLines rebuilds the cached point arrays from the
 * window, and OnPaint draws the pre-decorators, drag highlight, lines, decorators and
 * post-decorators in that order. A mouse drag selects a range and raises Dragged on release. With
 * LockPosition set, drags are measured against the whole list instead of the current window.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using Talrenix.Imaging;
using Talrenix.Lpa.Protocol;

namespace Talrenix.Lpa.Realtime
{
	public class RealtimeViewControl : Control, IDecorator
	{
		#region Public members

		public event EventHandler<RealtimeDraggedEventArgs> Dragged;

		public event EventHandler<DecoratorEventArgs> Decorators;

		public event EventHandler<DecoratorEventArgs> PostDecorators;

		public event EventHandler<DecoratorEventArgs> PreDecorators;

		public State State
		{
			get { return _state; }
		}

		public bool LockPosition
		{
			get { return _lockPosition; }
			set { _lockPosition = value; }
		}

		public bool CanDrag
		{
			get { return _canDrag; }
			set { _canDrag = value; }

		}

		public RealtimeViewControl()
			: this(new RealtimeViewState()) { }

		/// <summary>
		/// The live preview keeps only the newest 1000 points.
		/// </summary>
		public const int PreviewCount = 1000;
		List<RealtimeSample> _samples = new List<RealtimeSample>();
		Rectangle _rect = Rectangle.Empty;
		public RealtimeViewControl(RealtimeViewState state)
		{
			_state = state;
			_dea = new DecoratorEventArgs(_state);
		}

		/// <summary>
		/// A zero-sized control is skipped because a Bitmap needs a positive size. Traces sit at
		/// quarter heights: a height of 400 gives 100, 200 and 300, with a tick of 20.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);

			if (Width <= 0 || Height <= 0)
				return;
				
			if (_state.Bitmap != null)
				_state.Bitmap.Dispose();

			if (_state.Graphics != null)
				_state.Graphics.Dispose();

			_state.Bitmap = new Bitmap(Width, Height);
			_state.Graphics = Graphics.FromImage(_state.Bitmap);

			_state.YFiringPulse = Height / 4; //FiringPulse  ----|____|-|__|--|___|----|_|__
			_state.YLearnPulse = (Height / 4) * 2;  //LearnPulse ___________-|____|-|__|--|_--|---
			_state.YMask = (Height / 4) * 3; //Mask ----|I|---|--IIIIIII---------IIIII---II-
			_state.YTickHeight = Height / 20;

			RefreshLines();
		}

		public void ClearSamples()
		{
			_samples.Clear();
			_state.SampleCount = 0;
			_state.SampleStart = 0;
		}

		/// <summary>
		/// The oldest points are dropped first, so the list never grows past PreviewCount.
		/// </summary>
		public void AddSamplePreview(RealtimeSample s) //for instant-previews
		{
			_samples.Add(s);
			while (_samples.Count > PreviewCount)
				_samples.RemoveAt(0);

			_state.SampleCount = _samples.Count;
		}

		public void AddSample(RealtimeSample s)
		{
			_samples.Add(s);
			_state.SampleCount = _samples.Count;
		}

		internal void LoadAll()
		{
			LoadComplete(_samples);
		}
		public void LoadComplete(List<RealtimeSample> samples)
		{
			LoadComplete(samples, 0, samples.Count);
		}
		/// <summary>
		/// Keeps the caller's list by reference. index plus count must fit inside samples, because
		/// the line builders read SampleStart + i.
		/// </summary>
		public void LoadComplete(List<RealtimeSample> samples, int index, int count)
		{
			_samples = samples;
			_state.SampleStart = index;
			_state.SampleCount = count;
			RefreshLines();
		}

		/// <summary>
		/// Taking the minimum and the absolute difference lets the drag run in either direction.
		/// </summary>
		public void SetHighlight(int x1, int x2)
		{
			_rect.X = Math.Min(x1, x2);
			_rect.Y = 0;
			_rect.Height = Height;
			_rect.Width = Math.Abs(x1 - x2);
			Invalidate();
		}

		/// <summary>
		/// Maps a sample range to pixels: width 500 with 1000 samples, index 200 and count 100,
		/// gives 100 to 150.
		/// </summary>
		public void SetHighlight(RealtimeDraggedEventArgs e)
		{
			int x1 = (Width * e.Index) / _samples.Count;
			int x2 = (Width * (e.Index + e.Count)) / _samples.Count;
			SetHighlight(x1, x2);
		}

		internal void HighlightAll()
		{
			SetHighlight(0, Width);
		}

		/// <summary>
		/// Sets the window from the drag relative to the range captured at mouse-down. For example,
		/// width 500, base count 1000, start 0, and a highlight at X 100 with width 50 gives start
		/// 200 and count 100. The count is kept at 3 or more and within the list.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);

			if(_mousedown && _canDrag)
			{
				_xmouse2 = e.X;
				if (_xmouse1 < 0) _xmouse1 = 0;
				if (_xmouse2 < 0) _xmouse2 = 0;
				if (_xmouse1 > Width) _xmouse1 = Width;
				if (_xmouse2 > Width) _xmouse2 = Width;
				
				SetHighlight(_xmouse1, _xmouse2);

				_state.SampleStart = (_dragBeginSampleCount * _rect.X) / Width;
				_state.SampleStart += _dragBeginSampleStart;
				_state.SampleCount = (_dragBeginSampleCount * _rect.Width) / Width;
				if (_state.SampleCount < 3) _state.SampleCount = 3;
				if (_state.SampleCount > _samples.Count) _state.SampleCount = _samples.Count;
				if (_state.SampleStart + _state.SampleCount > _samples.Count)
					_state.SampleStart = _samples.Count - _state.SampleCount;
			}
		}

		int _dragBeginSampleCount, _dragBeginSampleStart;
		int _xmouse1, _xmouse2;
		bool _mousedown = false;
		/// <summary>
		/// When locked, the drag is measured against the whole list from 0; otherwise against the
		/// current window, so dragging inside a zoomed view zooms in further.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);

			if (_canDrag)
			{
				_mousedown = true;
				_xmouse1 = e.X;
				if (_lockPosition)
				{
					_dragBeginSampleCount = _samples.Count;
					_dragBeginSampleStart = 0;
				}
				else
				{
					_dragBeginSampleCount = _state.SampleCount;
					_dragBeginSampleStart = _state.SampleStart;
				}
			}
		}

		/// <summary>
		/// An unlocked view redraws with the new window and drops its highlight. A locked view
		/// keeps the rectangle as a marker. Dragged fires on every release while dragging is
		/// allowed, even without any movement.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);

			if (_canDrag)
			{
				_mousedown = false;
				if (!_lockPosition)
				{
					RefreshLines();
					_rect = Rectangle.Empty;
				}

				if (Dragged != null)
					Dragged(this, new RealtimeDraggedEventArgs(_state.SampleStart, _state.SampleCount, _samples));

				Invalidate();
			}
		}

		/// <summary>
		/// The bitmap covers the whole control, so background painting is skipped.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}
		/// <summary>
		/// Everything is drawn into the state bitmap first and copied once at the end.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			_state.Graphics.Clear(_state.Colors.Background);

			if (PreDecorators != null)
				PreDecorators.Invoke(this, _dea);

			if (_rect.Width > 0)
				_state.Graphics.FillRectangle(_state.Brushes.Dragging, _rect);

			DrawLines();

			if (Decorators != null)
				Decorators.Invoke(this, _dea);

			if (PostDecorators != null)
				PostDecorators.Invoke(this, _dea);

			e.Graphics.DrawImage(_state.Bitmap, 0, 0);
		}

		/// <summary>
		/// Lines are recomputed only here, so anyone who changes samples or the window must call
		/// this to see the change.
		/// </summary>
		public void RefreshLines()
		{
			_pointsFP = GetFiringPulseLines();
			_pointsLP = GetLearnPulseLines();
			_pointsMask = GetMaskLines();
			Invalidate();
		}

		#endregion


		DecoratorEventArgs _dea;

		RealtimeViewState _state;
		bool _lockPosition = false;
		bool _canDrag = false;

		//Lines cache (for optimizations)
		Point[] _pointsFP;
		Point[] _pointsLP;
		Point[] _pointsMask;

		void DrawLines()
		{
			if (_pointsFP.Length > 1)
				_state.Graphics.DrawLines(_state.Pens.FiringPulse, _pointsFP);
			if (_pointsLP.Length > 1)
				_state.Graphics.DrawLines(_state.Pens.LearnPulse, _pointsLP);
			if (_pointsMask.Length > 1)
				_state.Graphics.DrawLines(_state.Pens.MaskPulse, _pointsMask);
		}

		/// <summary>
		/// Each sample maps to x = i * Width / SampleCount and is raised by YTickHeight when the
		/// bit is set. With width 500 and 1000 samples, i = 10 lands at x = 5.
		/// </summary>
		private Point[] GetFiringPulseLines()
		{
			Point[] points = new Point[_state.SampleCount];
			for (int i = 0; i < points.Length; i++)
			{
				int y = _state.YFiringPulse;
				if (_samples[_state.SampleStart + i].FiringPulse)
					y -= _state.YTickHeight;

				points[i] = new Point((i * Width) / _state.SampleCount, y);
			}
			return points;
		}

		private Point[] GetLearnPulseLines()
		{
			Point[] points = new Point[_state.SampleCount];
			for (int i = 0; i < points.Length; i++)
			{
				int y = _state.YLearnPulse;
				if (_samples[_state.SampleStart + i].LearnPulse)
					y -= _state.YTickHeight;

				points[i] = new Point((i * Width) / _state.SampleCount, y);
			}
			return points;
		}

		private Point[] GetMaskLines()
		{
			Point[] points = new Point[_state.SampleCount];
			for (int i = 0; i < points.Length; i++)
			{
				int y = _state.YMask;
				// Any mask value other than None raises the trace.
				if (_samples[_state.SampleStart + i].Mask != RTMask.None)
					y -= _state.YTickHeight;

				points[i] = new Point((i * Width) / _state.SampleCount, y);
			}
			return points;
		}
	}
}
