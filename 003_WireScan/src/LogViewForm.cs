/*
 * Shows a recorded log in a window with one tab per log entry. Each tab holds an image control
 * bound to its own set in a model built from the reader. The constructor builds the tabs and sets
 * and loads the log into the model. With more than one entry it also adds a combined-view tab,
 * whose contents are rebuilt whenever the selected tab changes. The View menu items and each set's
 * Syncer flags are kept in step: toggling an item writes its flag to every set, and a changed log
 * value writes the package's enabled bits back onto the items. The form lists its log path in
 * Program.Paths until it is disposed.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Talrenix.Utilities;
using Talrenix.Lpa.Protocol;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Imaging;
using Talrenix.PcControls;
using Talrenix.Imaging;
using WireScan.Properties;

namespace WireScan
{
    /// <summary>
    /// Implements ITranslatable for its own View labels only; the constructor translates each image
    /// control separately.
    /// </summary>
    public class LogViewForm : Form, ITranslatable
    {
        private LpaModel _model;
        /// <summary>
        /// Indexed by entry: _lpas[i] shows entry i, and its set was added to the model with number
        /// i + 1.
        /// </summary>
        private LpaControl[] _lpas;
        private string _path;
        /// <summary>
        /// Kept for the form's lifetime. Translate reads its first package, the CSV export walks
        /// its entries, and Dispose closes it last.
        /// </summary>
        private ILpaLogReader _reader;
        private System.ComponentModel.IContainer components = null;

        #region Window Initialization

        private TabControl _tabcontrol;
        private StatusStrip _statusStrip;
        private ToolStripComboBox _tsSliderLock;
        private ToolStripButton _tsZoom;
        private ToolStripButton _tsHV;
        private ToolStripDropDownButton _tsView;
        private ToolStripMenuItem _tsViewSP;
        private ToolStripMenuItem _tsViewWP;
        private ToolStripMenuItem _tsViewWW;
        private ToolStripMenuItem _tsViewSL;
        private ToolStripMenuItem _tsViewWS;
        private readonly ToolTip _toolTip = new ToolTip();

        /// <summary>
        /// Handlers are attached only after LogLoad, so anything raised while loading does not
        /// reach OnLogValueChanged.
        /// </summary>
        public LogViewForm(ILpaLogReader reader)
        {
            InitializeComponent();
            InitAnonDelegates();
            Program.SetIcon(this, Resources.book);

            // The WW item is detached from the menu, so it is never shown, although Translate
            // still gives it a label.
            _tsView.DropDownItems.Remove(_tsViewWW);

            _reader = reader;
            _model = new LpaModel(reader, false);
            _lpas = new LpaControl[reader.Entries.Count];

            // A non-null result is the version to recommend; the form still opens after the
            // warning.
            string minVer = Compatibility.Check(_reader);
            if (minVer != null)
                MessageBox.Show(string.Format("There appears to be a firmware/software incompatibility.  Some features may not work properly.  Please use WireScan version {0}.", minVer), "WireScan.NET", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            for (int ii = 0; ii < reader.Entries.Count; ii++)
            {
                // For ii = 0 the title is the upper-cased "image_" text followed by " 1", padded
                // with three spaces on each side.
                var page = new TabPage(string.Concat("   ", Program.RM.GetString("image_").ToUpper(), " ", ii + 1, "   "));
                page.Parent = _tabcontrol;

                _lpas[ii] = new LpaControl();
                _lpas[ii].Dock = DockStyle.Fill;
                _lpas[ii].Parent = page;

                ScanImage scan; TrendGraph[] trends;
                // The set created next drives the scan image and trend graphs that this control
                // hands out here.
                _lpas[ii].GetControls(out scan, out trends);
                LpaSet set = _model.AddSet(ii + 1, scan, trends);
                _lpas[ii].Initialize(_model, set);
            }

            _model.LogLoad(reader);

            foreach (LpaSet set in _model.Sets)
            {
                set.LogValueChanged += OnLogValueChanged;
                foreach (TrendGraph graph in set.Trends)
                    graph.PostDecorators += TrendGraphDecorators.DrawLogLine;
            }

            foreach (LpaControl control in _lpas)
                control.LogOpen(reader);

            // Added after the entry tabs, so with two entries it sits at index 2. That is the
            // index OnTabIndexChanged and GetCurrentLpa treat as the combined view.
            if (reader.Entries.Count > 1)
            {
                var multiview = new MultiView();
                multiview.Dock = DockStyle.Fill;

                var page = new TabPage("   " + Program.RM.GetString("image_DualView").ToUpper() + "   ");
                page.Controls.Add(multiview);
                page.Parent = _tabcontrol;

                _tabcontrol.SelectedIndexChanged += OnTabIndexChanged;
            }

            // Selecting "Sliders Locked" raises OnSliderOptionChanged, which links scrolling. This
            // must come after every control in _lpas exists, since that handler walks the array.
            if (_tsSliderLock.Items.Count > 0)
                _tsSliderLock.SelectedIndex = 0;

            this.Text = Program.RM.GetString("dialog_LogViewer") + " - " + reader.Path;

            // Added only if absent; Dispose removes it again.
            _path = reader.Path;
            if (!Program.Paths.Contains(_path))
                Program.Paths.Add(_path);

            // Translate reads _reader.Entries[0][0], so it runs after _reader is assigned.
            Translate(Program.RM, ResourceManager.CultureInfo);
            for (int ii = 0; ii < reader.Entries.Count; ii++)
                _lpas[ii].Translate(Program.RM, ResourceManager.CultureInfo);
        }

        /// <summary>
        /// Each set raises this event, and each call overwrites all four checks, so the last set to
        /// report wins. A check that changes raises CheckStateChanged, which pushes the new state
        /// to every set's Syncer.
        /// </summary>
        private void OnLogValueChanged(object sender, LogValueChangedEventArgs e)
        {
            var eb = e.Package.Measurements.Settings.EnabledBits;
            _tsViewSL.Checked = eb.StripLength;
            _tsViewSP.Checked = eb.SealPosition;
            _tsViewWP.Checked = eb.WirePosition;
            _tsViewWS.Checked = eb.WireSplay;
        }

        /// <summary>
        /// Each item writes its state to the matching Syncer flag of every set. WW has no handler.
        /// </summary>
        private void InitAnonDelegates()
        {
            _tsViewSL.CheckStateChanged += (sender, e) =>
                {
                    foreach (LpaSet set in _model.Sets)
                        set.Syncer.StripLength = _tsViewSL.Checked;
                };
            _tsViewSP.CheckStateChanged += (sender, e) =>
                {
                    foreach (LpaSet set in _model.Sets)
                        set.Syncer.SealPosition = _tsViewSP.Checked;
                };
            _tsViewWP.CheckStateChanged += (sender, e) =>
                {
                    foreach (LpaSet set in _model.Sets)
                        set.Syncer.WirePosition = _tsViewWP.Checked;
                };
            _tsViewWS.CheckStateChanged += (sender, e) =>
                {
                    foreach (LpaSet set in _model.Sets)
                        set.Syncer.WireSplay = _tsViewWS.Checked;
                };
        }

        /// <summary>
        /// Default labels are set and WS is made visible first, so the StripSlug branch only
        /// overrides what differs.
        /// </summary>
        public void Translate(ResourceManager resources, CultureInfo culture)
        {
            _tsViewSL.Text = resources.GetString("i_SL", culture);
            _tsViewSP.Text = resources.GetString("i_SP");
            _tsViewWP.Text = resources.GetString("i_WP");
            _tsViewWW.Text = resources.GetString("i_WW");
            _tsViewWS.Text = resources.GetString("i_WS");
            _tsViewWS.Visible = true;

            // Only the first package of the first entry decides the mode. In StripSlug mode the first three
            // items are relabelled and wire splay is hidden.
            if (_reader.Entries[0][0].Measurements.Settings.AnalysisMode == AnalysisMode.StripSlug)
            {
                _tsViewSL.Text = resources.GetString("i_PSL", culture);
                _tsViewSP.Text = resources.GetString("i_PSP");
                _tsViewWP.Text = resources.GetString("i_PEP");
                _tsViewWS.Visible = false;
            }
        }

        /// <summary>
        /// Also called with null arguments by OnSwitchHV to rebuild the combined view. A
        /// single-entry tab gets its controls back from the combined view through RestoreParents.
        /// Index 2 hands both image controls and counter parents to the MultiView.
        /// </summary>
        private void OnTabIndexChanged(object sender, EventArgs e)
        {
            _tsHV.Visible = (_tabcontrol.SelectedIndex == 2);

            LpaControl[] lpa = GetCurrentLpa();
            if (lpa.Length == 1)
            {
                lpa[0].RestoreParents();
            }
            else if (lpa.Length == 2)
            {
                var multiview = _tabcontrol.TabPages[2].Controls[0] as MultiView;
                multiview.SetControls(lpa[0].ImageControl, lpa[0].CounterParent, lpa[1].ImageControl, lpa[1].CounterParent);
            }
        }

        /// <summary>
        /// Reads each tab page's first control rather than _lpas. Index 2 returns entry 1's control
        /// before entry 2's.
        /// </summary>
        private LpaControl[] GetCurrentLpa()
        {
            int index = _tabcontrol.SelectedIndex;
            switch (index)
            {
                case 0: return new LpaControl[] { _tabcontrol.TabPages[0].Controls[0] as LpaControl };
                case 1: return new LpaControl[] { _tabcontrol.TabPages[1].Controls[0] as LpaControl };
                case 2: return new LpaControl[] { _tabcontrol.TabPages[0].Controls[0] as LpaControl, _tabcontrol.TabPages[1].Controls[0] as LpaControl };
                default: return null;
            }
        }

        /// <summary>
        /// Removing before adding keeps at most one subscription per control, however often the
        /// option is re-selected. Index 0 is "Sliders Locked"; any other index leaves scrolling
        /// unlinked.
        /// </summary>
        private void OnSliderOptionChanged(object sender, EventArgs e)
        {
            foreach (LpaControl control in _lpas)
            {
                control.ScrollChanged -= OnLpaControlScrollChanged;
                if (_tsSliderLock.SelectedIndex == 0)
                    control.ScrollChanged += OnLpaControlScrollChanged;
            }
        }

        /// <summary>
        /// Copies the sender's value to every control, the sender included.
        /// </summary>
        private void OnLpaControlScrollChanged(object sender, EventArgs e)
        {
            LpaControl sourceControl = sender as LpaControl;
            foreach (LpaControl control in _lpas)
                control.ScrollValue = sourceControl.ScrollValue;
        }

        private void OnZoom(object sender, EventArgs e)
        {
            Zoomer.OnMouseDown(this, _model.GetAllControls());
        }

        /// <summary>
        /// The flag lives in Program.Settings, so it outlives this form. The button image shows the
        /// new layout, and the combined view is rebuilt at once.
        /// </summary>
        private void OnSwitchHV(object sender, EventArgs e)
        {
            Program.Settings.DualViewTopDown = !Program.Settings.DualViewTopDown;

            if (Program.Settings.DualViewTopDown)
                _tsHV.Image = Resources.application_tile_vertical;
            else
                _tsHV.Image = Resources.application_tile_horizontal;

            OnTabIndexChanged(null, null);
        }

        /// <summary>
        /// Builds the menu at most once: the null check and the detach at the end stop later
        /// double-clicks from rebuilding it. While Program.CheckSecretCounter returns false nothing
        /// happens, and the handler stays attached.
        /// </summary>
        private void OnSecretOptions(object sender, EventArgs e)
        {
            if (_statusStrip.ContextMenuStrip == null && Program.CheckSecretCounter())
            {
                var menustrip = new ContextMenuStrip();
                menustrip.Items.Add("Memory reader...");
                menustrip.Items[0].Click += (source, args) =>
                    {
                        Program.GenerateMemoryReader(_model).Show();
                    };
                menustrip.Items.Add("Export images to CSV...");
                menustrip.Items[1].Click += (source, args) =>
                    {
                        Program.ModifyDialog(Program.SaveFileDialog, DialogType.Exports, "Comma Seperated Value|*.csv", ".csv");
                        if (Program.SaveFileDialog.ShowDialog() == DialogResult.OK)
                        {
                            using (var sw = new StreamWriter(Program.SaveFileDialog.FileName))
                            {
                                List<List<string>> lines;
                                List<string> sublines;
                                // For each entry, every package's width bytes become a list of
                                // strings. Packages with no widths are skipped, and all entries go
                                // into the same file one after another.
                                foreach (List<ConvertedPackage> package in _reader.Entries)
                                {
                                    lines = new List<List<string>>();
                                    foreach (ConvertedPackage pkg in package)
                                    {
                                        sublines = new List<string>();
                                        foreach (byte width in pkg.WidthData.Widths)
                                            sublines.Add(width.ToString());
                                        if (sublines.Count > 0)
                                            lines.Add(sublines);
                                    }

                                    // Writes the lists transposed, so each package becomes a
                                    // column. For widths [3,4] and [5,6] the rows are "3,5," and
                                    // "4,6,". The row count follows the first package's length, a
                                    // package too short for a row is left out of it, and every
                                    // value is followed by a comma.
                                    for (int ii = 0; lines.Count > 0 && ii < lines[0].Count; ii++)
                                    {
                                        for (int jj = 0; jj < lines.Count; jj++)
                                        {
                                            if (ii < lines[jj].Count)
                                            {
                                                sw.Write(lines[jj][ii]);
                                                sw.Write(',');
                                            }
                                        }
                                        sw.WriteLine();
                                    }
                                }
                            }
                            MessageBox.Show("No cows were harmed in the successful exporting of these images.", "WireScan.NET", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    };

                menustrip.Items.Add("Color conductor");
                (menustrip.Items[2] as ToolStripMenuItem).CheckOnClick = true;
                menustrip.Items[2].Click += (o, ee) =>
                    {
                        var item = o as ToolStripMenuItem;
                        foreach (LpaSet set in _model.Sets)
                            set.ScanImage.ColorConductor = item.Checked;
                    };

                _statusStrip.ContextMenuStrip = menustrip;
                _statusStrip.DoubleClick -= OnSecretOptions;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The model and reader are disposed on every call, not just when disposing is true;
            // the reader after the image controls, which save their comment edits through it.
            _model.Dispose();
            // Undoes the constructor's registration of this log's path.
            Program.Paths.Remove(_path);

            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
            _reader.Dispose();
        }

        /// <summary>
        /// Each View item uses CheckOnClick, so a click flips it and raises the CheckStateChanged
        /// handlers from InitAnonDelegates. The slider combo starts with no selection until the
        /// constructor picks index 0. H/V stays hidden until the combined tab is selected, and the
        /// status strip's double-click opens the extra options menu.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.ToolStrip toolStrip = new System.Windows.Forms.ToolStrip();
            this._tsSliderLock = new System.Windows.Forms.ToolStripComboBox();
            this._tsZoom = new System.Windows.Forms.ToolStripButton();
            this._tsHV = new System.Windows.Forms.ToolStripButton();
            this._tsView = new System.Windows.Forms.ToolStripDropDownButton();
            this._tsViewSP = new System.Windows.Forms.ToolStripMenuItem();
            this._tsViewWP = new System.Windows.Forms.ToolStripMenuItem();
            this._tsViewWW = new System.Windows.Forms.ToolStripMenuItem();
            this._tsViewSL = new System.Windows.Forms.ToolStripMenuItem();
            this._tsViewWS = new System.Windows.Forms.ToolStripMenuItem();
            this._tabcontrol = new System.Windows.Forms.TabControl();
            this._statusStrip = new System.Windows.Forms.StatusStrip();
            toolStrip.SuspendLayout();
            this.SuspendLayout();

            toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsSliderLock,
            this._tsZoom,
            this._tsHV,
            this._tsView});
            toolStrip.Location = new System.Drawing.Point(0, 0);
            toolStrip.Name = "toolStrip";
            toolStrip.Size = new System.Drawing.Size(632, 25);
            toolStrip.TabIndex = 2;
            toolStrip.Text = "toolStrip1";

            this._tsSliderLock.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._tsSliderLock.Items.AddRange(new object[] {
            "Sliders Locked",
            "Sliders Unlocked"});
            this._tsSliderLock.Name = "_tsSliderLock";
            this._tsSliderLock.Size = new System.Drawing.Size(121, 25);
            this._tsSliderLock.SelectedIndexChanged += new System.EventHandler(this.OnSliderOptionChanged);

            this._tsZoom.Image = global::WireScan.Properties.Resources.magnifier;
            this._tsZoom.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsZoom.Name = "_tsZoom";
            this._tsZoom.Size = new System.Drawing.Size(53, 22);
            this._tsZoom.Text = "Zoom";
            this._tsZoom.Click += new System.EventHandler(this.OnZoom);

            this._tsHV.Image = global::WireScan.Properties.Resources.application_tile_horizontal;
            this._tsHV.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsHV.Name = "_tsHV";
            this._tsHV.Size = new System.Drawing.Size(44, 22);
            this._tsHV.Text = "H/V";
            this._tsHV.Visible = false;
            this._tsHV.Click += new System.EventHandler(this.OnSwitchHV);

            this._tsView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsViewSP,
            this._tsViewWP,
            this._tsViewWW,
            this._tsViewSL,
            this._tsViewWS});
            this._tsView.Image = global::WireScan.Properties.Resources.chart_curve;
            this._tsView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsView.Name = "_tsView";
            this._tsView.Size = new System.Drawing.Size(58, 22);
            this._tsView.Text = "View";

            this._tsViewSP.CheckOnClick = true;
            this._tsViewSP.Name = "_tsViewSP";
            this._tsViewSP.Size = new System.Drawing.Size(67, 22);

            this._tsViewWP.CheckOnClick = true;
            this._tsViewWP.Name = "_tsViewWP";
            this._tsViewWP.Size = new System.Drawing.Size(67, 22);

            this._tsViewWW.CheckOnClick = true;
            this._tsViewWW.Name = "_tsViewWW";
            this._tsViewWW.Size = new System.Drawing.Size(67, 22);

            this._tsViewSL.CheckOnClick = true;
            this._tsViewSL.Name = "_tsViewSL";
            this._tsViewSL.Size = new System.Drawing.Size(67, 22);

            this._tsViewWS.CheckOnClick = true;
            this._tsViewWS.Name = "_tsViewWS";
            this._tsViewWS.Size = new System.Drawing.Size(67, 22);

            this._tabcontrol.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._tabcontrol.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tabcontrol.Location = new System.Drawing.Point(0, 28);
            this._tabcontrol.Name = "_tabcontrol";
            this._tabcontrol.SelectedIndex = 0;
            this._tabcontrol.Size = new System.Drawing.Size(632, 393);
            this._tabcontrol.TabIndex = 0;

            // Kept at its size: Mono shrinks an auto-sized strip without items to nothing, and
            // its double-click opens the hidden options.
            _statusStrip.AutoSize = false;
            _statusStrip.Location = new System.Drawing.Point(0, 424);
            _statusStrip.Name = "_statusStrip";
            _statusStrip.Size = new System.Drawing.Size(632, 22);
            _statusStrip.TabIndex = 3;
            _statusStrip.Text = "statusStrip1";
            _statusStrip.DoubleClick += new System.EventHandler(OnSecretOptions);

            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(632, 446);
            this.Controls.Add(_statusStrip);
            this.Controls.Add(toolStrip);
            this.Controls.Add(_tabcontrol);
            this.MinimumSize = new System.Drawing.Size(640, 480);
            this.Name = "LogViewForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Log Viewer";

            toolStrip.ResumeLayout(false);
            toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
