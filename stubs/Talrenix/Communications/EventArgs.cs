// Stand-in for the maker's Talrenix.Communications library, which can't be had:
// rewritten from its callers in 001, 002 and 003.
using System;
using System.Net;

namespace Talrenix.Communications
{
    public class ResponseEventArgs : EventArgs
    {
        public ResponseEventArgs(object obj, Instruction instruction)
        {
            Object = obj;
            Instruction = instruction;
        }

        public object Object { get; private set; }

        public Instruction Instruction { get; private set; }
    }

    public class BufferEventArgs : EventArgs
    {
        public BufferEventArgs(byte[] bytes, int offset, int count)
        {
            Bytes = bytes;
            Offset = offset;
            Count = count;
        }

        public byte[] Bytes { get; private set; }

        public int Offset { get; private set; }

        public int Count { get; private set; }
    }

    /// <summary>Where a device is: an address and port, a COM port and baud rate, or a USB serial number.</summary>
    public class ConnectionInfo
    {
        public ConnectionInfo()
        {
        }

        public ConnectionInfo(IPAddress address, int port)
        {
            IPAddress = address;
            TcpPort = port;
        }

        public ConnectionInfo(string comPort, SerialBaudRate baudRate)
        {
            ComPort = comPort;
            BaudRate = baudRate;
        }

        public ConnectionInfo(string usbSerialNumber, uint usbBaudRate)
        {
            UsbSerialNumber = usbSerialNumber;
            UsbBaudRate = usbBaudRate;
        }

        public IPAddress IPAddress { get; set; }

        public int TcpPort { get; set; }

        public int DeviceNumber { get; set; }

        public string ComPort { get; set; }

        public SerialBaudRate BaudRate { get; set; }

        public string UsbSerialNumber { get; set; }

        public uint UsbBaudRate { get; set; }
    }

    public class ConnectEventArgs : EventArgs
    {
        public ConnectEventArgs(ConnectionType type, ConnectionInfo info, bool autoConnect)
        {
            ConnectionType = type;
            ConnectionInfo = info;
        }

        public ConnectionType ConnectionType { get; private set; }

        public ConnectionInfo ConnectionInfo { get; private set; }
    }
}
