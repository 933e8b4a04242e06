/*
 * Tests the profile-load e-mail alerts, the ProfileReport.csv log and the end-of-shift report
 * against an SmtpServer started on a free port. Each Fact calls Run, which starts a probe method
 * in a process of its own with the temporary directory and the SMTP port. The Fact then checks
 * what the server received, the report file and the lines the probe printed. Start points the
 * settings folder and report path at that directory, subscribes Program's private alert handler by
 * reflection, and fills in the e-mail setup. Call reaches Program's other private static methods.
 * The constructor starts the server and creates the directory, and Dispose removes both.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using SmtpStandIn;
using Talrenix.Lpa.Library;
using Xunit;

namespace WireScan.Tests
{
    /// <summary>
    /// The e-mail alerts and the end-of-shift report (behind the UPG45292-H.dat check): Program's
    /// code that the check guards, wired as Program.Main wires it, sending to the SMTP stand-in.
    /// Program needs its start, so each case runs in a process of its own (a probe below).
    /// </summary>
    public class EmailAlertTests : IDisposable
    {
        /// <summary>
        /// Port 0 lets the server take any free port, which Run reads back from _smtp.Port.
        /// </summary>
        private readonly SmtpServer _smtp = new SmtpServer(0);
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "wirescan-mail-" + Guid.NewGuid().ToString("N"));

        public EmailAlertTests()
        {
            _smtp.Start();
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            _smtp.Dispose();
            Directory.Delete(_dir, true);
        }

        private string Report
        {
            get { return Path.Combine(_dir, "ProfileReport.csv"); }
        }

        /// <summary>Runs the probe of that name in a process of its own; returns what it printed.</summary>
        private string Run(string probe)
        {
            // The probe call is passed as C# source text, so with probe AlertsProbe it reads
            // WireScan.Tests.EmailAlertTests.AlertsProbe("dir", port);, with the directory inside
            // a string literal.
            return TestSupport.RunProbe(string.Format("WireScan.Tests.EmailAlertTests.{0}(\"{1}\", {2});", probe, _dir, _smtp.Port), _dir);
        }

        /// <summary>
        /// In a probe's process: Program started with its settings and report in dir, the alert
        /// wired as Main wires it, and the e-mail setup as the setup form leaves it.
        /// </summary>
        private static WireScanSettings Start(string dir, int port)
        {
            // The trailing separator matters because file names are appended straight onto
            // DirPath, as ColorTests does with colors.ini.
            LpaSettings.DirPath = dir + Path.DirectorySeparatorChar;
            Program._profileReportPath = Path.Combine(dir, "ProfileReport.csv");
            // The handler is private, so it is looked up by name and bound into the
            // EmailProfileAlert delegate type before being subscribed.
            Program.RaiseEvent_EmailProfileAlert += (Program.EmailProfileAlert)Delegate.CreateDelegate(typeof(Program.EmailProfileAlert),
                typeof(Program).GetMethod("Program_RaiseEvent_EmailProfileAlert", BindingFlags.Static | BindingFlags.NonPublic));

            WireScanSettings settings = Program.Settings;
            // The space-separated recipients plus the copy address come out as three separate To
            // addresses in the alert test.
            AppHandler.EmailRecipient = settings.EmailRecipient = "qa@example.com lead@example.com";
            AppHandler.EmailCopy = "boss@example.com";
            AppHandler.EmailSender = "press4@example.com";
            AppHandler.EmailDisplayName = "Crimp Press 4";
            AppHandler.EmailSMTP = "127.0.0.1";
            AppHandler.EmailSMTPport = port;
            AppHandler.EmailUserName = "press4";
            AppHandler.EmailPassword = "s3cret";
            return settings;
        }

        /// <summary>A private member of Program, called as the shift timer or Main calls it.</summary>
        private static object Call(string method, params object[] args)
        {
            // A null target fits these static methods, and only non-public static methods are
            // searched.
            return typeof(Program).GetMethod(method, BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, args);
        }

        private static ImageForm.EmailData Alert(string profile)
        {
            // The production figures are plain strings that reappear unchanged at the end of each
            // report row.
            return new ImageForm.EmailData
            {
                MachineName = "Press4", MachineSideID = "Left", ProfileName = profile, User = "admin",
                ProdTotal = "200", ProdPass = "197", ProdFail = "3", ProdScrap = "1.50%"
            };
        }

        private static string Body(SmtpMessage m)
        {
            // The body starts after the first blank line, and the + 4 skips its CR LF CR LF. A
            // base64 body is decoded as UTF-8 so the asserts see text.
            string body = m.Data.Substring(m.Data.IndexOf("\r\n\r\n") + 4);
            return m.Header("Content-Transfer-Encoding") == "base64" ? Encoding.UTF8.GetString(Convert.FromBase64String(body)) : body;
        }

        /// <summary>Times of day an hour or more from now, as the setup stores them.</summary>
        private static string Time(double hoursFromNow)
        {
            // "HH:mm" gives a 24-hour time to the minute: at 14:37, Time(-2) is 12:37.
            return DateTime.Now.AddHours(hoursFromNow).ToString("HH:mm");
        }

        public static void AlertsProbe(string dir, int port)
        {
            Start(dir, port);
            Program.SendEmailProfileAlert(Alert("Std 2.5mm"));
            // A profile named DISABLED gets its own subject, "was DISABLED", instead of "profile
            // ... was loaded".
            Program.SendEmailProfileAlert(Alert("DISABLED"));
        }

        [Fact]
        public void ProfileAlertsAreMailedAndReported()
        {
            Run("AlertsProbe");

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

            string[] report = File.ReadAllLines(Report);
            // A header plus one row per alert makes three lines.
            Assert.Equal(3, report.Length);
            Assert.Equal("DateStamp,TimeStamp,MachineName,MachineSideID,ProfileName,UserName,ProdTotal,ProdPass,ProdFail,ProdScrap", report[0]);
            Assert.StartsWith(DateTime.Today.ToString("yyyy/MM/dd") + ",", report[1]);
            Assert.EndsWith(",Press4,Left,Std 2.5mm,admin,200,197,3,1.50%", report[1]);
            Assert.EndsWith(",Press4,Left,DISABLED,admin,200,197,3,1.50%", report[2]);
        }

        public static void NothingProbe(string dir, int port)
        {
            WireScanSettings settings = Start(dir, port);
            // Each guard is tried on its own: first the disable flag, then an empty recipient. The
            // Fact shows neither sends mail nor creates the report file.
            settings.EmailDisable = true;
            Program.SendEmailProfileAlert(Alert("Std"));
            settings.EmailDisable = false;
            settings.EmailRecipient = "";
            Program.SendEmailProfileAlert(Alert("Std"));
        }

        [Fact]
        public void DisabledAlertsAndNoRecipientSendNothing()
        {
            Run("NothingProbe");

            Assert.Empty(_smtp.Messages);
            Assert.False(File.Exists(Report));
        }

        public static void ShiftProbe(string dir, int port)
        {
            // The shift ended an hour ago.
            WireScanSettings settings = Start(dir, port);
            // The shift ran from two hours ago to one hour ago, so it is over when the timer
            // ticks.
            settings.ShiftStartTime = Time(-2);
            settings.ShiftEndTime = Time(-1);
            Program.SendEmailProfileAlert(Alert("Std"));

            // The second tick shows the report goes out once. Three messages are expected in all:
            // this alert, the report, and the Next alert.
            Call("_shiftTimer_Tick", null, EventArgs.Empty);
            Call("_shiftTimer_Tick", null, EventArgs.Empty);
            // The "o" round-trip format lets the Fact parse the date back exactly with
            // RoundtripKind.
            Console.WriteLine("sent: " + settings.IsShiftReportSent + ", next end: " + settings.LogEndDate.ToString("o"));

            // After the report was sent, the report file starts afresh, so it then holds its
            // header and only the Next row.
            Program.SendEmailProfileAlert(Alert("Next"));
        }

        [Fact]
        public void ShiftReportGoesOutOncePerShiftAndANewReportStarts()
        {
            string output = Run("ShiftProbe");

            SmtpMessage[] sent = _smtp.Messages;
            Assert.Equal(3, sent.Length);
            Assert.Equal("Profile Load Report", sent[1].Header("Subject"));
            Assert.Contains("name=ProfileReport.csv", sent[1].Data);
            Assert.Contains("boss@example.com", sent[1].To);
            Assert.Contains("sent: True, next end: ", output);
            // The next report is due at the end of the next shift.
            DateTime end = DateTime.Parse(output.Substring(output.IndexOf("next end: ") + 10).Trim(), null, System.Globalization.DateTimeStyles.RoundtripKind);
            Assert.InRange(end, DateTime.Now, DateTime.Now.AddDays(1));

            string[] report = File.ReadAllLines(Report);
            Assert.Equal(2, report.Length);
            Assert.StartsWith("DateStamp,", report[0]);
            Assert.Contains(",Next,", report[1]);
        }

        public static void ShiftOverProbe(string dir, int port)
        {
            // A night shift around midnight with now inside it: before noon in its morning part,
            // after noon in its evening part.
            WireScanSettings settings = Start(dir, port);
            bool morning = DateTime.Now.Hour < 12;
            // At 09:00 this gives a shift from 23:00 to 10:00, and at 15:00 one from 14:00 to
            // 01:00. Either way it crosses midnight with now inside it.
            settings.ShiftStartTime = morning ? "23:00" : Time(-1);
            settings.ShiftEndTime = morning ? Time(1) : "01:00";
            // The flag is set before the check, and the expected "report sent: False" shows that
            // being inside a shift clears it.
            settings.IsShiftReportSent = true;
            Console.WriteLine("inside: " + Call("IsShiftOver") + ", report sent: " + settings.IsShiftReportSent);

            // Still inside, but the stored end date has passed.
            settings.LogEndDate = DateTime.Now.AddMinutes(-1);
            // A stored end date a minute ago makes the shift count as over, even though the times
            // still put now inside.
            Console.WriteLine("end date passed: " + Call("IsShiftOver"));

            // A night shift that now is outside of.
            settings.LogEndDate = DateTime.MinValue;
            // At 09:00 this gives 10:00 to 00:00, and at 15:00 it gives 23:59:59 to 14:00. Neither
            // contains now, and the start may carry seconds.
            settings.ShiftStartTime = morning ? Time(1) : "23:59:59";
            settings.ShiftEndTime = morning ? "00:00" : Time(-1);
            Console.WriteLine("outside: " + Call("IsShiftOver"));
        }

        [Fact]
        public void IsShiftOverAcrossMidnight()
        {
            string output = Run("ShiftOverProbe");

            Assert.Contains("inside: False, report sent: False\n", output);
            Assert.Contains("end date passed: True\n", output);
            Assert.Contains("outside: True\n", output);
        }

        public static void ErrorProbe(string dir, int port)
        {
            Start(dir, port);
            // With the report flag and no report file, one MISSING message still goes out and true
            // is returned. The error names the missing path.
            Console.WriteLine("missing report: " + EmailHandler.SendMailMessage(null, null, true) + ", " + AppHandler.EmailError);

            // A listener opened and closed on port 0 yields a port nobody listens on, so the send
            // fails, returns false and leaves a non-empty error.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            AppHandler.EmailSMTPport = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Console.WriteLine("no server: " + EmailHandler.SendMailMessage("subject", "body", false) + ", " + (AppHandler.EmailError != ""));

            // A recipient list of only a space counts as none: the send returns false with "No
            // recipient list."
            AppHandler.EmailRecipient = " ";
            Console.WriteLine("no recipient: " + EmailHandler.SendMailMessage("subject", "body", false) + ", " + AppHandler.EmailError);
        }

        [Fact]
        public void MissingReportAndFailedSendLeaveTheirError()
        {
            string output = Run("ErrorProbe");

            Assert.Equal("Profile Load Report MISSING", _smtp.Messages.Single().Header("Subject"));
            Assert.Contains("missing report: True, Profile load report " + Report + " could not be found.\n", output);
            Assert.Contains("no server: False, True\n", output);
            Assert.Contains("no recipient: False, No recipient list.\n", output);
        }
    }
}
