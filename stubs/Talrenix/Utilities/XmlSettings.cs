// Stand-in for the maker's Talrenix.Utilities library, which can't be had:
// rewritten from its callers in 001, 002 and 003.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using Talrenix.Communications;

namespace Talrenix.Utilities
{
    /// <summary>How a device is connected again at start.</summary>
    public class AutoConnectSettings
    {
        public bool Enabled { get; set; }

        /// <summary>A ConnectionType value.</summary>
        public int ConnectionType { get; set; }

        public string ComPort { get; set; }

        public string IPAddress { get; set; }

        public int TcpPort { get; set; }

        public int DeviceNumber { get; set; }

        public string UsbSerialNumber { get; set; }
    }

    /// <summary>
    /// Settings kept as XML at the path that SetPaths gives: every public property with a public
    /// setter is saved and reloaded.
    /// </summary>
    public class XmlSettings
    {
        private static readonly Dictionary<Type, XmlSerializer> _serializers = new Dictionary<Type, XmlSerializer>();

        public XmlSettings()
            : this(0)
        {
        }

        public XmlSettings(int id)
        {
            Id = id;
            AC = new AutoConnectSettings();
        }

        [XmlIgnore]
        public int Id { get; private set; }

        public AutoConnectSettings AC { get; set; }

        protected virtual void SetPaths(out string directoryPath, out string filePath)
        {
            directoryPath = AppDomain.CurrentDomain.BaseDirectory;
            filePath = Path.Combine(directoryPath, GetType().Name + Id + ".xml");
        }

        private void Paths(out string dir, out string file)
        {
            SetPaths(out dir, out file);
            dir = Talrenix.IO.FilePaths.Local(dir);
            file = Talrenix.IO.FilePaths.Local(file);
        }

        private XmlSerializer Serializer
        {
            get
            {
                lock (_serializers)
                {
                    XmlSerializer s;
                    if (!_serializers.TryGetValue(GetType(), out s))
                        _serializers[GetType()] = s = new XmlSerializer(GetType());
                    return s;
                }
            }
        }

        /// <summary>Reads the saved values over these; with no file the values stay as they are.</summary>
        public void Reload()
        {
            string dir, file;
            Paths(out dir, out file);
            if (!File.Exists(file))
                return;
            object loaded;
            using (FileStream stream = File.OpenRead(file))
                loaded = Serializer.Deserialize(stream);
            foreach (PropertyInfo p in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                if (p.CanRead && p.CanWrite && p.GetSetMethod() != null && p.GetIndexParameters().Length == 0
                    && !p.IsDefined(typeof(XmlIgnoreAttribute), true))
                    p.SetValue(this, p.GetValue(loaded, null), null);
        }

        public void Save()
        {
            string dir, file;
            Paths(out dir, out file);
            if (!Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            using (FileStream stream = File.Create(file))
                Serializer.Serialize(stream, this);
        }

        public void Delete()
        {
            string dir, file;
            Paths(out dir, out file);
            if (File.Exists(file))
                File.Delete(file);
        }

        /// <summary>Puts connection arguments into the auto-connect settings, in memory only.</summary>
        public static void SetRegistry(XmlSettings settings, ConnectEventArgs args)
        {
            AutoConnectSettings ac = settings.AC;
            ac.Enabled = true;
            ac.ConnectionType = (int)args.ConnectionType;
            ac.ComPort = args.ConnectionInfo.ComPort;
            ac.IPAddress = args.ConnectionInfo.IPAddress == null ? null : args.ConnectionInfo.IPAddress.ToString();
            ac.TcpPort = args.ConnectionInfo.TcpPort;
            ac.DeviceNumber = args.ConnectionInfo.DeviceNumber;
            ac.UsbSerialNumber = args.ConnectionInfo.UsbSerialNumber;
        }
    }
}
