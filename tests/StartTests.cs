using System;
using System.IO;
using System.Linq;
using Talrenix.Lpa.Controls;
using Talrenix.Lpa.Library;
using WireScan;
using Xunit;

namespace WireScan.Tests
{
    /// <summary>What the program's start builds: the users database and app.config.</summary>
    public class StartTests : IDisposable, IClassFixture<SettingsFolder>
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "wirescan-start-" + Guid.NewGuid().ToString("N"));
        private readonly SettingsFolder _settings;

        public StartTests(SettingsFolder settings)
        {
            _settings = settings;
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void UsersDatabaseHoldsAdminAndDefaultAfterARollback()
        {
            string path = Path.Combine(_dir, "wirescan.net_users.db");
            using (var db = new LpaUserDatabase(path))
            {
                Assert.Equal(new[] { "admin", "default" }, db.Users.Select(u => u.Username).OrderBy(n => n));
                db.Rollback();
                Assert.Equal(2, db.Users.Count);
                Assert.Equal("default", db.DefaultUser.Username);
            }
            using (var reopened = new LpaUserDatabase(path))
                Assert.Equal(LpaUser.MasterPriviledges, reopened.GetUser("admin").SecurityString);
        }

        [Fact]
        public void SettingsKeepTheirValuesThroughSaveAndReload()
        {
            var settings = new WireScanSettings();
            settings.Language = 7;
            settings.ShowToolbar = false;
            settings.InterfacePort = "COM3";
            settings.ToleranceDisplayStyle = ToleranceDisplayStyle.FailCounters;
            settings.TrendGraphType = Talrenix.Imaging.TrendGraphType.Line;
            settings.UseStartData = false;
            settings.ShowFailMessage = false;
            settings.ShiftStartTime = "06:30";
            settings.Save();

            var reloaded = new WireScanSettings();
            reloaded.Reload();
            Assert.Equal(7, reloaded.Language);
            Assert.False(reloaded.ShowToolbar);
            Assert.Equal("COM3", reloaded.InterfacePort);
            Assert.Equal(ToleranceDisplayStyle.FailCounters, reloaded.ToleranceDisplayStyle);
            Assert.Equal(Talrenix.Imaging.TrendGraphType.Line, reloaded.TrendGraphType);
            Assert.False(reloaded.UseStartData);
            Assert.False(reloaded.ShowFailMessage);
            Assert.Equal("06:30", reloaded.ShiftStartTime);
            Assert.True(File.Exists(_settings.FilePath));
        }
    }
}
