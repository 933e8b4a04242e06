// Stand-in for the maker's Talrenix.PcControls library, which can't be had:
// rewritten from its callers in 001, 002 and 003.
using System;
using System.Diagnostics;
using System.IO;

namespace Talrenix.PcControls
{
    public static class Updater
    {
        /// <summary>
        /// Starts a downloaded installer as a process of its own, so that it goes on when the
        /// program closes and can replace the program's files: on Windows through the shell; here
        /// the downloaded file is first made executable and then started itself (Mono runs a
        /// managed .exe). A missing file, or an installer that ends at once with an error code,
        /// throws.
        /// </summary>
        public static void StartInstaller(string path)
        {
            path = Path.GetFullPath(Talrenix.IO.FilePaths.Local(path));
            if (!File.Exists(path))
                throw new FileNotFoundException("No installer at " + path, path);
            ProcessStartInfo psi = new ProcessStartInfo(path);
            psi.WorkingDirectory = Path.GetDirectoryName(path);
            if (Path.DirectorySeparatorChar == '\\')
            {
                psi.UseShellExecute = true;
            }
            else
            {
                MakeExecutable(path);
                psi.UseShellExecute = false;
            }
            using (Process process = Process.Start(psi))
            {
                if (process != null && process.WaitForExit(500) && process.ExitCode != 0)
                    throw new InvalidOperationException("The installer " + path + " ended at once with code " + process.ExitCode + ".");
            }
        }

        /// <summary>Gives the owner execute permission (a download has none).</summary>
        private static void MakeExecutable(string path)
        {
            ProcessStartInfo chmod = new ProcessStartInfo("chmod", "u+x \"" + path.Replace("\"", "\\\"") + "\"");
            chmod.UseShellExecute = false;
            chmod.CreateNoWindow = true;
            using (Process process = Process.Start(chmod))
            {
                process.WaitForExit();
                if (process.ExitCode != 0)
                    throw new UnauthorizedAccessException("The installer " + path + " cannot be made executable.");
            }
        }
    }
}
