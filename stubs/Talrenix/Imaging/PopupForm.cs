// Stand-in for the maker's Talrenix.Imaging library, which can't be had:
// rewritten from its callers in 001, 002 and 003.
using System;
using System.Drawing;
using System.Windows.Forms;
using Talrenix.PcControls;

namespace Talrenix.Imaging
{
    /// <summary>
    /// A small window that stays on top of the others and hosts a popup view. It keeps its
    /// place, size, opacity and the view's buttons in its settings; the view's "other size"
    /// switches between the place and size in PopupLocation/PopupSize and those in
    /// PopupLocation2/PopupSize2.
    /// </summary>
    public class PopupForm : Form
    {
        private readonly IPopupControl _view;
        private readonly IPopupSettings _settings;
        private bool _switching;
        private bool _terminating;

        public PopupForm(IPopupControl view, IPopupSettings settings, EventHandler expanded, EventHandler loadProfile)
        {
            _view = view;
            _settings = settings;

            Text = view.Control.ToString();
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            TopMost = true;
            ShowInTaskbar = false;
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new Size(100, 80);
            if (!settings.PopupSize.IsEmpty)
                Size = settings.PopupSize;

            view.Control.Dock = DockStyle.Fill;
            Controls.Add(view.Control);
            view.ButtonsVisible = settings.ShowButtons;
            double opacity = Math.Max(0.1, Math.Min(1.0, settings.PopupOpacity));
            AllowTransparency = opacity < 1.0;
            Opacity = opacity;
            view.SetOpacity(opacity);

            view.OtherSizeChanged += OnOtherSizeChanged;
            if (expanded != null)
                view.Expanded += expanded;
            if (loadProfile != null)
                view.LoadProfile += loadProfile;
        }

        /// <summary>The settings that the popup keeps its state in.</summary>
        public IPopupSettings PopupSettings
        {
            get { return _settings; }
        }

        /// <summary>
        /// Keeps the popup's state in its settings and closes it. With save the closing is kept
        /// too (UsePopup becomes false); without, UsePopup stays, so the popup comes back when
        /// its device does.
        /// </summary>
        public void Terminate(bool save)
        {
            if (IsDisposed)
                return;
            _terminating = true;
            StoreState();
            if (save)
                _settings.UsePopup = false;
            Close();
            if (!IsDisposed)
                Dispose();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // A place saved on a screen that is gone puts the popup on the primary screen.
            if (StartPosition == FormStartPosition.Manual && !OnAnyScreen(Bounds))
            {
                Rectangle area = Screen.PrimaryScreen.WorkingArea;
                Location = new Point(area.Left + (area.Width - Width) / 2, area.Top + (area.Height - Height) / 2);
            }
        }

        protected override void OnResizeEnd(EventArgs e)
        {
            base.OnResizeEnd(e);
            StoreBounds();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (e.Cancel || _terminating)
                return;
            StoreState();
            // Closed by the user rather than by its owner: it stays closed.
            if (e.CloseReason == CloseReason.UserClosing)
                _settings.UsePopup = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _view.OtherSizeChanged -= OnOtherSizeChanged;
            base.Dispose(disposing);
        }

        private void OnOtherSizeChanged(object sender, EventArgs e)
        {
            if (WindowState != FormWindowState.Normal)
                return;
            _switching = true;
            try
            {
                if (_view.IsOtherSize)
                {
                    _settings.PopupLocation = Location;
                    _settings.PopupSize = Size;
                    Apply(_settings.PopupLocation2, _settings.PopupSize2);
                }
                else
                {
                    _settings.PopupLocation2 = Location;
                    _settings.PopupSize2 = Size;
                    Apply(_settings.PopupLocation, _settings.PopupSize);
                }
            }
            finally
            {
                _switching = false;
            }
        }

        /// <summary>An empty point or size leaves the current one.</summary>
        private void Apply(Point location, Size size)
        {
            Rectangle bounds = new Rectangle(location.IsEmpty ? Location : location, size.IsEmpty ? Size : size);
            if (OnAnyScreen(bounds))
                Bounds = bounds;
            else
                Size = bounds.Size;
        }

        private void StoreState()
        {
            StoreBounds();
            _settings.PopupOpacity = Opacity;
            _settings.ShowButtons = _view.ButtonsVisible;
        }

        /// <summary>The place and size go to the pair that the view's size uses.</summary>
        private void StoreBounds()
        {
            if (_switching || WindowState != FormWindowState.Normal || !IsHandleCreated)
                return;
            if (_view.IsOtherSize)
            {
                _settings.PopupLocation2 = Location;
                _settings.PopupSize2 = Size;
            }
            else
            {
                _settings.PopupLocation = Location;
                _settings.PopupSize = Size;
            }
        }

        private static bool OnAnyScreen(Rectangle bounds)
        {
            foreach (Screen screen in Screen.AllScreens)
                if (screen.WorkingArea.IntersectsWith(bounds))
                    return true;
            return false;
        }
    }
}
