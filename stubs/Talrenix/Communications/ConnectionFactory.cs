// Stand-in for the maker's Talrenix.Communications library, which can't be had:
// rewritten from its callers in 001, 002 and 003.
using System;
using System.Net;

namespace Talrenix.Communications
{
    /// <summary>Makes unopened connections; Open connects them.</summary>
    public static class ConnectionFactory
    {
        public static Connection CreateTcpConnection(IPAddress address, int port)
        {
            return new TcpConnection(address, port);
        }

        public static SerialConnection CreateSerialConnection(string comPort, SerialBaudRate baudRate, SerialConnection.ReceiveMode mode)
        {
            return new SerialConnection(comPort, (int)baudRate);
        }

        public static SerialConnection CreateSerialConnection(string comPort, SerialBaudRate baudRate)
        {
            return new SerialConnection(comPort, (int)baudRate);
        }

        /// <summary>Null when no FTDI device has that serial number.</summary>
        public static Connection CreateUsbConnection(string serialNumber, uint baudRate)
        {
            foreach (FT_DeviceInfo device in FT_DeviceInfo.GetDevices())
                if (device.SerialNumber == serialNumber)
                    return new UsbConnection(device, baudRate);
            return null;
        }
    }
}
