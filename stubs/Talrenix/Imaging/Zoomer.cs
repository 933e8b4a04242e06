// Stand-in for the maker's Talrenix.Imaging library, which can't be had:
// rewritten from its callers in 001, 002 and 003.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Talrenix.Imaging
{
    /// <summary>
    /// Shows a control enlarged: the control itself moves into a window that fills most of its
    /// screen, where it goes on drawing live, and goes back to its place when the window closes
    /// (Escape, a double-click on the control, or the close box).
    /// </summary>
    public static class Zoomer
    {
        private static readonly Dictionary<Form, Session> _sessions = new Dictionary<Form, Session>();

        /// <summary>Shows the control enlarged and returns when the zoom window is closed.</summary>
        public static void Zoom(Control control)
        {
            Placement placement = new Placement(control);
            Form owner = control.TopLevelControl as Form;
            Rectangle area = Screen.FromControl(control).WorkingArea;
            using (Form zoom = new Form())
            {
                zoom.Text = Caption(control);
                zoom.StartPosition = FormStartPosition.Manual;
                zoom.Bounds = Rectangle.Inflate(area, -area.Width / 20, -area.Height / 20);
                zoom.ShowInTaskbar = false;
                zoom.MinimizeBox = false;
                zoom.KeyPreview = true;
                zoom.KeyDown += delegate(object sender, KeyEventArgs e)
                {
                    if (e.KeyCode == Keys.Escape)
                        zoom.Close();
                };
                EventHandler close = delegate { zoom.Close(); };
                try
                {
                    // A zoom asked for by a click or double-click must not leave the mouse held.
                    control.Capture = false;
                    control.Parent = zoom;
                    control.Dock = DockStyle.Fill;
                    control.DoubleClick += close;
                    if (owner != null && owner.Visible)
                        zoom.ShowDialog(owner);
                    else
                        zoom.ShowDialog();
                }
                finally
                {
                    control.DoubleClick -= close;
                    placement.Restore();
                }
            }
        }

        /// <summary>
        /// Turns the form's mouse into a zoom tool: the next mouse press on one of the controls
        /// (or on anything inside one) zooms that control. A press anywhere else on the form,
        /// Escape, or leaving or closing the form ends the tool without a zoom.
        /// </summary>
        public static void OnMouseDown(Form form, Control[] controls)
        {
            OnMouseDown(form, controls, null);
        }

        /// <summary>As OnMouseDown(form, controls); finished is called (with the form) once the tool has ended and any zoom has closed.</summary>
        public static void OnMouseDown(Form form, Control[] controls, EventHandler finished)
        {
            Session old;
            if (_sessions.TryGetValue(form, out old))
                old.Cancel();
            Session session = new Session(form, controls ?? new Control[0], finished);
            _sessions[form] = session;
            session.Begin();
        }

        private static string Caption(Control control)
        {
            TrendGraph graph = control as TrendGraph;
            if (graph != null && !string.IsNullOrEmpty(graph.Title))
                return graph.Title;
            if (!string.IsNullOrEmpty(control.Text))
                return control.Text;
            Form form = control.FindForm();
            return form != null ? form.Text : control.Name;
        }

        /// <summary>Where a control sits in its parent, to put it back there.</summary>
        private sealed class Placement
        {
            private readonly Control _control;
            private readonly Control _parent;
            private readonly int _index;
            private readonly DockStyle _dock;
            private readonly AnchorStyles _anchor;
            private readonly Rectangle _bounds;
            private readonly TableLayoutPanelCellPosition _cell;
            private readonly int _columnSpan;
            private readonly int _rowSpan;

            internal Placement(Control control)
            {
                _control = control;
                _parent = control.Parent;
                _dock = control.Dock;
                _anchor = control.Anchor;
                _bounds = control.Bounds;
                if (_parent == null)
                    return;
                _index = _parent.Controls.GetChildIndex(control);
                TableLayoutPanel table = _parent as TableLayoutPanel;
                if (table != null)
                {
                    _cell = table.GetPositionFromControl(control);
                    _columnSpan = table.GetColumnSpan(control);
                    _rowSpan = table.GetRowSpan(control);
                }
            }

            internal void Restore()
            {
                if (_control.IsDisposed)
                    return;
                if (_parent != null)
                    _parent.SuspendLayout();
                _control.Parent = null;
                if (_dock != DockStyle.None)
                {
                    _control.Dock = _dock;
                }
                else
                {
                    _control.Dock = DockStyle.None;
                    _control.Anchor = _anchor;
                    _control.Bounds = _bounds;
                }
                if (_parent == null || _parent.IsDisposed)
                    return;
                _parent.Controls.Add(_control);
                _parent.Controls.SetChildIndex(_control, _index);
                TableLayoutPanel table = _parent as TableLayoutPanel;
                if (table != null)
                {
                    table.SetCellPosition(_control, _cell);
                    table.SetColumnSpan(_control, _columnSpan);
                    table.SetRowSpan(_control, _rowSpan);
                }
                _parent.ResumeLayout(true);
            }
        }

        /// <summary>One use of the zoom tool on a form.</summary>
        private sealed class Session
        {
            private readonly Form _form;
            private readonly Control[] _targets;
            private readonly EventHandler _finished;
            private readonly List<Control> _hooked = new List<Control>();
            private readonly Dictionary<Control, Cursor> _cursors = new Dictionary<Control, Cursor>();
            private bool _keyPreview;
            private bool _active;

            internal Session(Form form, Control[] targets, EventHandler finished)
            {
                _form = form;
                _targets = targets;
                _finished = finished;
            }

            internal void Begin()
            {
                _active = true;
                Hook(_form);
                _keyPreview = _form.KeyPreview;
                _form.KeyPreview = true;
                _form.KeyDown += OnKeyDown;
                _form.Deactivate += OnLeave;
                _form.FormClosed += OnLeave;
                foreach (Control target in _targets)
                    if (target != null && !_cursors.ContainsKey(target))
                    {
                        _cursors[target] = target.Cursor;
                        target.Cursor = Cursors.Cross;
                    }
            }

            internal void Cancel()
            {
                if (End())
                    Finish();
            }

            private void Hook(Control control)
            {
                control.MouseDown += OnMouseDown;
                _hooked.Add(control);
                foreach (Control child in control.Controls)
                    Hook(child);
            }

            /// <summary>Undoes Begin; false when it was undone already.</summary>
            private bool End()
            {
                if (!_active)
                    return false;
                _active = false;
                foreach (Control control in _hooked)
                    control.MouseDown -= OnMouseDown;
                _hooked.Clear();
                _form.KeyDown -= OnKeyDown;
                _form.Deactivate -= OnLeave;
                _form.FormClosed -= OnLeave;
                _form.KeyPreview = _keyPreview;
                foreach (KeyValuePair<Control, Cursor> pair in _cursors)
                    if (!pair.Key.IsDisposed)
                        pair.Key.Cursor = pair.Value;
                _cursors.Clear();
                Session current;
                if (_sessions.TryGetValue(_form, out current) && current == this)
                    _sessions.Remove(_form);
                return true;
            }

            private void Finish()
            {
                if (_finished != null)
                    _finished(_form, EventArgs.Empty);
            }

            private Control FindTarget(Control control)
            {
                for (Control c = control; c != null; c = c.Parent)
                    if (Array.IndexOf(_targets, c) >= 0)
                        return c;
                return null;
            }

            private void OnMouseDown(object sender, MouseEventArgs e)
            {
                if (!End())
                    return;
                Control target = e.Button == MouseButtons.Left ? FindTarget(sender as Control) : null;
                if (target == null || !target.Visible || _form.IsDisposed || !_form.IsHandleCreated)
                {
                    Finish();
                    return;
                }
                // The zoom waits until the press is over, so the zoom window does not open
                // while the control still holds the mouse.
                _form.BeginInvoke(new MethodInvoker(delegate
                {
                    try
                    {
                        if (!target.IsDisposed)
                            Zoom(target);
                    }
                    finally
                    {
                        Finish();
                    }
                }));
            }

            private void OnKeyDown(object sender, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Escape)
                {
                    e.Handled = true;
                    Cancel();
                }
            }

            private void OnLeave(object sender, EventArgs e)
            {
                Cancel();
            }
        }
    }
}
