/*
 * Shows the application's modal message boxes, one static method per situation, and returns the
 * DialogResult the user picked so callers can branch on it. Most texts are looked up in Program.RM
 * by resource key, while a few are fixed English strings or are built from an argument. Every box
 * uses the Name constant as its caption and pairs a button set with an icon matching the
 * situation: Question with YesNo or YesNoCancel for decisions, and Error, Warning or Information
 * with OK for notices. The methods keep no state of their own, but every lookup goes through
 * Program.RM, so it must refer to a loaded resource source before the first such call.
 */
using System.Text;
using System.Windows.Forms;
using System.Resources;
using Talrenix.Lpa.Library;


namespace WireScan
{
    static class Messages {
        /// <summary>
        /// Caption for every box in this class, so changing it retitles all of them at once.
        /// </summary>
        public const string Name = "WireScan.NET";

        /// <summary>
        /// Asks a three-way question, so the caller must handle Yes, No and Cancel separately
        /// rather than treating anything other than Yes as a refusal.
        /// </summary>
        public static DialogResult ResetDefaults()
        {
            return MessageBox.Show(Program.RM.GetString("msg_ResetDefaults"), Name, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// OK-only notices like this one give the caller no real choice, so their result only marks
        /// that the user dismissed the box; passing Button1 as the default changes nothing when OK
        /// is the only button.
        /// </summary>
        public static DialogResult InvalidUsernamePassword()
        {
            return MessageBox.Show(Program.RM.GetString("msg_InvalidUserPassword"), Name, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Unauthorized()
        {
            return MessageBox.Show(Program.RM.GetString("msg_Unauthorized"), Name, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult ProcessError()
        {
            return MessageBox.Show(Program.RM.GetString("msg_ProcessError"), Name, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult NoSelection()
        {
            return MessageBox.Show(Program.RM.GetString("msg_NoSelection"), Name, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult NoConnection()
        {
            return MessageBox.Show(Program.RM.GetString("msg_NoConnection"), Name, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult NoWindows()
        {
            return MessageBox.Show(Program.RM.GetString("msg_NoWindows"), Name, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult CannotAppend()
        {
            return MessageBox.Show(Program.RM.GetString("msg_CannotAppend"), Name, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// The resource key differs from the method name, so renaming either one does not keep them
        /// in step.
        /// </summary>
        public static DialogResult EmptyLog()
        {
            return MessageBox.Show(Program.RM.GetString("msg_EmptyInvalidLog"), Name, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult LogMode()
        {
            return MessageBox.Show(Program.RM.GetString("msg_LogMode"), Name, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult ResetAllSuccess()
        {
            return MessageBox.Show(Program.RM.GetString("msg_ResetAllSuccess"), Name, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// From here on the default-button argument is left out, which behaves the same as Button1
        /// for a box whose only button is OK.
        /// </summary>
        public static DialogResult AutoConnectFailed()
        {
            return MessageBox.Show(Program.RM.GetString("msg_AutoConnectFailed"), Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static DialogResult PollFailed()
        {
            return MessageBox.Show(Program.RM.GetString("msg_PollFailed"), Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static DialogResult InvalidProfile()
        {
            return MessageBox.Show(Program.RM.GetString("msg_InvalidProfile"), Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Chooses fixed English text by the error kind instead of a resource key, so these three
        /// messages are not looked up in Program.RM.
        /// </summary>
        public static DialogResult IncompatibleProfile(ProfileError pe)
        {
            string msg;
            switch (pe)
            {
                case ProfileError.AnalysisMode:
                    msg = "You have loaded an incompatible profile because of a incompatible analysis mode setting.";
                    break;
                case ProfileError.AutoLearn:
                    msg = "You have loaded an incompatible profile because the auto-learn setting is enabled";
                    break;
                case ProfileError.EnsureNoSeal:
                    msg = "You have loaded an incompatible profile because ensure no seal is enabled.";
                    break;
                // Any other ProfileError value shows nothing and returns None, which no shown
                // button here returns, so a caller can tell that no box appeared.
                default:
                    return DialogResult.None;
            }

            // Reached only for the three named cases, each of which has set msg.
            return MessageBox.Show(msg, Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static DialogResult ProfileAlreadyExists()
        {
            return MessageBox.Show(Program.RM.GetString("msg_ProfileAlreadyExists"), Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static DialogResult InvalidEmailAddress()
        {
            return MessageBox.Show(Program.RM.GetString("msg_InvalidEmailAddress"), Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// This key and the one in PassMismatchOld use a CP_ prefix rather than msg_, so resource
        /// files must carry them under exactly these names.
        /// </summary>
        public static DialogResult PassMismatchNew()
        {
            return MessageBox.Show(Program.RM.GetString("CP_MsgPassMismatch"), Name, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static DialogResult PassMismatchOld()
        {
            return MessageBox.Show(Program.RM.GetString("CP_MsgWrongPassword"), Name, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static DialogResult CannotSaveProfile()
        {
            return MessageBox.Show(Program.RM.GetString("msg_CannotSaveProfile"), Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static DialogResult AlreadyInUse()
        {
            return MessageBox.Show(Program.RM.GetString("msg_AlreadyInUse"), Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static DialogResult InvalidId()
        {
            return MessageBox.Show(Program.RM.GetString("msg_InvalidId"), Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static DialogResult LogAlreadyOpened() {
            return MessageBox.Show(Program.RM.GetString("msg_LogAlreadyOpened"), Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// The lookup uses the key exactly as spelled here, so the resource entry must match it
        /// letter for letter.
        /// </summary>
        public static DialogResult BgFileInUse()
        {
            return MessageBox.Show(Program.RM.GetString("msg_BgFileInUser"), Name, MessageBoxButtons.OK, MessageBoxIcon.Error);        
        }

        /// <summary>
        /// Offers Cancel as well as Yes and No, giving the caller a third way to back out of the
        /// purge.
        /// </summary>
        public static DialogResult SurePurgeDevice()
        {
            return MessageBox.Show(Program.RM.GetString("msg_SurePurgeDevice"), Name, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Only Yes or No is offered, so there is no cancel path for the caller to handle.
        /// </summary>
        public static DialogResult ReconnectFuture()
        {
            return MessageBox.Show(Program.RM.GetString("msg_ReconnectFuture"), Name, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public static DialogResult ReconnectFailed()
        {
            return MessageBox.Show(Program.RM.GetString("msg_ReconnectFailed"), Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static DialogResult ReconnectSuccess()
        {
            return MessageBox.Show(Program.RM.GetString("msg_ReconnectSuccess"), Name, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static DialogResult ProfileNotFound()
        {
            return MessageBox.Show(Program.RM.GetString("msg_ProfileNotFound"), Name, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Three-way question like ResetDefaults: callers must decide what No means apart from
        /// Cancel.
        /// </summary>
        public static DialogResult ProfilePathChanged()
        {
            return MessageBox.Show(Program.RM.GetString("msg_ProfilePathChanged"), Name, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Uses an Error icon but asks Yes or No, so the caller's next step depends on the answer
        /// rather than on the failure alone.
        /// </summary>
        public static DialogResult FailedToLearn()
        {
            return MessageBox.Show(Program.RM.GetString("msg_FailedToLearn"), Name, MessageBoxButtons.YesNo, MessageBoxIcon.Error);
        }

        public static DialogResult FailedToLearnCcd() {
            return MessageBox.Show(Program.RM.GetString("msg_CcdLearnFailed"), Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static DialogResult ProfileLoaded()
        {
            return MessageBox.Show(Program.RM.GetString("msg_ProfileLoaded"), Name, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static DialogResult ProfileSaved()
        {
            return MessageBox.Show(Program.RM.GetString("msg_ProfileSaved"), Name, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static DialogResult InvalidLogFile()
        {
            return MessageBox.Show(Program.RM.GetString("msg_InvalidLogFile"), Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        /// <summary>
        /// Fixed English text that bypasses the resource lookup, like the other hard-coded messages
        /// below.
        /// </summary>
        public static DialogResult InvalidParameters()
        {
            return MessageBox.Show("Invalid parameters were detected on the LPA.  Please reset to global defaults.", Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Appends fixed guidance to the caller's text; for example, an errorMsg of "Send failed."
        /// shows "Send failed. Please review Email Alert Setup…", and a null errorMsg is joined as
        /// empty, leaving the guidance with a leading space.
        /// </summary>
        public static DialogResult EmailError(string errorMsg)
        {
            return MessageBox.Show(errorMsg + " Please review Email Alert Setup under the Tools menu and/or check network connections.",
                     Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Fixed English text with the standard error icon and a single OK button.
        /// </summary>
        public static DialogResult ErrorParsingTime()
        {
            return MessageBox.Show("Error parsing time information", Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
