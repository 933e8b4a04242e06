/*
 * Declares the profile contract, which holds global settings and arrays of output, input and
 * tolerance settings and images, plus the enums that configure relays and inputs.
 */
using System.Drawing;
namespace Talrenix.Lpa.Protocol {
    public interface ILpaProfile {
        GlobalSettings Global { get; set; }
        OutputSettings[] Outputs { get; }
        InputSettings[] Inputs { get; }
        MeasurementsSettings[] Tolerances { get; }
        Bitmap[] Images { get; }
    }

    /// <summary>
    /// This enum is byte-backed, so each value fits in one byte.
    /// </summary>
    public enum RelayMode : byte {
        Pass = 0,
        Fail = 1,
        PassFail = 2,
        Chopper = 3,
        Disabled = 4,
        Learn = 5,
        Ready = 6,
    }

    /// <summary>
    /// The DisabledOnLearn and DisabledOn1stLearn members repeat the open/closed pair, so even
    /// values are open and odd values are closed.
    /// </summary>
    public enum RelayState : byte {
        NormallyOpen = 0,
        NormallyClosed = 1,
        NormallyOpenDisabledOnLearn = 2,
        NormallyClosedDisabledOnLearn = 3,
        NormallyOpenDisabledOn1stLearn = 4,
        NormallyClosedDisabledOn1stLearn = 5,
    }

    public enum InputActive {
        RisingEdge = 0,
        FallingEdge = 1,
        Both = 2,
    }

    public enum InputMode {
        Disabled = 0,
        FiringPulse = 1,
        Learn = 2,
        Setup = 3,
        Ready = 4,
    }

    public enum InputNumber {
        Input1Edge = 0,
        Input2Edge = 1,
        Input1Level = 2,
        Input2Level = 3,
    }

    public enum ResetMethod {
        Timer = 0,
        FiringPulse = 1,
    }
}
