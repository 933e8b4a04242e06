/*
 * Handles the application's menu and server callbacks for signing in, signing out, changing
 * passwords and managing users, and opens or closes one image window per device. Login and
 * password changes read and update Program.CurrentUser and the user database, so later dialogs see
 * whoever was last accepted. Device creation and deletion run through Program.Container.Invoke, so
 * forms are built and closed on the thread that owns the container.
 */
using System;
using System.Windows.Forms;
using Talrenix.Lpa.Interface;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;

namespace WireScan
{
    internal static class EventHandlers
    {
        #region SECURITY EVENTS

        public static void OnSecurityPassword(object sender, EventArgs e)
        {
            Program.ChangePassword.ShowDialog();
        }

        public static void OnSecurityManager(object sender, EventArgs e)
        {
            // The manager dialog is handed the current user, so it opens for whoever is signed in
            // at that moment.
            Program.UserManager.ShowDialog(Program.CurrentUser);
        }

        public static void OnSecuritySignIn(object sender, EventArgs e)
        {
            Program.Login.ShowDialog();
        }

        public static void OnSecuritySignOut(object sender, EventArgs e)
        {
            // Signing out falls back to the database's default user rather than null, so code
            // reading CurrentUser still gets a user object.
            Program.CurrentUser = Program.UserDatabase.DefaultUser;
        }

        #endregion

        #region SERVER EVENTS

        public static void OnServerCreateDevice(object sender, CreateOrDeleteDeviceEventArgs e)
        {
            // Invoke runs the delegate on the container's thread and waits for it to finish, so
            // the new form is created and parented on that thread.
            Program.Container.Invoke((MethodInvoker)delegate
            {
                LpaModel model = new LpaModel(new LpaSettings(e.Id));
                model.Registry.AC.Enabled = false;

                ImageForm f = Program.InitializeNewImageForm(model);
                f.MdiParent = Program.Container;
                f.Show();
            });
        }

        public static void OnServerDeleteDevice(object sender, CreateOrDeleteDeviceEventArgs e)
        {
            Program.Container.Invoke((MethodInvoker)delegate
            {
                foreach (ImageForm f in Program.GetAllImageForms())
                {
                    if (f.LpaModel.Id == e.Id)
                    {
                        // Cleared before Close so the closing form sees the flag as false; only
                        // the first form with a matching Id is closed and its registry deleted.
                        f.AskReconnect = false;
                        f.Close();
                        f.LpaModel.Registry.Delete();
                        break;
                    }
                }
            });
        }

        #endregion

        #region LOGIN & CHANGE PASSWORD

        public static bool LoginHandler(string username, string password)
        {
            LpaUser user = Program.UserDatabase.GetUser(username);

            // An unknown username (null user) and a wrong password both show the same message. The
            // password match is ordinal, so it is case-sensitive.
            if (user != null && String.Equals(user.Password, password, StringComparison.Ordinal))
            {
                Program.CurrentUser = user;
                return true;
            }

            Messages.InvalidUsernamePassword();
            return false;
        }

        public static bool ChangePasswordHandler(string oldpassword, string newpassword, string confirmpassword)
        {
            if (String.Equals(Program.CurrentUser.Password, oldpassword, StringComparison.Ordinal))
            {
                if (String.Equals(newpassword, confirmpassword))
                {
                    Program.CurrentUser.Password = newpassword;
                    // The update is queued first and then committed; it is saved only after
                    // Commit.
                    Program.UserDatabase.QueueUpdate(Program.CurrentUser);
                    Program.UserDatabase.Commit();
                    return true;
                }
                else Messages.PassMismatchNew();
            }
            else Messages.PassMismatchOld();

            return false;
        }

        #endregion
    }
}
