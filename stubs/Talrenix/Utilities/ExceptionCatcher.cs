// Stand-in for the maker's Talrenix.Utilities library, which can't be had:
// rewritten from its callers in 001, 002 and 003.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Talrenix.Utilities
{
    /// <summary>
    /// Catches the exceptions that nothing else handles: those of the user-interface thread
    /// (Application.ThreadException, after which the program goes on) and those of any other
    /// thread (AppDomain.UnhandledException, after which the runtime ends the program). Each is
    /// written to a crash report file in the CrashReports folder beside the program (or in the
    /// temporary folder when that cannot be written) and shown with the report's path and the
    /// address to send it to. Nothing is sent.
    /// </summary>
    public static class ExceptionCatcher
    {
        private static readonly object _lock = new object();
        private static string _email;
        private static string _subject;
        private static bool _installed;
        private static int _showing;

        /// <summary>While false, caught exceptions are only traced: no report and no message.</summary>
        public static bool Enabled { get; set; }

        /// <param name="email">Where the user is asked to send reports.</param>
        /// <param name="subject">The subject for a report, which also heads the report file.</param>
        public static void Setup(string email, string subject)
        {
            lock (_lock)
            {
                _email = email;
                _subject = subject;
                Enabled = true;
                if (_installed)
                    return;
                _installed = true;
            }
            try
            {
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            }
            catch (InvalidOperationException)
            {
                // A window exists already; the mode of the application stays as it is.
            }
            Application.ThreadException += OnThreadException;
            AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
        }

        private static void OnThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Catch(e.Exception, false);
        }

        private static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception ex = e.ExceptionObject as Exception ?? new Exception(Convert.ToString(e.ExceptionObject));
            Catch(ex, e.IsTerminating);
        }

        private static void Catch(Exception ex, bool terminating)
        {
            if (!Enabled)
            {
                Trace.WriteLine("Exception ignored: " + ex);
                return;
            }
            string path = null;
            try
            {
                path = WriteReport(ex, terminating);
            }
            catch (Exception writeError)
            {
                Trace.WriteLine("Crash report not written: " + writeError);
            }

            // One message at a time: an exception raised while a message shows is only written.
            if (Interlocked.Exchange(ref _showing, 1) == 1)
                return;
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(terminating ? "An unexpected error occurred and the program has to close:" : "An unexpected error occurred:");
                sb.AppendLine();
                sb.AppendLine(ex.GetType().Name + ": " + ex.Message);
                sb.AppendLine();
                if (path != null)
                {
                    sb.AppendLine("A crash report was saved to:");
                    sb.AppendLine(path);
                    sb.AppendLine();
                    if (!string.IsNullOrEmpty(_email))
                        sb.AppendLine("Please send it to " + _email + " with the subject \"" + _subject + "\".");
                }
                else
                {
                    sb.AppendLine(ex.ToString());
                }
                MessageBox.Show(sb.ToString(), string.IsNullOrEmpty(_subject) ? "Error" : _subject,
                    MessageBoxButtons.OK, terminating ? MessageBoxIcon.Stop : MessageBoxIcon.Error);
            }
            catch (Exception showError)
            {
                Trace.WriteLine("Crash message not shown: " + showError);
            }
            finally
            {
                Interlocked.Exchange(ref _showing, 0);
            }
        }

        private static string WriteReport(Exception ex, bool terminating)
        {
            DateTime now = DateTime.Now;
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(_subject);
            sb.AppendLine("Send to: " + _email);
            sb.AppendLine("Time: " + now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture));
            sb.AppendLine("Terminating: " + terminating);
            Assembly entry = Assembly.GetEntryAssembly();
            if (entry != null)
                sb.AppendLine("Program: " + entry.GetName().Name + " " + entry.GetName().Version);
            sb.AppendLine("OS: " + Environment.OSVersion);
            Type mono = Type.GetType("Mono.Runtime");
            MethodInfo display = mono == null ? null : mono.GetMethod("GetDisplayName", BindingFlags.NonPublic | BindingFlags.Static);
            sb.AppendLine("Runtime: " + (display != null ? "Mono " + display.Invoke(null, null) : "CLR " + Environment.Version));
            sb.AppendLine("64-bit process: " + Environment.Is64BitProcess);
            sb.AppendLine("Thread: " + Thread.CurrentThread.ManagedThreadId + " " + Thread.CurrentThread.Name);
            using (Process process = Process.GetCurrentProcess())
                sb.AppendLine("Working set: " + process.WorkingSet64);
            sb.AppendLine();
            sb.AppendLine(ex.ToString());
            sb.AppendLine();
            sb.AppendLine("Loaded assemblies:");
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                sb.AppendLine("  " + a.FullName);

            string name = "crash-" + now.ToString("yyyyMMdd-HHmmss-fff", CultureInfo.InvariantCulture) + ".txt";
            string[] folders =
            {
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CrashReports"),
                Path.Combine(Path.GetTempPath(), "CrashReports")
            };
            Exception last = null;
            foreach (string folder in folders)
            {
                try
                {
                    Directory.CreateDirectory(folder);
                    string path = Path.Combine(folder, name);
                    File.WriteAllText(path, sb.ToString());
                    return path;
                }
                catch (Exception e)
                {
                    last = e;
                }
            }
            throw last;
        }
    }
}
