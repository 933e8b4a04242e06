namespace WireScan.Realtime
{
    partial class CcdVoltageForm
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// The tool strip on top, the CCD view filling the middle, the capture controls below.
        /// _scrollView takes _scrollBar's place while a loaded snapshots file is viewed. Both
        /// scroll bars start at 1 with a large change of 1, so the controller's 1-based memory
        /// index never sees 0 and every snapshot can be reached.
        /// </summary>
        private void InitializeComponent()
        {
            this._toolStrip = new System.Windows.Forms.ToolStrip();
            this._tsLoadSnapList = new System.Windows.Forms.ToolStripButton();
            this._tsBackToOnline = new System.Windows.Forms.ToolStripButton();
            this._tsGridCombo = new System.Windows.Forms.ToolStripComboBox();
            this._ccd = new Talrenix.Lpa.Realtime.RealtimeCcdControl(this._c);
            this._pnlBottom = new System.Windows.Forms.Panel();
            this._rdoSnapshot = new System.Windows.Forms.RadioButton();
            this._rdoContinuous = new System.Windows.Forms.RadioButton();
            this._btnCollect = new System.Windows.Forms.Button();
            this._chkHold = new System.Windows.Forms.CheckBox();
            this._lblSamplesToCapture = new System.Windows.Forms.Label();
            this._numCaptureCount = new System.Windows.Forms.NumericUpDown();
            this._btnCapture = new System.Windows.Forms.Button();
            this._scrollBar = new System.Windows.Forms.HScrollBar();
            this._scrollView = new System.Windows.Forms.HScrollBar();
            this._toolStrip.SuspendLayout();
            this._pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numCaptureCount)).BeginInit();
            this.SuspendLayout();
            // 
            // _toolStrip
            // 
            this._toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsLoadSnapList,
            this._tsBackToOnline,
            this._tsGridCombo});
            this._toolStrip.Location = new System.Drawing.Point(0, 0);
            this._toolStrip.Name = "_toolStrip";
            this._toolStrip.Size = new System.Drawing.Size(784, 25);
            this._toolStrip.TabIndex = 0;
            // 
            // _tsLoadSnapList
            // 
            this._tsLoadSnapList.Image = global::WireScan.Properties.Resources.page_go;
            this._tsLoadSnapList.Name = "_tsLoadSnapList";
            this._tsLoadSnapList.Text = "Load Snapshots File";
            // 
            // _tsBackToOnline
            // 
            this._tsBackToOnline.Enabled = false;
            this._tsBackToOnline.Image = global::WireScan.Properties.Resources.arrow_redo;
            this._tsBackToOnline.Name = "_tsBackToOnline";
            this._tsBackToOnline.Text = "Back To Online";
            // 
            // _tsGridCombo
            // 
            this._tsGridCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._tsGridCombo.Name = "_tsGridCombo";
            this._tsGridCombo.Size = new System.Drawing.Size(121, 25);
            // 
            // _ccd
            // 
            this._ccd.Dock = System.Windows.Forms.DockStyle.Fill;
            this._ccd.Location = new System.Drawing.Point(0, 25);
            this._ccd.Name = "_ccd";
            this._ccd.Size = new System.Drawing.Size(784, 461);
            this._ccd.TabIndex = 1;
            // 
            // _pnlBottom
            // 
            this._pnlBottom.Controls.Add(this._rdoSnapshot);
            this._pnlBottom.Controls.Add(this._rdoContinuous);
            this._pnlBottom.Controls.Add(this._btnCollect);
            this._pnlBottom.Controls.Add(this._chkHold);
            this._pnlBottom.Controls.Add(this._lblSamplesToCapture);
            this._pnlBottom.Controls.Add(this._numCaptureCount);
            this._pnlBottom.Controls.Add(this._btnCapture);
            this._pnlBottom.Controls.Add(this._scrollBar);
            this._pnlBottom.Controls.Add(this._scrollView);
            this._pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._pnlBottom.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._pnlBottom.Location = new System.Drawing.Point(0, 486);
            this._pnlBottom.Name = "_pnlBottom";
            this._pnlBottom.Size = new System.Drawing.Size(784, 76);
            this._pnlBottom.TabIndex = 2;
            // 
            // _rdoSnapshot
            // 
            this._rdoSnapshot.AutoSize = true;
            this._rdoSnapshot.Location = new System.Drawing.Point(8, 8);
            this._rdoSnapshot.Name = "_rdoSnapshot";
            this._rdoSnapshot.Size = new System.Drawing.Size(92, 26);
            this._rdoSnapshot.TabIndex = 0;
            this._rdoSnapshot.Text = "Snapshot";
            this._rdoSnapshot.UseVisualStyleBackColor = true;
            // 
            // _rdoContinuous
            // 
            this._rdoContinuous.AutoSize = true;
            this._rdoContinuous.Checked = true;
            this._rdoContinuous.Location = new System.Drawing.Point(106, 8);
            this._rdoContinuous.Name = "_rdoContinuous";
            this._rdoContinuous.Size = new System.Drawing.Size(108, 26);
            this._rdoContinuous.TabIndex = 1;
            this._rdoContinuous.TabStop = true;
            this._rdoContinuous.Text = "Continuous";
            this._rdoContinuous.UseVisualStyleBackColor = true;
            // 
            // _btnCollect
            // 
            this._btnCollect.Location = new System.Drawing.Point(220, 5);
            this._btnCollect.Name = "_btnCollect";
            this._btnCollect.Size = new System.Drawing.Size(100, 32);
            this._btnCollect.TabIndex = 2;
            this._btnCollect.Text = "Collect";
            this._btnCollect.UseVisualStyleBackColor = true;
            // 
            // _chkHold
            // 
            this._chkHold.AutoSize = true;
            this._chkHold.Location = new System.Drawing.Point(330, 8);
            this._chkHold.Name = "_chkHold";
            this._chkHold.Size = new System.Drawing.Size(60, 26);
            this._chkHold.TabIndex = 3;
            this._chkHold.Text = "Hold";
            this._chkHold.UseVisualStyleBackColor = true;
            // 
            // _lblSamplesToCapture
            // 
            this._lblSamplesToCapture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._lblSamplesToCapture.Location = new System.Drawing.Point(400, 10);
            this._lblSamplesToCapture.Name = "_lblSamplesToCapture";
            this._lblSamplesToCapture.Size = new System.Drawing.Size(170, 22);
            this._lblSamplesToCapture.TabIndex = 4;
            this._lblSamplesToCapture.Text = "Samples to capture";
            this._lblSamplesToCapture.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _numCaptureCount
            // 
            this._numCaptureCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._numCaptureCount.Location = new System.Drawing.Point(576, 8);
            this._numCaptureCount.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this._numCaptureCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this._numCaptureCount.Name = "_numCaptureCount";
            this._numCaptureCount.Size = new System.Drawing.Size(90, 26);
            this._numCaptureCount.TabIndex = 5;
            this._numCaptureCount.Value = new decimal(new int[] { 100, 0, 0, 0 });
            // 
            // _btnCapture
            // 
            this._btnCapture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnCapture.Image = global::WireScan.Properties.Resources.page_save;
            this._btnCapture.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnCapture.Location = new System.Drawing.Point(672, 5);
            this._btnCapture.Name = "_btnCapture";
            this._btnCapture.Size = new System.Drawing.Size(104, 32);
            this._btnCapture.TabIndex = 6;
            this._btnCapture.Text = "Capture";
            this._btnCapture.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnCapture.UseVisualStyleBackColor = true;
            // 
            // _scrollBar
            // 
            this._scrollBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._scrollBar.Enabled = false;
            this._scrollBar.LargeChange = 1;
            this._scrollBar.Location = new System.Drawing.Point(8, 46);
            this._scrollBar.Maximum = 1;
            this._scrollBar.Minimum = 1;
            this._scrollBar.Name = "_scrollBar";
            this._scrollBar.Size = new System.Drawing.Size(768, 20);
            this._scrollBar.TabIndex = 7;
            this._scrollBar.Value = 1;
            // 
            // _scrollView
            // 
            this._scrollView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._scrollView.LargeChange = 1;
            this._scrollView.Location = new System.Drawing.Point(8, 46);
            this._scrollView.Maximum = 1;
            this._scrollView.Minimum = 1;
            this._scrollView.Name = "_scrollView";
            this._scrollView.Size = new System.Drawing.Size(768, 20);
            this._scrollView.TabIndex = 8;
            this._scrollView.Value = 1;
            this._scrollView.Visible = false;
            // 
            // CcdVoltageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this._ccd);
            this.Controls.Add(this._pnlBottom);
            this.Controls.Add(this._toolStrip);
            this.Name = "CcdVoltageForm";
            this.ShowInTaskbar = false;
            this.Text = "Scope Mode";
            this._toolStrip.ResumeLayout(false);
            this._toolStrip.PerformLayout();
            this._pnlBottom.ResumeLayout(false);
            this._pnlBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numCaptureCount)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip _toolStrip;
        private System.Windows.Forms.ToolStripButton _tsLoadSnapList;
        private System.Windows.Forms.ToolStripButton _tsBackToOnline;
        private System.Windows.Forms.ToolStripComboBox _tsGridCombo;
        private Talrenix.Lpa.Realtime.RealtimeCcdControl _ccd;
        private System.Windows.Forms.Panel _pnlBottom;
        private System.Windows.Forms.RadioButton _rdoSnapshot;
        private System.Windows.Forms.RadioButton _rdoContinuous;
        private System.Windows.Forms.Button _btnCollect;
        private System.Windows.Forms.CheckBox _chkHold;
        private System.Windows.Forms.Label _lblSamplesToCapture;
        private System.Windows.Forms.NumericUpDown _numCaptureCount;
        private System.Windows.Forms.Button _btnCapture;
        private System.Windows.Forms.HScrollBar _scrollBar;
        private System.Windows.Forms.HScrollBar _scrollView;
    }
}
