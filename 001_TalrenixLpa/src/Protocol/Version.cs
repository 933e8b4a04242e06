using System;

namespace Talrenix.Lpa.Protocol
{
    /// <summary>
    /// Values rise by one from 0x1a to 0x25, so ordering comparisons between versions depend on
    /// this order.
    /// </summary>
    public enum Version     // Has what the Internal Version of the Dlls and MCU have
    {
        _10Feb06 = 0x1a, 
        _30Nov06 = 0x1b,
        _09Jan07 = 0x1c, 
        _16Jan07 = 0x1d,
        _29Jan07 = 0x1e,
        _14Feb07 = 0x1f,
        _10Apr07 = 0x20,
        _16May07 = 0x21,
        _19Oct07 = 0x22,
        _08Jan08 = 0x23,
        _04Apr08 = 0x24,
        _09Apr13 = 0x25
    }
}
