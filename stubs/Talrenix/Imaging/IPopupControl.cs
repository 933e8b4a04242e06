// Stand-in for the maker's Talrenix.Imaging library, which can't be had:
// rewritten from its callers in 001, 002 and 003.
using System;
using System.Windows.Forms;

namespace Talrenix.Imaging
{
    /// <summary>A view that a PopupForm hosts.</summary>
    public interface IPopupControl
    {
        /// <summary>The control that the popup shows.</summary>
        UserControl Control { get; }

        /// <summary>Whether the view asks for the popup's other size and place.</summary>
        bool IsOtherSize { get; }

        /// <summary>Whether the view shows its buttons.</summary>
        bool ButtonsVisible { get; set; }

        /// <summary>Raised when IsOtherSize changes.</summary>
        event EventHandler OtherSizeChanged;

        /// <summary>Raised when the user asks for the full window of the view's device.</summary>
        event EventHandler Expanded;

        /// <summary>Raised when the user asks to load a profile.</summary>
        event EventHandler LoadProfile;

        /// <summary>Shows the popup's opacity (0.1 to 1) on the view's own control for it.</summary>
        void SetOpacity(double value);

        /// <summary>Shows or hides the view's button that locks the popup in place.</summary>
        void ShowLockButton(bool show);

        /// <summary>Shows the name of the current profile on the view.</summary>
        void SetProfileName(string name);
    }
}
