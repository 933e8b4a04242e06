/*
 * Checks that a users database created at a new path holds exactly admin and default, and that
 * Rollback keeps both with default as DefaultUser. It also checks that the reopened file gives
 * admin the master privileges. Each instance gets its own temp folder, which Dispose deletes.
 */
using System;
using System.IO;
using System.Linq;
using Talrenix.Lpa.Controls;
using Talrenix.Lpa.Library;
using WireScan;
using Xunit;

namespace WireScan.Tests
{
    /// <summary>What the program's start builds: the users database.</summary>
    public class StartTests : IDisposable
    {
        /// <summary>
        /// xUnit creates an instance per test, so each test gets a new folder name.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "wirescan-start-" + Guid.NewGuid().ToString("N"));
        public StartTests()
        {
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
    }
}
