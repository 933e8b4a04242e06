// Stand-in for the maker's Talrenix.Communications library, which can't be had:
// rewritten from its callers in 001, 002 and 003.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Threading;

namespace Talrenix.Communications
{
    public delegate void PortsChangedEventHandler(IList<string> comports, IList<FT_DeviceInfo> usbports);

    /// <summary>
    /// Watches the serial ports and the USB (FTDI) devices on a background thread: every
    /// <see cref="Interval"/> ms, while <see cref="PredicateHandler"/> returns true (or is not set),
    /// it lists them and raises <see cref="PortsChanged"/> on that thread when a list differs from
    /// the last one. The first check after Start always raises it.
    /// </summary>
    public static class PortPoller
    {
        /// <summary>Milliseconds between two checks.</summary>
        public const int Interval = 2000;

        private static readonly object _lock = new object();
        private static readonly object _checkLock = new object();
        private static Thread _thread;
        private static ManualResetEvent _stop;
        private static List<string> _comports;
        private static List<FT_DeviceInfo> _usbports;

        /// <summary>Polling goes on while this returns true; null polls always.</summary>
        public static Func<bool> PredicateHandler { get; set; }

        /// <summary>
        /// When true, a serial port is listed only when it can be used: on Windows when it opens,
        /// here when its driver reports a UART (or another device) behind the device file.
        /// </summary>
        public static bool CheckSerialPortAvailable { get; set; }

        public static event PortsChangedEventHandler PortsChanged;

        /// <summary>Starts polling, the first check after delay ms; a running poller goes on as it is.</summary>
        public static void Start(int delay)
        {
            lock (_lock)
            {
                if (_thread != null)
                    return;
                ManualResetEvent stop = _stop = new ManualResetEvent(false);
                _thread = new Thread(() => Run(Math.Max(0, delay), stop));
                _thread.IsBackground = true;
                _thread.Name = "PortPoller";
                _thread.Start();
            }
        }

        /// <summary>Stops polling and waits a moment for the thread to end.</summary>
        public static void Stop()
        {
            Thread thread;
            lock (_lock)
            {
                thread = _thread;
                if (thread == null)
                    return;
                _stop.Set();
                _thread = null;
            }
            if (thread != Thread.CurrentThread)
                thread.Join(Interval);
        }

        /// <summary>Checks now on the calling thread, whatever the predicate says, and raises PortsChanged on a change.</summary>
        public static void CheckForChanges()
        {
            Check(false);
        }

        private static void Run(int delay, ManualResetEvent stop)
        {
            if (stop.WaitOne(delay))
                return;
            Check(true);
            while (!stop.WaitOne(Interval))
            {
                Func<bool> predicate = PredicateHandler;
                bool poll;
                try
                {
                    poll = predicate == null || predicate();
                }
                catch (Exception e)
                {
                    Trace.WriteLine("PortPoller predicate failed: " + e);
                    poll = true;
                }
                if (poll)
                    Check(false);
            }
        }

        private static void Check(bool always)
        {
            lock (_checkLock)
            {
                List<string> comports;
                List<FT_DeviceInfo> usbports;
                try
                {
                    comports = GetComPorts();
                    usbports = new List<FT_DeviceInfo>(FT_DeviceInfo.GetDevices());
                }
                catch (Exception e)
                {
                    Trace.WriteLine("PortPoller could not list the ports: " + e);
                    return;
                }
                bool changed = always || !SameComPorts(_comports, comports) || !SameUsbPorts(_usbports, usbports);
                _comports = comports;
                _usbports = usbports;
                if (!changed)
                    return;
                PortsChangedEventHandler handler = PortsChanged;
                if (handler == null)
                    return;
                try
                {
                    handler(comports.AsReadOnly(), usbports.AsReadOnly());
                }
                catch (Exception e)
                {
                    Trace.WriteLine("PortsChanged handler failed: " + e);
                }
            }
        }

        private static List<string> GetComPorts()
        {
            List<string> ports = new List<string>();
            foreach (string name in SerialPort.GetPortNames())
                if (!ports.Contains(name) && (!CheckSerialPortAvailable || IsAvailable(name)))
                    ports.Add(name);
            ports.Sort(ComparePortNames);
            return ports;
        }

        /// <summary>Ports in name order, with the numbers at their ends compared as numbers (COM2 before COM10).</summary>
        private static int ComparePortNames(string a, string b)
        {
            int ia = a.Length, ib = b.Length;
            while (ia > 0 && char.IsDigit(a[ia - 1]))
                ia--;
            while (ib > 0 && char.IsDigit(b[ib - 1]))
                ib--;
            int c = string.CompareOrdinal(a.Substring(0, ia), b.Substring(0, ib));
            if (c != 0 || ia == a.Length || ib == b.Length)
                return c != 0 ? c : string.CompareOrdinal(a, b);
            long na, nb;
            if (long.TryParse(a.Substring(ia), out na) && long.TryParse(b.Substring(ib), out nb) && na != nb)
                return na.CompareTo(nb);
            return string.CompareOrdinal(a, b);
        }

        private static bool IsAvailable(string name)
        {
            if (Path.DirectorySeparatorChar == '\\')
            {
                // Windows opens a port for one user at a time: a port in use does not open.
                try
                {
                    using (SerialPort port = new SerialPort(name))
                        port.Open();
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }

            // Opening a port here would reset the settings of a connection that uses it, so the
            // kernel is asked instead: every /dev/ttyS* has a device file, but only one with a
            // UART behind it has a non-zero type; other ports need a device behind them.
            if (!File.Exists(name))
                return false;
            string tty = Path.GetFileName(name);
            string sys = "/sys/class/tty/" + tty;
            if (!Directory.Exists(sys))
                return true;
            try
            {
                string type = Path.Combine(sys, "type");
                if (File.Exists(type))
                    return File.ReadAllText(type).Trim() != "0";
                return Directory.Exists(Path.Combine(sys, "device"));
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static bool SameComPorts(List<string> a, List<string> b)
        {
            if (a == null || a.Count != b.Count)
                return false;
            for (int i = 0; i < a.Count; i++)
                if (a[i] != b[i])
                    return false;
            return true;
        }

        private static bool SameUsbPorts(List<FT_DeviceInfo> a, List<FT_DeviceInfo> b)
        {
            if (a == null || a.Count != b.Count)
                return false;
            for (int i = 0; i < a.Count; i++)
                if (a[i].SerialNumber != b[i].SerialNumber || a[i].PortName != b[i].PortName || a[i].Description != b[i].Description)
                    return false;
            return true;
        }
    }
}
