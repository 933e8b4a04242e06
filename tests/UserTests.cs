using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Talrenix.Lpa.Controller;
using Talrenix.Lpa.Library;
using Talrenix.Utilities;
using Xunit;

namespace WireScan.Tests
{
    /// <summary>Sign-in, change password and the user manager, against a users database of their own.</summary>
    public class UserTests : IDisposable
    {
        /// <summary>
        /// A new folder per instance keeps each test's users database apart from the others.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "wirescan-users-" + Guid.NewGuid().ToString("N"));
        private readonly string _path;

        public UserTests()
        {
            Directory.CreateDirectory(_dir);
            _path = Path.Combine(_dir, "wirescan.net_users.db");
            TestSupport.LoadStrings();
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// In a process of its own (the handler needs Program, whose users database is in dir):
        /// EventHandlers.LoginHandler as the sign-in dialog calls it; its error boxes are answered.
        /// </summary>
        public static void SignInProbe(string dir)
        {
            // Program's users database is found under DirPath, so the probe points it at the
            // test's folder before any handler runs.
            LpaSettings.DirPath = dir + Path.DirectorySeparatorChar;
            // Answering with OK keeps a refused sign-in from blocking the probe. The returned list
            // grows by one for each error box shown.
            List<Form> boxes = TestSupport.AnswerBoxes(box => DialogResult.OK);
            Console.WriteLine("admin: " + EventHandlers.LoginHandler(LpaUser.MasterUsername, LpaUser.MasterPassword) + ", " + Program.CurrentUser.Username);
            Console.WriteLine("no such user: " + EventHandlers.LoginHandler("nobody", LpaUser.MasterPassword) + ", boxes " + boxes.Count);
            // The upper-cased password is refused with a second box, and admin stays the current
            // user.
            Console.WriteLine("wrong case: " + EventHandlers.LoginHandler(LpaUser.MasterUsername, LpaUser.MasterPassword.ToUpper()) + ", boxes " + boxes.Count + ", " + Program.CurrentUser.Username);
        }

        [Fact]
        public void SignInFindsTheUserWhosePasswordMatchesAndNoOtherName()
        {
            // The password must match in case too; a refused sign-in keeps the user signed in.
            string output = TestSupport.RunProbe("WireScan.Tests.UserTests.SignInProbe(\"" + _dir + "\");", _dir);
            Assert.Contains("admin: True, admin\n", output);
            Assert.Contains("no such user: False, boxes 1\n", output);
            Assert.Contains("wrong case: False, boxes 2, admin\n", output);
        }

        /// <summary>
        /// In a process of its own: EventHandlers.ChangePasswordHandler, as the change password
        /// dialog calls it, for the signed-in admin; its error boxes are answered.
        /// </summary>
        public static void ChangePasswordProbe(string dir)
        {
            LpaSettings.DirPath = dir + Path.DirectorySeparatorChar;
            List<Form> boxes = TestSupport.AnswerBoxes(box => DialogResult.OK);
            EventHandlers.LoginHandler(LpaUser.MasterUsername, LpaUser.MasterPassword);
            // The box count is cumulative: the wrong old password shows the first box, the
            // mismatched confirmation the second, and the successful change none.
            Console.WriteLine("wrong old: " + EventHandlers.ChangePasswordHandler(LpaUser.MasterPassword.ToUpper(), "n3w", "n3w") + ", boxes " + boxes.Count);
            Console.WriteLine("mismatch: " + EventHandlers.ChangePasswordHandler(LpaUser.MasterPassword, "n3w", "n3W") + ", boxes " + boxes.Count);
            Console.WriteLine("changed: " + EventHandlers.ChangePasswordHandler(LpaUser.MasterPassword, "n3w", "n3w") + ", boxes " + boxes.Count);
        }

        [Fact]
        public void AChangedPasswordIsKeptInTheDatabase()
        {
            // The old password and the confirmation must match exactly.
            string output = TestSupport.RunProbe("WireScan.Tests.UserTests.ChangePasswordProbe(\"" + _dir + "\");", _dir);
            Assert.Contains("wrong old: False, boxes 1\n", output);
            Assert.Contains("mismatch: False, boxes 2\n", output);
            Assert.Contains("changed: True, boxes 2\n", output);
            // Reopening the file shows that the new password was saved, not just held in memory.
            using (var db = new LpaUserDatabase(_path))
                Assert.Equal("n3w", db.GetUser(LpaUser.MasterUsername).Password);
        }

        [Fact]
        public void TheUserManagerKeepsAddsWithTheirPrivilegesOnSaveAndDropsThemOnCancel()
        {
            var dialog = new ManagerDialog(new LpaUserDatabase(_path));
            var added = new LpaUser("op", "pw") { SecurityString = "101010101010101010" };
            // The lambda captures the variable added, so each Add click edits whatever user it
            // holds at that moment; reassigning it to temp changes the second add.
            using (new UserManagerController(dialog, (user, adding) => new Editor(added)))
            {
                dialog.Add.PerformClick();
                dialog.Save.PerformClick();
                added = new LpaUser("temp", "pw");
                dialog.Add.PerformClick();
                // Cancel drops the queued temp user, so the following Save does not write it.
                dialog.Cancel.PerformClick();
                dialog.Save.PerformClick();
            }
            using (var db = new LpaUserDatabase(_path))
            {
                Assert.Equal("101010101010101010", db.GetUser("op").SecurityString);
                Assert.Null(db.GetUser("temp"));

                // Delete (after UserManagerController.OnDelete's question) queues the removal until Save.
                Assert.False(db.QueueRemove(db.GetUser(LpaUser.MasterUsername)));
                Assert.True(db.QueueRemove(db.GetUser("op")));
                db.Commit();
            }
            using (var db = new LpaUserDatabase(_path))
                Assert.Equal(new[] { "admin", "default" }, db.Users.Select(u => u.Username).OrderBy(n => n));
        }

        /// <summary>The controls and fields of Users.UserManagerForm that the controller takes by name.</summary>
        private sealed class ManagerDialog : Control
        {
            private readonly ListView _lvUsers = new ListView();
            private readonly Button _btnAdd = new Button(), _btnEdit = new Button(), _btnDelete = new Button(), _btnSave = new Button(), _btnCancel = new Button();
            private readonly LpaUserDatabase _db;
            private readonly UserController _displayUserController = new UserController(new PrivilegeBoxes(), false);

            public ManagerDialog(LpaUserDatabase db)
            {
                _db = db;
            }

            public Button Add { get { return _btnAdd; } }
            public Button Save { get { return _btnSave; } }
            public Button Cancel { get { return _btnCancel; } }
        }

        /// <summary>The check boxes of Users.UserPrivilegesControl that UserController binds.</summary>
        private sealed class PrivilegeBoxes : Control
        {
            private readonly CheckBox _chkLearn = new CheckBox(), _chkLearnSettings = new CheckBox(), _chkTolerances = new CheckBox(),
                _chkCcdSettings = new CheckBox(), _chkInterfaceSettings = new CheckBox(), _chkMachineCapacity = new CheckBox(),
                _chkClearCountersTrends = new CheckBox(), _chkAddRemoveDevice = new CheckBox(), _chkChangeConnection = new CheckBox(),
                _chkProfileLoad = new CheckBox(), _chkProfileCreate = new CheckBox(), _chkLogCreate = new CheckBox(),
                _chkLogAppend = new CheckBox(), _chkColorEditor = new CheckBox(), _chkPopups = new CheckBox(),
                _chkLogCfg = new CheckBox(), _chkEnableLPA = new CheckBox(), _chkConfigEmail = new CheckBox();
        }

        /// <summary>The add/edit dialog, confirmed with the given user.</summary>
        private sealed class Editor : UserManagerController.IUserEditor
        {
            public Editor(LpaUser user)
            {
                User = user;
            }

            public LpaUser User { get; private set; }

            /// <summary>
            /// Returning true confirms every add or edit at once, with no window shown.
            /// </summary>
            public bool ShowDialog()
            {
                return true;
            }

            public void Dispose()
            {
            }
        }
    }
}
