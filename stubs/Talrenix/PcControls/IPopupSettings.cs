// Stand-in for the maker's Talrenix.PcControls library, which can't be had:
// rewritten from its callers in 001, 002 and 003.
using System.Drawing;

namespace Talrenix.PcControls
{
    /// <summary>Where and how a popup window shows; kept with the device's settings.</summary>
    public interface IPopupSettings
    {
        bool UsePopup { get; set; }

        Point PopupLocation { get; set; }

        Size PopupSize { get; set; }

        double PopupOpacity { get; set; }

        bool ShowButtons { get; set; }

        Size PopupSize2 { get; set; }

        Point PopupLocation2 { get; set; }

        bool ReversePlot { get; set; }

        bool ReversePlot2 { get; set; }
    }
}
