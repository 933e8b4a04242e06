using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Talrenix.Lpa.Library;
using Talrenix.Utilities;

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
