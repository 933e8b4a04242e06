using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Talrenix.Lpa.Library;
using Talrenix.Utilities;
using Xunit;

namespace WireScan.Tests
{
    /// <summary>What several test classes take from the program's start and its UI thread.</summary>
    internal static class TestSupport
    {
        /// <summary>The library's strings (language.db), which Program gives the library at start.</summary>
        public static void LoadStrings()
        {
            if (LpaOps.RM == null)
                LpaOps.RM = new DbResourceManager(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "language.db"));
        }

        /// <summary>
        /// Runs call, C# text that calls into this assembly, in a process of its own (the C# shell),
        /// for code that needs the program's start (Program), with dir (else a new folder, deleted
        /// afterwards) as its working and temp folder; returns what it printed.
        /// </summary>
        public static string RunProbe(string call, string dir = null)
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            string own = dir == null ? Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "wirescan-probe-" + Guid.NewGuid().ToString("N"))).FullName : null;
            var info = new ProcessStartInfo("csharp", "-r:\"" + Path.Combine(bin, "WireScan.Tests.dll") + "\" -e '" + call + "'")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                WorkingDirectory = dir ?? own
            };
            info.EnvironmentVariables["MONO_PATH"] = bin;
            info.EnvironmentVariables["TMPDIR"] = dir ?? own;
            try
            {
                using (Process p = Process.Start(info))
                {
                    // A probe stopped by a message box is ended rather than waited for.
                    bool exited = p.WaitForExit(60000);
                    if (!exited)
                        p.Kill();
                    Assert.True(exited, "the probe did not end");
                    return p.StandardOutput.ReadToEnd();
                }
            }
            finally
            {
                if (own != null)
                    Directory.Delete(own, true);
            }
        }

        /// <summary>
        /// From now on each modal box this thread shows (a message box) is answered with what
        /// answer gives for it; returns the list of boxes answered.
        /// </summary>
        public static List<Form> AnswerBoxes(Func<Form, DialogResult> answer)
        {
            var answered = new List<Form>();
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !answered.Contains(f)).ToArray())
                {
                    answered.Add(box);
                    box.DialogResult = answer(box);
                }
            };
            timer.Start();
            return answered;
        }

        /// <summary>Runs the window messages until done is true (then true) or ms have passed (then false).</summary>
        public static bool Pump(Func<bool> done, int ms)
        {
            for (DateTime end = DateTime.Now.AddMilliseconds(ms); DateTime.Now < end; Thread.Sleep(10))
            {
                Application.DoEvents();
                if (done())
                    return true;
            }
            return false;
        }
    }
}
