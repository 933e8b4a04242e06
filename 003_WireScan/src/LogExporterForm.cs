/*
 * Lets the user pick an LPA database log and a CSV file, then writes the log's packages to that
 * file while a progress bar tracks the export. The two browse handlers each set a flag, and Export
 * is enabled only once both are set. OnExport merges the reader's entry lists into one list and
 * hands it to an exporter. The exporter's events then update the progress bar, show the success
 * message or report a failure.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Talrenix.Utilities;
using System.Globalization;

namespace WireScan {

	public partial class LogExporterForm : Form, ITranslatable {

		#region Attributes

		private LpaDbLogReader _logreader;
		private bool _hasSource;
		private bool _hasDestination;

		#endregion

		#region Constructors and Destructors

		public LogExporterForm() {
			InitializeComponent();
			Translate(Program.RM, ResourceManager.CultureInfo);
		}

		#endregion

		#region Methods

		private void OnBrowseSource(object sender, EventArgs e) {
			Program.ModifyDialog(Program.OpenFileDialog, DialogType.Logs, "LPA Database Log|*.lpadb", ".lpadb");
			if (Program.OpenFileDialog.ShowDialog() == DialogResult.OK) {

				// A path already listed in Program.Paths is rejected before any reader is created.
				if (Program.Paths.Contains(Program.OpenFileDialog.FileName)) {
					Messages.LogAlreadyOpened();
					return;
				}

				_logreader = new LpaDbLogReader(Program.OpenFileDialog.FileName);
				// The log is read here, when it is chosen, so OnExport works only from entries
				// already loaded.
				_logreader.Read();
				_txtSource.Text = Program.OpenFileDialog.FileName;
				_hasSource = true;
			}
			// Recomputed even when the dialog is cancelled, so an earlier valid choice keeps
			// Export enabled.
			_btnExport.Enabled = _hasSource && _hasDestination;
		}

		private void OnBrowseDestination(object sender, EventArgs e) {
			Program.ModifyDialog(Program.SaveFileDialog, DialogType.Exports, "Comma Seperated Value|*.csv", ".csv");
			if (Program.SaveFileDialog.ShowDialog() == DialogResult.OK) {
				_txtDestination.Text = Program.SaveFileDialog.FileName;
				_hasDestination = true;
			}
			_btnExport.Enabled = _hasSource && _hasDestination;
		}

		private void OnExport(object sender, EventArgs e) {
			var entries = new List<ConvertedPackage>();
			var isRunning = true;
			int index = 0;
			// Interleaves the lists by taking item index from each list in turn, until no list has
			// an item at that index; lists of lengths 2 and 1 give a0, b0, a1.
			while (isRunning) {
				isRunning = false;
				foreach (var entry in _logreader.Entries) {
					isRunning |= index < entry.Count;
					if (index < entry.Count)
						entries.Add(entry[index]);
				}
				index++;
			}
			var exporter = new LpaMinimalExporter(_txtDestination.Text, entries, this);
			// Converts the position to a percentage, so item 3 of 12 gives 25.
			exporter.EntryParsed += (source, args) => _progress.Value = exporter.CurrentIndex * 100 / entries.Count;
			exporter.Finished += OnFinished;
            exporter.ExceptionThrown += (source, args) =>
            {
                // Unhooking OnFinished stops a failed export from also showing the success
                // message.
                exporter.Finished -= OnFinished;
                MessageBox.Show("Access violation!  Please check if you have permission or if the file is being used by another program.", "WireScan.NET", MessageBoxButtons.OK, MessageBoxIcon.Error);
            };
			exporter.Start();
		}

		private void OnFinished(object sender, EventArgs e) {
			_progress.Value = 100;
			MessageBox.Show(Program.RM.GetString("msg_LogExported"), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Replaces the designer captions with resource strings; the constructor calls it after
		/// InitializeComponent, once the controls exist.
		/// </summary>
		public void Translate(ResourceManager resources, CultureInfo culture) {
			Text = resources.GetString("dialog_LogExporter");
			_btnBrowseDestination.Text = resources.GetString("LE_Browse") + " ...";
			_btnBrowseSource.Text = resources.GetString("LE_Browse") + " ...";
			_btnClose.Text = resources.GetString("form_Close");
			_btnExport.Text = resources.GetString("LE_Export");
			_lblDestination.Text = resources.GetString("LE_DestinationCsvFile");
			_lblSource.Text = resources.GetString("LE_SourceLogFile");
		}

		#endregion

	}

}
