using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using SmtpStandIn;
using Xunit;

namespace WireScan.Tests
{
    /// <summary>
    /// The e-mail alerts and the end-of-shift report (behind the UPG45292-H.dat check): the code
    /// the check guards, wired as Program.Main wires it, sending to the SMTP stand-in.
    /// </summary>
    public class EmailAlertTests : IDisposable, IClassFixture<SettingsFolder>
    {
        private static readonly WireScanSettings Settings = new WireScanSettings();
        private readonly SmtpServer _smtp = new SmtpServer(0);
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "wirescan-mail-" + Guid.NewGuid().ToString("N"));

        static EmailAlertTests()
        {
            Program.EmailAlerts.Settings = Settings;
            Program.EmailAlerts.RaiseEvent_EmailProfileAlert += Program.EmailAlerts.Program_RaiseEvent_EmailProfileAlert;
        }

        public EmailAlertTests()
        {
            _smtp.Start();
            Directory.CreateDirectory(_dir);
            Program.EmailAlerts._profileReportPath = Path.Combine(_dir, "ProfileReport.csv");

            // As the e-mail setup leaves them: in AppHandler and in app.config's settings.
            AppHandler.EmailRecipient = Settings.EmailRecipient = "qa@example.com lead@example.com";
            AppHandler.EmailCopy = "boss@example.com";
            AppHandler.EmailSender = "press4@example.com";
            AppHandler.EmailDisplayName = "Crimp Press 4";
            AppHandler.EmailSMTP = "127.0.0.1";
            AppHandler.EmailSMTPport = _smtp.Port;
            AppHandler.EmailUserName = "press4";
            AppHandler.EmailPassword = "s3cret";
            AppHandler.EmailDisable = Settings.EmailDisable = false;
            Settings.IsReportInitialised = false;
            Settings.IsShiftReportSent = false;
            Settings.LogEndDate = DateTime.MinValue;
        }

        public void Dispose()
        {
            _smtp.Dispose();
            Directory.Delete(_dir, true);
        }

        private static ImageForm.EmailData Alert(string profile)
        {
            return new ImageForm.EmailData
            {
                MachineName = "Press4", MachineSideID = "Left", ProfileName = profile, User = "admin",
                ProdTotal = "200", ProdPass = "197", ProdFail = "3", ProdScrap = "1.50%"
            };
        }

        /// <summary>
        /// Runs handler code that shows an error box when a send fails, off the test's thread, so
        /// such a failure fails the test instead of blocking it.
        /// </summary>
        private static void Run(Action handler)
        {
            Assert.True(Task.Run(handler).Wait(20000), "The handler did not return: an error box?");
        }

        private static string Body(SmtpMessage m)
        {
            string body = m.Data.Substring(m.Data.IndexOf("\r\n\r\n") + 4);
            return m.Header("Content-Transfer-Encoding") == "base64" ? Encoding.UTF8.GetString(Convert.FromBase64String(body)) : body;
        }

        /// <summary>Times of day an hour or more from now, as the setup stores them.</summary>
        private static string Time(double hoursFromNow)
        {
            return DateTime.Now.AddHours(hoursFromNow).ToString("HH:mm");
        }

        [Fact]
        public void ProfileAlertsAreMailedAndReported()
        {
            Run(() => Program.EmailAlerts.SendEmailProfileAlert(Alert("Std 2.5mm")));
            Run(() => Program.EmailAlerts.SendEmailProfileAlert(Alert("DISABLED")));

            SmtpMessage[] sent = _smtp.Messages;
            Assert.Equal(2, sent.Length);
            Assert.Equal("Press4 Left profile 'Std 2.5mm' was loaded", sent[0].Header("Subject"));
            Assert.StartsWith("Press4 Left profile 'Std 2.5mm' was loaded by user 'admin' at ", Body(sent[0]));
            Assert.EndsWith(" on " + DateTime.Today.ToString("yyyy/MM/dd"), Body(sent[0]).TrimEnd());
            Assert.Equal("Press4 Left was DISABLED", sent[1].Header("Subject"));
            Assert.Equal("\"Crimp Press 4\" <press4@example.com>", sent[0].Header("From"));
            Assert.Equal(new[] { "qa@example.com", "lead@example.com", "boss@example.com" }, sent[0].To);
            Assert.Equal("press4", sent[0].User);
            Assert.Equal("s3cret", sent[0].Password);

            string[] report = File.ReadAllLines(Program.EmailAlerts._profileReportPath);
            Assert.Equal(3, report.Length);
            Assert.Equal("DateStamp,TimeStamp,MachineName,MachineSideID,ProfileName,UserName,ProdTotal,ProdPass,ProdFail,ProdScrap", report[0]);
            Assert.StartsWith(DateTime.Today.ToString("yyyy/MM/dd") + ",", report[1]);
            Assert.EndsWith(",Press4,Left,Std 2.5mm,admin,200,197,3,1.50%", report[1]);
            Assert.EndsWith(",Press4,Left,DISABLED,admin,200,197,3,1.50%", report[2]);
        }

        [Fact]
        public void DisabledAlertsAndNoRecipientSendNothing()
        {
            Settings.EmailDisable = true;
            Program.EmailAlerts.SendEmailProfileAlert(Alert("Std"));
            Settings.EmailDisable = false;
            Settings.EmailRecipient = "";
            Program.EmailAlerts.SendEmailProfileAlert(Alert("Std"));

            Assert.Empty(_smtp.Messages);
            Assert.False(File.Exists(Program.EmailAlerts._profileReportPath));
        }

        [Fact]
        public void ShiftReportGoesOutOncePerShiftAndANewReportStarts()
        {
            // The shift ended an hour ago.
            Settings.ShiftStartTime = Time(-2);
            Settings.ShiftEndTime = Time(-1);
            Run(() => Program.EmailAlerts.SendEmailProfileAlert(Alert("Std")));

            Run(() => Program.EmailAlerts._shiftTimer_Tick(null, EventArgs.Empty));
            Run(() => Program.EmailAlerts._shiftTimer_Tick(null, EventArgs.Empty));

            SmtpMessage[] sent = _smtp.Messages;
            Assert.Equal(2, sent.Length);
            Assert.Equal("Profile Load Report", sent[1].Header("Subject"));
            Assert.Contains("boss@example.com", sent[1].To);
            Assert.Contains("name=ProfileReport.csv", sent[1].Data);
            Assert.True(Settings.IsShiftReportSent);
            // The next report is due at the end of the next shift.
            Assert.InRange(Settings.LogEndDate, DateTime.Now, DateTime.Now.AddDays(1));

            Run(() => Program.EmailAlerts.SendEmailProfileAlert(Alert("Next")));
            string[] report = File.ReadAllLines(Program.EmailAlerts._profileReportPath);
            Assert.Equal(2, report.Length);
            Assert.StartsWith("DateStamp,", report[0]);
            Assert.Contains(",Next,", report[1]);
        }

        [Fact]
        public void IsShiftOverAcrossMidnight()
        {
            // A night shift around midnight with now inside it: before noon in its morning part,
            // after noon in its evening part.
            bool morning = DateTime.Now.Hour < 12;
            Settings.ShiftStartTime = morning ? "23:00" : Time(-1);
            Settings.ShiftEndTime = morning ? Time(1) : "01:00";
            Settings.IsShiftReportSent = true;
            Assert.False(Program.EmailAlerts.IsShiftOver());
            Assert.False(Settings.IsShiftReportSent);

            // Still inside, but the stored end date has passed.
            Settings.LogEndDate = DateTime.Now.AddMinutes(-1);
            Assert.True(Program.EmailAlerts.IsShiftOver());

            // A night shift that now is outside of.
            Settings.LogEndDate = DateTime.MinValue;
            Settings.ShiftStartTime = morning ? Time(1) : "23:59:59";
            Settings.ShiftEndTime = morning ? "00:00" : Time(-1);
            Assert.True(Program.EmailAlerts.IsShiftOver());
        }

        [Fact]
        public void MissingReportAndFailedSendLeaveTheirError()
        {
            Assert.True(EmailHandler.SendMailMessage(null, null, true));
            Assert.Equal("Profile Load Report MISSING", _smtp.Messages.Single().Header("Subject"));
            Assert.Contains("could not be found", AppHandler.EmailError);

            _smtp.Dispose();
            Assert.False(EmailHandler.SendMailMessage("subject", "body", false));
            Assert.NotEmpty(AppHandler.EmailError);

            AppHandler.EmailRecipient = " ";
            Assert.False(EmailHandler.SendMailMessage("subject", "body", false));
            Assert.Equal("No recipient list.", AppHandler.EmailError);
        }
    }
}
