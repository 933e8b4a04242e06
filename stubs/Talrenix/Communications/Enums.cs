// Stand-in for the maker's Talrenix.Communications library, which can't be had:
// rewritten from its callers in 001, 002 and 003.
using System;
using System.Collections;

namespace Talrenix.Communications
{
    public delegate bool PredicateEventHandler<T>(object sender, T e);
    public delegate void TypedEventHandler<T>(object sender, T value);
    public delegate IEnumerable BufferEventHandler(object sender, BufferEventArgs e);

    /// <summary>How a Process call ended.</summary>
    public enum ProcessError
    {
        None,
        Timeout,
        NotConnected,
        SendFailed,
        DisconnectedUsb
    }

    public enum LogState
    {
        Started,
        Finished
    }

    /// <summary>The kind of port a device is reached on; the int value is kept in the device's config.</summary>
    public enum ConnectionType
    {
        Serial,
        Tcp,
        Tunnel,
        Usb
    }

    /// <summary>The values are the baud rates themselves, so an int baud rate casts to its member.</summary>
    public enum SerialBaudRate
    {
        Baud9600 = 9600,
        Baud19200 = 19200,
        Baud38400 = 38400,
        Baud57600 = 57600,
        Baud115200 = 115200,
        Baud230400 = 230400,
        Baud460800 = 460800
    }

    /// <summary>Why a connect attempt failed.</summary>
    public enum ConnectError
    {
        None,
        PortInUse,
        PortDoesNotExist,
        NullPort,
        NotFound,
        CommFailure
    }
}
