using System;
using System.IO;
using Talrenix.Lpa.Library;

namespace WireScan.Tests
{
    /// <summary>
    /// WireScanSettings takes its folder (app.config's) once, when it is first used. Every test
    /// class that uses WireScanSettings takes this fixture, which makes that first use with a
    /// temporary folder.
    /// </summary>
    public sealed class SettingsFolder : IDisposable
    {
        private static string _path;

        public SettingsFolder()
        {
            if (_path == null)
            {
                string folder = LpaSettings.DirPath;
                LpaSettings.DirPath = Path.Combine(Path.GetTempPath(), "wirescan-settings-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
                _path = LpaSettings.DirPath;
                new WireScanSettings();
                LpaSettings.DirPath = folder;
            }
        }

        public string FilePath
        {
            get { return Path.Combine(_path, "app.config"); }
        }

        public void Dispose()
        {
            if (Directory.Exists(_path))
                Directory.Delete(_path, true);
        }
    }
}
