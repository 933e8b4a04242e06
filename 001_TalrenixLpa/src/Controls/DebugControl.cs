#region Using Directives

using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

#endregion

namespace Talrenix.Lpa.Controls {
    /// <summary>
    /// Summary description for DebugControl.
    /// </summary>
    /// <remarks>Note that all GUI updates in this class occur in the GUI thread.</remarks>
    public class DebugControl : System.Windows.Forms.UserControl {
        #region Indices

        /// <summary>
        /// Page indices for the fourteen tabs built in the constructor; the CI pages start at 10
        /// and are offset by the input number, so 10 through 13 are reserved for inputs.
        /// </summary>
        private const int IndexId = 0;
        private const int IndexGn = 1;
        private const int IndexCo1 = 2;
        private const int IndexCo2 = 3;
        private const int IndexRd1 = 4;
        private const int IndexCv1 = 5;
        private const int IndexCs1 = 6;
        private const int IndexRd2 = 7;
        private const int IndexCv2 = 8;
        private const int IndexCs2 = 9;
        private const int IndexCi = 10;

        #endregion

        #region Fields

        /// <summary>
        /// Field lists are read once per type and reused on every refresh instead of being
        /// reflected on each scan.
        /// </summary>
        private static readonly FieldInfo[]
            LpaMemoryProperties = typeof(LpaMemory).GetFields();

        /// <summary>
        /// Set memory is read through its non-public instance fields, unlike the model memory,
        /// which uses public fields.
        /// </summary>
        private static readonly FieldInfo[]
            LpaSetMemoryProperties = typeof(LpaSetMemory).GetFields(BindingFlags.NonPublic | BindingFlags.Instance);

        private LpaModel _model;
        private SaveFileDialog _sfd;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button _btnClose;
        private System.Windows.Forms.TabControl _tabControl;
        private System.Windows.Forms.CheckBox _check;
        private System.Windows.Forms.Button _btnExport;
        private System.Windows.Forms.CheckBox _chkSort;
        private System.Windows.Forms.CheckBox _chkHex;
        private System.Windows.Forms.TextBox _txtUnlock;
        private System.Windows.Forms.Button _btnUnlock;

        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="DebugControl"/> class with the specified model.
        /// </summary>
        /// <param name="model">A <see cref="LpaModel"/> object.</param>
        public DebugControl(LpaModel model) {
            this._model = model;

            // Set hooks on the LPASetS so that 
            // any change to any log file will update our GUI
            foreach (LpaSet m in model.Sets) {
                // These handlers are detached again in Dispose; otherwise the sets would keep this
                // control alive and keep refreshing it after it closes.
                m.DoneParsing += new EventHandler<ParsedEventArgs>(OnDoneParsing);
                m.LogValueChanged += new EventHandler<LogValueChangedEventArgs>(OnLogValueChanged);
            }

            // InitializeComponent() creates the TabControl
            InitializeComponent();

            // Hide the unlock controls.
            _txtUnlock.Visible  = false;
            _btnUnlock.Visible  = false;

            // Will contain two sets of the same protocol type, must see both pages
            _tabControl.Multiline = true;

            // Create the pages.
            for (int i = 0; i < 14; ++i) {
                ListView lv = new ListView();

                // Font is important as it makes the entire tabcontrol smaller
                lv.Font = new Font("Tahoma", 7F, FontStyle.Regular);

                // Need to size the columns approximately
                lv.View = View.Details;
                lv.Columns.Add("Parameter", 100, HorizontalAlignment.Left);
                lv.Columns.Add("Value", 600, HorizontalAlignment.Left);
                // The list views are stored in page order, so _listviews[i] always sits on
                // TabPages[i].
                _listviews.Add(lv);

                // Make the ListView fill the page
                _listviews[i].Dock = DockStyle.Fill;

                // Create the page with the ListView on it
                TabPage tp = new TabPage();
                tp.Controls.Add(this._listviews[i]);

                // Add the page to the TabControl
                _tabControl.TabPages.Add(tp);
            }

            // Reflect the protocol classes
            ReflectProtocol();

            // Closing disposes the control, which also removes the event hooks on the sets.
            _btnClose.Click += new EventHandler((o, e) => Dispose());
            _check.Text = "Update";
        }

        #endregion

        #region Auto Update

        /// <summary>
        /// Gets a flag indicating if the controls should be auto-updated when a new scan
        /// has been collected or not.
        /// </summary>
        /// <remarks>If this flag is false, you will need to manually call <see 
        /// cref="ReflectProtocol(LpaMemory, LpaSetMemory[])"/> in order to see your changes..</remarks>
        public bool AutoUpdate {
            get { return this._check.Checked; }
        }

        #endregion

        #region Handle Events

        private void OnHexCheckChanged(object sender, EventArgs e) {
            // Note that while GUI changes here seem very dangerous due to threading
            // issues, they are not.  OnHexCheckChanged is an event handler, hence
            // it's content is executed in the GUI thread.
            ReflectProtocol();
        }

        private void OnSortChanged(object sender, EventArgs e) {
            if (_chkSort.Checked) {
                foreach (ListView lv in _listviews) {
                    // Sorting an already sorted hundreds of lines listview is costly, 
                    // hence add this condition
                    if (lv.Items.Count < 100)
                        lv.Sorting = SortOrder.Ascending;
                }
            } else {
                foreach (ListView lv in _listviews)
                    lv.Sorting = SortOrder.None;

                // When sorting is de-activated, reflect the protocol such that the
                // order is restored to scan order
                ReflectProtocol();
            }
        }

        #endregion

        #region Reflect protocol

        public void ReflectProtocol(LpaMemory lpaMemory, LpaSetMemory[] setMemory) {
            // Use reflection to access the members of the model.
            foreach (FieldInfo fi in DebugControl.LpaMemoryProperties) {
                object o = fi.GetValue(lpaMemory);
                // Array fields are unpacked only when they hold outputs or inputs responses; other
                // array types are ignored.
                if (o is Array) {
                    OutputsResponse[] ora = o as OutputsResponse[];
                    if (ora != null)
                        foreach (OutputsResponse r in ora) ReflectResponse(r);

                    InputsResponse[] iri = o as InputsResponse[];
                    if (iri != null)
                        foreach (InputsResponse r in iri) ReflectResponse(r);
                    }
                else {
                    ReflectResponse(fi.GetValue(lpaMemory) as Response);
                }
            }

            // For each line...
            foreach (FieldInfo fi in DebugControl.LpaSetMemoryProperties) {
                // Each set memory field is shown for every set, so sets with the same response
                // type fill the wire- or output-specific pages in turn.
                foreach (LpaSetMemory set in setMemory) {
                    ReflectResponse(fi.GetValue(set) as Response);
                }
            }

            // The hex pass runs over every list after filling; values that are not integers stay
            // as they are, and a value such as 10 becomes "0A".
            if (_chkHex.Checked) {
                // Show numeric values in hexadecimal.
                foreach (ListView lv in _listviews) {
                    foreach (ListViewItem lvi in lv.Items) {
                        try {
                            int i = int.Parse(lvi.SubItems[1].Text);
                            lvi.SubItems[1].Text = i.ToString("X").PadLeft(2,'0');
                        }
                        catch (FormatException) { }
                    }
                }
            }
        }

        private void ReflectProtocol() {
            // Get a snapshot of memory
            LpaSetMemory[] setMemory = new LpaSetMemory[_model.Sets.Count];
            for (int i = 0; i < setMemory.Length; ++i) {
                setMemory[i] = _model.Sets[i].MemoryPeek;
            }

            // Reflect the data.
            ReflectProtocol(_model.MemoryPeek, setMemory);
        }

        private void ReflectResponse(Response r) {
            if (r != null) {
                TabPage tp = GetTabPage(r);

                // Update page header
                tp.Text = r.Command;

                ListView lv = GetListView(r);

                // Update list view
                ReflectProtocol(lv, r);

                // If sorting is desired, sort
                if (_chkSort.Checked) lv.Sort();
            }
        }

        #endregion

        #region Handle Various Events that Indicate that ScanData has Arrived

        private void OnDoneParsing(object sender, ParsedEventArgs e) {
            OnDoneParsingOrLogValueChanged();
        }

        private void OnLogValueChanged(object sender, LogValueChangedEventArgs e) {
            OnDoneParsingOrLogValueChanged();
        }

        private void OnDoneParsingOrLogValueChanged() {
            // Is Auto-Update desired?
            if (!_check.Checked) return;

            ReflectProtocol();
        }

        #endregion

        #region Collect TabPage, ListView

        private TabPage GetTabPage(Response r) {
            switch (r.Command) {
                case "ID": return this._tabControl.TabPages[DebugControl.IndexId];
                case "GN": return this._tabControl.TabPages[DebugControl.IndexGn];
                case "RD": return this._tabControl.TabPages[((MeasurementsResponse)r).Settings.WireNumber == 2 ? DebugControl.IndexRd2 : DebugControl.IndexRd1];
                case "CO": return this._tabControl.TabPages[((OutputsResponse)r).Settings.OutputNumber == 2 ? DebugControl.IndexCo2 : DebugControl.IndexCo1];
                case "CV": return this._tabControl.TabPages[((WidthDataResponse)r).WireNumber == 2 ? DebugControl.IndexCv2 : DebugControl.IndexCv1];
                case "CS": return this._tabControl.TabPages[((WidthDataResponse)r).WireNumber == 2 ? DebugControl.IndexCs2 : DebugControl.IndexCs1];
                case "CI": return this._tabControl.TabPages[IndexCi + (int)((InputsResponse)r).Settings.InputNumber];
            }
            // Unknown commands go to a detached page, so their data is not displayed.
            return new TabPage();
        }

        private ListView GetListView(Response r) {
            switch (r.Command) {
                case "GN": return this._listviews[DebugControl.IndexGn];
                case "ID": return this._listviews[DebugControl.IndexId];
                case "RD": return this._listviews[((MeasurementsResponse)r).Settings.WireNumber == 2 ? DebugControl.IndexRd2 : DebugControl.IndexRd1];
                case "CO": return this._listviews[((OutputsResponse)r).Settings.OutputNumber == 2 ? DebugControl.IndexCo2 : DebugControl.IndexCo1];
                case "CV": return this._listviews[((WidthDataResponse)r).WireNumber == 2 ? DebugControl.IndexCv2 : DebugControl.IndexCv1];
                case "CS": return this._listviews[((WidthDataResponse)r).WireNumber == 2 ? DebugControl.IndexCs2 : DebugControl.IndexCs1];
                case "CI": return this._listviews[IndexCi + (int)((InputsResponse)r).Settings.InputNumber];
            }
            // This detached list matches the detached page from GetTabPage for unknown commands.
            return new ListView();
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Publish the protocol object(s) to the specified GUI object for viewing in
        /// the contained control.  If the ListView has no lines, the data is
        /// added to it.  If the ListView has lines, the names of the data are
        /// replace with the new data.  The colors are NOT reset.  Note that this scheme
        /// allows very clean data flow.
        /// </summary>
        private static void ReflectProtocol(ListView lv, Response response) {
            // If the object is null, stop.
            if (response == null) return;

            System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>> ld = Reflector.Extract(response, true);

            lv.BeginUpdate();

            // The first fill adds rows; later fills overwrite rows by position, which assumes
            // Reflector.Extract returns the same number of entries in the same order each time.
            bool firstTime = lv.Items.Count == 0;
            int index = 0;

            foreach (System.Collections.Generic.KeyValuePair<string, string> kvp in ld)
                SetListItem(firstTime, ref index, lv, kvp.Key, kvp.Value);

            lv.EndUpdate();
        }

        private static void SetListItem(bool firsttime, ref int index, ListView lv, string name, string value) {
            // Simply create a new ListViewItem with name and value.
            if (firsttime) lv.Items.Add(new ListViewItem(new string[] { name, value }));
            else {
                // It already exists.  Change the item identified by index.
                lv.Items[index].SubItems[0].Text = name;
                // The index moves forward only when an existing row is overwritten; when rows are
                // first added it is not needed.
                lv.Items[index++].SubItems[1].Text = value;
            }
        }

        private void OnExport(object sender, EventArgs e) {
            if (_sfd == null) {
                _sfd = new SaveFileDialog();
                _sfd.Filter = "Comma Seperated Value|*.csv";
            }

            if (_sfd.ShowDialog() == DialogResult.OK) {
                // Collect the current tab's ListView
                TabPage tp = _tabControl.TabPages[_tabControl.SelectedIndex];
                ListView lv = tp.Controls[0] as ListView;
                using (StreamWriter sw = new StreamWriter(_sfd.FileName)) {
                    foreach (ListViewItem lvi in lv.Items) {
                        sw.Write(lvi.SubItems[0].Text);
                        sw.Write(',');
                        sw.WriteLine(lvi.SubItems[1].Text);
                    }
                }
            }
        }

        private void OnUnlock(object sender, EventArgs e) {
            // may visible the entire control
            if (_txtUnlock.Text.ToLower().Equals("cows")) {
                // Every child control is shown, including pages and buttons hidden after
                // construction.
                foreach (Control c in this.Controls) c.Visible = true;

                _txtUnlock.Visible = false;
                _btnUnlock.Visible = false;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Remove hooks on the LPASets.
            foreach (LpaSet m in this._model.Sets) {
                m.DoneParsing -= new EventHandler<ParsedEventArgs>(OnDoneParsing);
                m.LogValueChanged -= new EventHandler<LogValueChangedEventArgs>(OnLogValueChanged);
            }
            if (disposing && components != null) components.Dispose();

            base.Dispose(disposing);
        }

        #endregion

        #region Generated Code

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this._btnClose = new System.Windows.Forms.Button();
            this._tabControl = new System.Windows.Forms.TabControl();
            this._check = new System.Windows.Forms.CheckBox();
            this._btnExport = new System.Windows.Forms.Button();
            this._chkSort = new System.Windows.Forms.CheckBox();
            this._chkHex = new System.Windows.Forms.CheckBox();
            this._txtUnlock = new System.Windows.Forms.TextBox();
            this._btnUnlock = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _btnClose
            // 
            this._btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnClose.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._btnClose.Location = new System.Drawing.Point(222, 226);
            this._btnClose.Name = "_btnClose";
            this._btnClose.Size = new System.Drawing.Size(49, 20);
            this._btnClose.TabIndex = 4;
            this._btnClose.Text = "Close";
            // 
            // _tabControl
            // 
            this._tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._tabControl.Dock = System.Windows.Forms.DockStyle.None;
            this._tabControl.Location = new System.Drawing.Point(0, 3);
            this._tabControl.Name = "_tabControl";
            this._tabControl.SelectedIndex = 0;
            this._tabControl.Size = new System.Drawing.Size(271, 222);
            this._tabControl.TabIndex = 3;
            // 
            // _check
            // 
            this._check.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._check.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._check.Location = new System.Drawing.Point(-4, 226);
            this._check.Name = "_check";
            this._check.Size = new System.Drawing.Size(100, 20);
            this._check.TabIndex = 5;
            this._check.Text = "Update";
            // 
            // _btnExport
            // 
            this._btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnExport.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._btnExport.Location = new System.Drawing.Point(163, 226);
            this._btnExport.Name = "_btnExport";
            this._btnExport.Size = new System.Drawing.Size(53, 20);
            this._btnExport.TabIndex = 6;
            this._btnExport.Text = "Export";
            this._btnExport.Click += new System.EventHandler(this.OnExport);
            // 
            // _chkSort
            // 
            this._chkSort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._chkSort.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._chkSort.Location = new System.Drawing.Point(61, 226);
            this._chkSort.Name = "_chkSort";
            this._chkSort.Size = new System.Drawing.Size(100, 20);
            this._chkSort.TabIndex = 7;
            this._chkSort.Text = "Sort";
            this._chkSort.CheckStateChanged += new System.EventHandler(this.OnSortChanged);
            // 
            // _chkHex
            // 
            this._chkHex.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._chkHex.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._chkHex.Location = new System.Drawing.Point(113, 226);
            this._chkHex.Name = "_chkHex";
            this._chkHex.Size = new System.Drawing.Size(100, 20);
            this._chkHex.TabIndex = 8;
            this._chkHex.Text = "Hex";
            this._chkHex.CheckStateChanged += new System.EventHandler(this.OnHexCheckChanged);
            // 
            // _txtUnlock
            // 
            this._txtUnlock.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._txtUnlock.Location = new System.Drawing.Point(0, 228);
            this._txtUnlock.Name = "_txtUnlock";
            this._txtUnlock.PasswordChar = '*';
            this._txtUnlock.Size = new System.Drawing.Size(157, 21);
            this._txtUnlock.TabIndex = 9;
            this._txtUnlock.Text = "textBox1";
            // 
            // _btnUnlock
            // 
            this._btnUnlock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnUnlock.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._btnUnlock.Location = new System.Drawing.Point(163, 226);
            this._btnUnlock.Name = "_btnUnlock";
            this._btnUnlock.Size = new System.Drawing.Size(53, 20);
            this._btnUnlock.TabIndex = 10;
            this._btnUnlock.Text = "Unlock";
            this._btnUnlock.Click += new System.EventHandler(this.OnUnlock);
            // 
            // DebugControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this._btnUnlock);
            this.Controls.Add(this._txtUnlock);
            this.Controls.Add(this._btnClose);
            this.Controls.Add(this._btnExport);
            this.Controls.Add(this._chkHex);
            this.Controls.Add(this._chkSort);
            this.Controls.Add(this._check);
            this.Controls.Add(this._tabControl);
            this.Name = "DebugControl";
            this.Size = new System.Drawing.Size(271, 249);
            this.ResumeLayout(false);
        }
        #endregion

        #endregion
        private System.Collections.Generic.List<System.Windows.Forms.ListView> _listviews = new System.Collections.Generic.List<System.Windows.Forms.ListView>();
    }
}
