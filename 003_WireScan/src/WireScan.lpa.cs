/*
 * Sends notification mail over SMTP using settings held in AppHandler's static properties.
 * SendMailMessage builds a MailMessage from the recipient and copy lists and sends it
 * synchronously. It uses either the caller's subject and body or, in attachment mode, the profile
 * load report at Program._profileReportPath. Failures come back as a false return plus text in
 * AppHandler.EmailError rather than as exceptions, and EmailError is cleared at the start of each
 * call.
 */
namespace WireScan {
    using System;
    using Talrenix.Lpa.Library;

    public sealed class EmailHandler {
        static char[] charSeparators = new char[] {};

        /// <summary>
        /// SmtpClient.Timeout is in milliseconds, so a send may block for up to 30 seconds.
        /// </summary>
        private const Int32 SendTimeout = 30000;
        static String[] result;

        /// <summary>
        /// Returns true once smtp.Send completes. Returns false when no recipient is parsed or when
        /// any step throws, including a null EmailRecipient or a malformed address.
        /// </summary>
        public static Boolean SendMailMessage(String subjectLine, String messageBody, Boolean sendAttachment)
        {
            System.Net.Mail.MailMessage eMessage = new System.Net.Mail.MailMessage();
            try
            {
                AppHandler.EmailError = "";

                // add all recipients listed.
                result = AppHandler.EmailRecipient.Split(charSeparators, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < result.Length; i++)
                {
                    eMessage.To.Add(new System.Net.Mail.MailAddress(result[i]));
                }
                // A null copy list is treated as empty, unlike EmailRecipient.
                foreach (String copy in (AppHandler.EmailCopy ?? "").Split(charSeparators, StringSplitOptions.RemoveEmptyEntries))
                    eMessage.CC.Add(new System.Net.Mail.MailAddress(copy));

                // This check runs after parsing, so an empty or all-whitespace recipient string is
                // rejected here without contacting the server.
                if (eMessage.To.Count == 0)
                {
                    AppHandler.EmailError = "No recipient list.";
                    return false;
                }

                // In attachment mode the caller's subject and body are ignored and replaced below.
                if (sendAttachment == false)
                {   // standard email.
                    eMessage.Body = messageBody;
                    eMessage.Subject = subjectLine;
                }

                eMessage.From = new System.Net.Mail.MailAddress(AppHandler.EmailSender, AppHandler.EmailDisplayName);
                eMessage.Priority = AppHandler.EmailPriority;
                eMessage.BodyEncoding = AppHandler.EmailEncoding;

                System.Net.Mail.SmtpClient smtp = new System.Net.Mail.SmtpClient(AppHandler.EmailSMTP, AppHandler.EmailSMTPport);
                smtp.Timeout = SendTimeout;
                smtp.UseDefaultCredentials = false;
                smtp.Credentials = new System.Net.NetworkCredential(AppHandler.EmailUserName, AppHandler.EmailPassword);

                if (sendAttachment == true)
                {   // setup for an attachment.
                    if (System.IO.File.Exists(Program._profileReportPath) == true)
                    {
                        System.Net.Mail.Attachment file = new System.Net.Mail.Attachment(Program._profileReportPath);
                        eMessage.Attachments.Add(file);

                        eMessage.Body = "See attached file for " + "Profile load report";
                        eMessage.Subject = "Profile Load Report";
                    }
                    else
                    {
                        // A missing report still sends this notice and returns true, but
                        // EmailError is left holding the text.
                        eMessage.Body = "Profile load report " + Program._profileReportPath + " could not be found.";
                        eMessage.Subject = "Profile Load Report MISSING";
                        AppHandler.EmailError = eMessage.Body;
                    }
                }
                
                smtp.Send(eMessage);
                return true;
            }
            catch (Exception ex)
            {
                // The exception is not rethrown; only its message is kept, and the method falls
                // through to return false.
                AppHandler.EmailError = ex.Message;
            }
            finally
            {
                // Closes the attached report, which the next profile alert writes again (Mono's
                // MailMessage.Dispose leaves attachments open).
                eMessage.Attachments.Dispose();
            }
            return false;
        }
    }

    /// <summary>
    /// Each send reads these process-wide values afresh, so a change takes effect on the next
    /// SendMailMessage call.
    /// </summary>
    public static class AppHandler {
        
        public static Boolean EmailDisable {
            get;
            set;
        }

        public static String EmailRecipient {
            get;
            set;
        }

        public static String EmailSender {
            get;
            set;
        }

        public static String EmailDisplayName {
            get;
            set;
        }

        public static String EmailCopy {
            get;
            set;
        }

        public static System.Net.Mail.MailPriority EmailPriority {
            get;
            set;
        }

        /// <summary>
        /// Nothing stores an encoding, and Mono's MailMessage can't send with none, so this starts
        /// as the UTF-8 that MailMessage picks itself.
        /// </summary>
        public static System.Text.Encoding EmailEncoding {
            get;
            set;
        } = System.Text.Encoding.UTF8;

        public static String EmailSMTP {
            get;
            set;
        }

        public static String EmailUserName {
            get;
            set;
        }

        public static String EmailPassword {
            get;
            set;
        }

        public static Int32 EmailSMTPport {
            get;
            set;
        }

        /// <summary>
        /// Cleared at the start of each SendMailMessage. Holds the last failure or missing-report
        /// text, and stays empty only after a send that hit neither.
        /// </summary>
        public static String EmailError {
            get;
            set;
        }
    }
}
