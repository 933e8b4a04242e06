// Stand-in for the FTDI USB driver library, which can't be had: the ports of Linux's FTDI
// driver (/dev/ttyUSB*) are listed as devices and opened as serial ports.
using System;
using System.Collections.Generic;
using System.IO;

namespace Talrenix.Communications
{
    /// <summary>One FTDI device: its port and the serial number it is chosen by.</summary>
    public struct FT_DeviceInfo
    {
        public FT_DeviceInfo(string serialNumber, string description, string portName)
            : this()
        {
            SerialNumber = serialNumber;
            Description = description;
            PortName = portName;
        }

        public string SerialNumber { get; private set; }

        public string Description { get; private set; }

        public string PortName { get; private set; }

        public override string ToString()
        {
            return Description + " (" + SerialNumber + ")";
        }

        /// <summary>The /dev/ttyUSB* ports, each with the serial number the kernel reports for its USB device (or the port name).</summary>
        public static IList<FT_DeviceInfo> GetDevices()
        {
            List<FT_DeviceInfo> list = new List<FT_DeviceInfo>();
            if (!Directory.Exists("/dev"))
                return list;
            string[] ports = Directory.GetFiles("/dev", "ttyUSB*");
            Array.Sort(ports);
            foreach (string port in ports)
            {
                string name = Path.GetFileName(port);
                string serial = ReadSysfs(name, "serial") ?? name;
                string product = ReadSysfs(name, "product") ?? "USB Serial";
                list.Add(new FT_DeviceInfo(serial, product, port));
            }
            return list;
        }

        private static string ReadSysfs(string tty, string attribute)
        {
            try
            {
                // /sys/class/tty/ttyUSB0/device is the interface; its parent is the USB device.
                string dir = Path.GetFullPath("/sys/class/tty/" + tty + "/device/..");
                string file = Path.Combine(dir, attribute);
                return File.Exists(file) ? File.ReadAllText(file).Trim() : null;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }

    /// <summary>An FTDI device opened as the serial port of its /dev/ttyUSB* node.</summary>
    internal class UsbConnection : SerialConnection
    {
        internal UsbConnection(FT_DeviceInfo device, uint baudRate)
            : base(device.PortName, (int)baudRate)
        {
            Name = "USB-" + device.SerialNumber;
        }

        protected override ProcessError LostError
        {
            get { return ProcessError.DisconnectedUsb; }
        }
    }
}
