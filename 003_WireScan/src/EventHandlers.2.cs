/*
 * Static handlers connect security menu commands, device server events and the login and password
 * dialogs to shared state on Program. Device events are run on the container's UI thread, and each
 * one creates or removes a single ImageForm keyed by device id. LoginHandler and
 * ChangePasswordHandler return true on success, or show a message and return false.
 */
using System;
using System.Windows.Forms;
using Talrenix.Database;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Talrenix.Lpa.WindowsForms;
using Talrenix.Security;

namespace WireScan
{
    internal static class EventHandlers
    {
        public static void OnSecurityPassword(object sender, EventArgs e)
        {
            Program.ChangePassword.ShowDialog();
        }

        public static void OnSecurityManager(object sender, EventArgs e)
        {
            Program.UserManager.ShowDialog(Program.CurrentUser);
        }

        public static void OnSecuritySignIn(object sender, EventArgs e)
        {
            Program.Login.ShowDialog();
        }

        public static void OnSecuritySignOut(object sender, EventArgs e)
        {
            // Signing out falls back to the database's default user rather than setting
            // CurrentUser to null.
            Program.CurrentUser = Program.UserDatabase.DefaultUser;
        }

        public static void OnServerCreateDevice(object sender, Talrenix.Lpa.Interface.CreateOrDeleteDeviceEventArgs e)
        {
            // Invoke runs the delegate synchronously on the container's thread, which WinForms
            // requires for creating and showing forms.
            Program.Container.Invoke((MethodInvoker)delegate
            {
                var m = new LpaModel(new LpaSettings(e.Id));
                m.Registry.AC.Enabled = false;
                ImageForm f = Program.InitializeNewImageForm(m);
                f.MdiParent = Program.Container;
                f.Show();
            });
        }

        public static void OnServerDeleteDevice(object sender, Talrenix.Lpa.Interface.CreateOrDeleteDeviceEventArgs e)
        {
            Program.Container.Invoke((MethodInvoker)delegate
            {
                foreach (ImageForm f in Program.GetAllImageForms())
                {
                    // The loop breaks at the first matching form, so each delete event removes at
                    // most one form.
                    if (f.LpaModel.Id == e.Id)
                    {
                        f.LpaModel.Registry.Delete();
                        f.AskReconnect = false;
                        f.Dispose();
                        break;
                    }
                }
            });
        }

        public static bool LoginHandler(string username, string password)
        {
            LpaUser u = Program.UserDatabase.GetUser(username);

            // An unknown user and a wrong password take the same path and show the same message.
            // The password check is an exact, case-sensitive ordinal match.
            if (u != null && string.Equals(u.Password, password, StringComparison.Ordinal))
            {
                Program.CurrentUser = u;
                return true;
            }

            Messages.InvalidUsernamePassword();
            return false;
        }

        public static bool ChangePasswordHandler(string oldpassword, string newpassword, string confirmpassword)
        {
            string p = Program.CurrentUser.Password;

            // The new and confirm values are compared only after the old password matches. Either
            // mismatch shows its own message and leaves the database untouched.
            if (string.Equals(p, oldpassword, StringComparison.Ordinal))
            {
                if (string.Equals(newpassword, confirmpassword))
                {
                    Program.CurrentUser.Password = newpassword;
                    // The update is queued and then committed in the same call before the method
                    // reports success.
                    Program.UserDatabase.QueueUpdate(Program.CurrentUser);
                    Program.UserDatabase.Commit();
                    return true;
                }
                else
                {
                    Messages.PassMismatchNew();
                }
            }
            else
            {
                Messages.PassMismatchOld();
            }

            return false;
        }
    }
}
