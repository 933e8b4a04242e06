// Stand-in for the maker's Talrenix.PcControls library, which can't be had:
// rewritten from its callers in 001, 002 and 003.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

namespace Talrenix.PcControls
{
    /// <summary>
    /// Looks for a newer version of a product on its download server and downloads its
    /// installer. The server's folder (url) holds "&lt;product&gt;.txt" with lines "key=value":
    /// <c>version</c> (the latest version, e.g. 2.3.0.0) and <c>installer</c> (the installer's file,
    /// relative to the folder or a full URL). The host is first tried on the URL's port, so that a server out of reach fails in
    /// seconds; the server is asked with the product name as user name and the password.
    /// With ShowMessages the dialog shows from the start and tells every outcome; without, it
    /// shows only when there is a newer version. A downloaded installer closes the dialog and
    /// is then handed to InstallerDownloaded.
    /// </summary>
    public class CheckUpdatesForm : Form
    {
        private const int ReachTimeout = 5000;

        private readonly Form _owner;
        private readonly string _host;
        private readonly Uri _folder;
        private readonly string _product;
        private readonly string _password;
        private readonly Label _status = new Label();
        private readonly ProgressBar _progress = new ProgressBar();
        private readonly Button _btnDownload = new Button();
        private readonly Button _btnClose = new Button();
        private SynchronizationContext _context;
        private WebClient _download;
        private bool _checking;
        private Version _current;
        private Release _release;
        private string _installer;

        public CheckUpdatesForm(Form owner, string host, string url, string product, string password)
        {
            _owner = owner;
            _host = host;
            _folder = new Uri(url.EndsWith("/") ? url : url + "/");
            _product = product;
            _password = password;

            SuspendLayout();
            Text = "Check for Updates - " + product;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(420, 150);

            _status.SetBounds(12, 12, 396, 60);
            _progress.SetBounds(12, 80, 396, 18);
            _btnDownload.SetBounds(252, 113, 75, 25);
            _btnDownload.Text = "Download";
            _btnDownload.Enabled = false;
            _btnDownload.Click += OnDownload;
            _btnClose.SetBounds(333, 113, 75, 25);
            _btnClose.Text = "Close";
            _btnClose.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { _status, _progress, _btnDownload, _btnClose });
            AcceptButton = _btnDownload;
            CancelButton = _btnClose;
            ResumeLayout(false);
        }

        /// <summary>Raised with the path of the installer after the dialog has closed.</summary>
        public event Action<string> InstallerDownloaded;

        /// <summary>Whether the dialog shows while checking and tells when there is nothing new or the check failed.</summary>
        public bool ShowMessages { get; set; }

        /// <summary>Checks in the background whether the server has a version newer than version; a check under way goes on.</summary>
        public void CheckForUpdates(string version)
        {
            Version current = new Version(version);
            if (_checking || Visible || _download != null)
                return;
            _current = current;
            _release = null;
            _installer = null;
            _checking = true;
            _context = SynchronizationContext.Current ?? new WindowsFormsSynchronizationContext();
            SetStatus("Checking for a newer version of " + _product + " than " + current + " ...", false);
            _progress.Style = ProgressBarStyle.Marquee;

            Thread thread = new Thread(() =>
            {
                Release release = null;
                Exception error = null;
                try
                {
                    release = Fetch();
                }
                catch (Exception e)
                {
                    error = e;
                }
                _context.Post(state => OnChecked(release, error), null);
            });
            thread.IsBackground = true;
            thread.Name = "CheckUpdates";
            thread.Start();

            if (ShowMessages)
                ShowAndHandOver();
        }

        /// <summary>Shows the dialog; a download finished meanwhile goes to InstallerDownloaded.</summary>
        private void ShowAndHandOver()
        {
            if (Visible)
                return;
            if (_owner != null && _owner.Visible)
                ShowDialog(_owner);
            else
                ShowDialog();
            string installer = _installer;
            _installer = null;
            if (installer != null && InstallerDownloaded != null)
                InstallerDownloaded(installer);
        }

        private void SetStatus(string text, bool canDownload)
        {
            _status.Text = text;
            _btnDownload.Enabled = canDownload;
            _progress.Style = ProgressBarStyle.Continuous;
            _progress.Value = 0;
        }

        private void OnChecked(Release release, Exception error)
        {
            _checking = false;
            if (IsDisposed)
                return;
            if (error != null)
            {
                SetStatus("Could not check for updates: " + error.Message, false);
                return;
            }
            if (release.Version <= _current)
            {
                SetStatus(_product + " " + _current + " is up to date (the server has version " + release.Version + ").", false);
                return;
            }
            _release = release;
            SetStatus("Version " + release.Version + " of " + _product + " is available; this is version " + _current + ". Download and install it?", true);
            ShowAndHandOver();
        }

        /// <summary>Reads the release file from the server (on the checking thread).</summary>
        private Release Fetch()
        {
            if (!string.IsNullOrEmpty(_host))
            {
                using (TcpClient client = new TcpClient())
                {
                    IAsyncResult ar = client.BeginConnect(_host, _folder.Port, null, null);
                    if (!ar.AsyncWaitHandle.WaitOne(ReachTimeout))
                        throw new IOException("The update server " + _host + " cannot be reached.");
                    client.EndConnect(ar);
                }
            }
            string text;
            using (WebClient web = NewWebClient())
                text = web.DownloadString(new Uri(_folder, Uri.EscapeDataString(_product) + ".txt"));

            Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string raw in text.Split('\n'))
            {
                string line = raw.Trim();
                int eq = line.IndexOf('=');
                if (line.Length == 0 || line[0] == '#' || eq <= 0)
                    continue;
                values[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
            }
            string version, installer;
            if (!values.TryGetValue("version", out version) || !values.TryGetValue("installer", out installer))
                throw new FormatException("The server's release file names no version or installer.");
            return new Release(new Version(version), new Uri(_folder, installer));
        }

        private WebClient NewWebClient()
        {
            WebClient web = new WebClient();
            if (!string.IsNullOrEmpty(_password))
                web.Credentials = new NetworkCredential(_product, _password);
            return web;
        }

        private void OnDownload(object sender, EventArgs e)
        {
            if (_release == null || _download != null)
                return;
            string name = Path.GetFileName(_release.Installer.LocalPath);
            if (string.IsNullOrEmpty(name))
                name = _product + "-" + _release.Version + "-setup.exe";
            string target = Path.Combine(Path.GetTempPath(), name);
            SetStatus("Downloading " + _release.Installer + " ...", false);
            _download = NewWebClient();
            _download.DownloadProgressChanged += delegate(object o, DownloadProgressChangedEventArgs pe)
            {
                _progress.Value = Math.Max(0, Math.Min(100, pe.ProgressPercentage));
            };
            _download.DownloadFileCompleted += delegate(object o, AsyncCompletedEventArgs ce)
            {
                OnDownloaded(target, ce);
            };
            _download.DownloadFileAsync(_release.Installer, target);
        }

        private void OnDownloaded(string target, AsyncCompletedEventArgs e)
        {
            _download.Dispose();
            _download = null;
            string problem = null;
            if (e.Cancelled)
                problem = "The download was cancelled.";
            else if (e.Error != null)
                problem = "The download failed: " + e.Error.Message;
            if (problem != null)
            {
                try
                {
                    if (File.Exists(target))
                        File.Delete(target);
                }
                catch (IOException)
                {
                }
                if (!IsDisposed)
                    SetStatus(problem, !e.Cancelled);
                return;
            }
            _installer = target;
            if (Visible)
                DialogResult = DialogResult.OK;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (!e.Cancel && _download != null)
                _download.CancelAsync();
        }

        /// <summary>What the server offers.</summary>
        private sealed class Release
        {
            internal Release(Version version, Uri installer)
            {
                Version = version;
                Installer = installer;
            }

            internal Version Version { get; private set; }

            internal Uri Installer { get; private set; }
        }
    }
}
