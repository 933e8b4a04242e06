namespace WireScan.Realtime
{
    partial class RealtimeForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.Label labelms;
            System.Windows.Forms.ToolStripSeparator toolsep;
            System.Windows.Forms.MenuStrip _menu;
            this._menuRealtime = new System.Windows.Forms.ToolStripMenuItem();
            this._menuRealtimeSave = new System.Windows.Forms.ToolStripMenuItem();
            this._menuRealtimeLoad = new System.Windows.Forms.ToolStripMenuItem();
            this._menuRealtimeClose = new System.Windows.Forms.ToolStripMenuItem();
            this._cmbTrigger = new System.Windows.Forms.ComboBox();
            this._grpTrigger = new System.Windows.Forms.GroupBox();
            this._grpDuration = new System.Windows.Forms.GroupBox();
            this._numDuration = new System.Windows.Forms.NumericUpDown();
            this._btnStart = new System.Windows.Forms.Button();
            this._btnStop = new System.Windows.Forms.Button();
            this._view = new Talrenix.Lpa.Realtime.RealtimeViewControl();
            this._status = new System.Windows.Forms.StatusStrip();
            this._lblFiringPulse = new System.Windows.Forms.Label();
            this._lblLearnInput = new System.Windows.Forms.Label();
            this._lblSignalDescriptions = new System.Windows.Forms.Label();
            this._txtFiringPulse = new System.Windows.Forms.TextBox();
            this._txtLearnInput = new System.Windows.Forms.TextBox();
            this._txtWire12 = new System.Windows.Forms.TextBox();
            this._lblWire12 = new System.Windows.Forms.Label();
            this._txtComment = new System.Windows.Forms.TextBox();
            this._lblComment = new System.Windows.Forms.Label();
            this._progress = new System.Windows.Forms.ProgressBar();
            this._preview = new Talrenix.Lpa.Realtime.RealtimeViewControl();
            labelms = new System.Windows.Forms.Label();
            toolsep = new System.Windows.Forms.ToolStripSeparator();
            _menu = new System.Windows.Forms.MenuStrip();
            _menu.SuspendLayout();
            this._grpTrigger.SuspendLayout();
            this._grpDuration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numDuration)).BeginInit();
            this.SuspendLayout();
            // 
            // labelms
            // 
            labelms.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            labelms.AutoSize = true;
            labelms.Location = new System.Drawing.Point(183, 31);
            labelms.Name = "labelms";
            labelms.Size = new System.Drawing.Size(29, 22);
            labelms.TabIndex = 1;
            labelms.Text = "ms";
            // 
            // toolsep
            // 
            toolsep.Name = "toolsep";
            toolsep.Size = new System.Drawing.Size(171, 6);
            // 
            // _menu
            // 
            _menu.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuRealtime});
            _menu.Location = new System.Drawing.Point(0, 0);
            _menu.Name = "_menu";
            _menu.Size = new System.Drawing.Size(832, 30);
            _menu.TabIndex = 0;
            _menu.Text = "menuStrip1";
            // 
            // _menuRealtime
            // 
            this._menuRealtime.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuRealtimeSave,
            this._menuRealtimeLoad,
            toolsep,
            this._menuRealtimeClose});
            this._menuRealtime.Image = global::WireScan.Properties.Resources.clock;
            this._menuRealtime.Name = "_menuRealtime";
            this._menuRealtime.Size = new System.Drawing.Size(101, 26);
            this._menuRealtime.Text = "Realtime";
            // 
            // _menuRealtimeSave
            // 
            this._menuRealtimeSave.Image = global::WireScan.Properties.Resources.book;
            this._menuRealtimeSave.Name = "_menuRealtimeSave";
            this._menuRealtimeSave.Size = new System.Drawing.Size(174, 26);
            this._menuRealtimeSave.Text = "Save Data ...";
            // 
            // _menuRealtimeLoad
            // 
            this._menuRealtimeLoad.Image = global::WireScan.Properties.Resources.book_open;
            this._menuRealtimeLoad.Name = "_menuRealtimeLoad";
            this._menuRealtimeLoad.Size = new System.Drawing.Size(174, 26);
            this._menuRealtimeLoad.Text = "Load Data ...";
            // 
            // _menuRealtimeClose
            // 
            this._menuRealtimeClose.Image = global::WireScan.Properties.Resources.door_open;
            this._menuRealtimeClose.Name = "_menuRealtimeClose";
            this._menuRealtimeClose.Size = new System.Drawing.Size(174, 26);
            this._menuRealtimeClose.Text = "Close";
            this._menuRealtimeClose.Click += new System.EventHandler(this.OnClose);
            // 
            // _cmbTrigger
            // 
            this._cmbTrigger.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._cmbTrigger.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbTrigger.FormattingEnabled = true;
            this._cmbTrigger.Location = new System.Drawing.Point(17, 27);
            this._cmbTrigger.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this._cmbTrigger.Name = "_cmbTrigger";
            this._cmbTrigger.Size = new System.Drawing.Size(185, 30);
            this._cmbTrigger.TabIndex = 0;
            // 
            // _grpTrigger
            // 
            this._grpTrigger.Controls.Add(this._cmbTrigger);
            this._grpTrigger.Location = new System.Drawing.Point(12, 33);
            this._grpTrigger.Name = "_grpTrigger";
            this._grpTrigger.Size = new System.Drawing.Size(218, 72);
            this._grpTrigger.TabIndex = 1;
            this._grpTrigger.TabStop = false;
            this._grpTrigger.Text = "Trigger Mode";
            // 
            // _grpDuration
            // 
            this._grpDuration.Controls.Add(labelms);
            this._grpDuration.Controls.Add(this._numDuration);
            this._grpDuration.Location = new System.Drawing.Point(236, 33);
            this._grpDuration.Name = "_grpDuration";
            this._grpDuration.Size = new System.Drawing.Size(218, 72);
            this._grpDuration.TabIndex = 2;
            this._grpDuration.TabStop = false;
            this._grpDuration.Text = "Duration";
            // 
            // _numDuration
            // 
            this._numDuration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._numDuration.Location = new System.Drawing.Point(17, 29);
            this._numDuration.Maximum = new decimal(new int[] {
            60000,
            0,
            0,
            0});
            this._numDuration.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this._numDuration.Name = "_numDuration";
            this._numDuration.Size = new System.Drawing.Size(160, 26);
            this._numDuration.TabIndex = 0;
            this._numDuration.Value = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            // 
            // _btnStart
            // 
            this._btnStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnStart.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnStart.Image = global::WireScan.Properties.Resources.clock_play;
            this._btnStart.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnStart.Location = new System.Drawing.Point(586, 43);
            this._btnStart.Name = "_btnStart";
            this._btnStart.Size = new System.Drawing.Size(114, 33);
            this._btnStart.TabIndex = 4;
            this._btnStart.Text = "Start";
            this._btnStart.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnStart.UseVisualStyleBackColor = true;
            // 
            // _btnStop
            // 
            this._btnStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnStop.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnStop.Image = global::WireScan.Properties.Resources.clock_stop;
            this._btnStop.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnStop.Location = new System.Drawing.Point(706, 42);
            this._btnStop.Name = "_btnStop";
            this._btnStop.Size = new System.Drawing.Size(114, 33);
            this._btnStop.TabIndex = 5;
            this._btnStop.Text = "Stop";
            this._btnStop.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnStop.UseVisualStyleBackColor = true;
            // 
            // _view
            // 
            this._view.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._view.CanDrag = false;
            this._view.Location = new System.Drawing.Point(12, 159);
            this._view.LockPosition = false;
            this._view.Name = "_view";
            this._view.Size = new System.Drawing.Size(808, 244);
            this._view.TabIndex = 7;
            this._view.Text = "realtimeViewControl1";
            // 
            // _status
            // 
            this._status.Location = new System.Drawing.Point(0, 539);
            this._status.Name = "_status";
            this._status.Size = new System.Drawing.Size(832, 22);
            this._status.TabIndex = 15;
            this._status.Text = "statusStrip1";
            // 
            // _lblFiringPulse
            // 
            this._lblFiringPulse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._lblFiringPulse.AutoSize = true;
            this._lblFiringPulse.Location = new System.Drawing.Point(25, 439);
            this._lblFiringPulse.Name = "_lblFiringPulse";
            this._lblFiringPulse.Size = new System.Drawing.Size(97, 22);
            this._lblFiringPulse.TabIndex = 7;
            this._lblFiringPulse.Text = "Firing Pulse:";
            // 
            // _lblLearnInput
            // 
            this._lblLearnInput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._lblLearnInput.AutoSize = true;
            this._lblLearnInput.Location = new System.Drawing.Point(25, 471);
            this._lblLearnInput.Name = "_lblLearnInput";
            this._lblLearnInput.Size = new System.Drawing.Size(95, 22);
            this._lblLearnInput.TabIndex = 9;
            this._lblLearnInput.Text = "Learn Input:";
            // 
            // _lblSignalDescriptions
            // 
            this._lblSignalDescriptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._lblSignalDescriptions.AutoSize = true;
            this._lblSignalDescriptions.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblSignalDescriptions.Location = new System.Drawing.Point(12, 411);
            this._lblSignalDescriptions.Name = "_lblSignalDescriptions";
            this._lblSignalDescriptions.Size = new System.Drawing.Size(158, 22);
            this._lblSignalDescriptions.TabIndex = 6;
            this._lblSignalDescriptions.Text = "Signal Descriptions:";
            // 
            // _txtFiringPulse
            // 
            this._txtFiringPulse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._txtFiringPulse.Location = new System.Drawing.Point(216, 436);
            this._txtFiringPulse.Name = "_txtFiringPulse";
            this._txtFiringPulse.Size = new System.Drawing.Size(341, 26);
            this._txtFiringPulse.TabIndex = 8;
            // 
            // _txtLearnInput
            // 
            this._txtLearnInput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._txtLearnInput.Location = new System.Drawing.Point(216, 468);
            this._txtLearnInput.Name = "_txtLearnInput";
            this._txtLearnInput.Size = new System.Drawing.Size(341, 26);
            this._txtLearnInput.TabIndex = 10;
            // 
            // _txtWire12
            // 
            this._txtWire12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._txtWire12.Location = new System.Drawing.Point(216, 500);
            this._txtWire12.Name = "_txtWire12";
            this._txtWire12.Size = new System.Drawing.Size(341, 26);
            this._txtWire12.TabIndex = 12;
            // 
            // _lblWire12
            // 
            this._lblWire12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._lblWire12.AutoSize = true;
            this._lblWire12.Location = new System.Drawing.Point(25, 503);
            this._lblWire12.Name = "_lblWire12";
            this._lblWire12.Size = new System.Drawing.Size(130, 22);
            this._lblWire12.TabIndex = 11;
            this._lblWire12.Text = "Wire 1 and/or 2:";
            // 
            // _txtComment
            // 
            this._txtComment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txtComment.Location = new System.Drawing.Point(563, 436);
            this._txtComment.Multiline = true;
            this._txtComment.Name = "_txtComment";
            this._txtComment.Size = new System.Drawing.Size(257, 89);
            this._txtComment.TabIndex = 14;
            // 
            // _lblComment
            // 
            this._lblComment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._lblComment.AutoSize = true;
            this._lblComment.Location = new System.Drawing.Point(559, 411);
            this._lblComment.Name = "_lblComment";
            this._lblComment.Size = new System.Drawing.Size(145, 22);
            this._lblComment.TabIndex = 13;
            this._lblComment.Text = "Generic Comment:";
            // 
            // _progress
            // 
            this._progress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._progress.Location = new System.Drawing.Point(460, 82);
            this._progress.Name = "_progress";
            this._progress.Size = new System.Drawing.Size(360, 23);
            this._progress.TabIndex = 3;
            // 
            // _preview
            // 
            this._preview.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._preview.CanDrag = false;
            this._preview.Location = new System.Drawing.Point(12, 111);
            this._preview.LockPosition = false;
            this._preview.Name = "_preview";
            this._preview.Size = new System.Drawing.Size(808, 42);
            this._preview.TabIndex = 21;
            this._preview.Text = "realtimeViewControl1";
            // 
            // RealtimeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(832, 561);
            this.Controls.Add(this._preview);
            this.Controls.Add(this._progress);
            this.Controls.Add(this._lblComment);
            this.Controls.Add(this._txtComment);
            this.Controls.Add(this._txtWire12);
            this.Controls.Add(this._lblWire12);
            this.Controls.Add(this._txtLearnInput);
            this.Controls.Add(this._txtFiringPulse);
            this.Controls.Add(this._lblSignalDescriptions);
            this.Controls.Add(this._lblLearnInput);
            this.Controls.Add(this._lblFiringPulse);
            this.Controls.Add(this._status);
            this.Controls.Add(this._view);
            this.Controls.Add(this._btnStop);
            this.Controls.Add(this._btnStart);
            this.Controls.Add(this._grpDuration);
            this.Controls.Add(this._grpTrigger);
            this.Controls.Add(_menu);
            this.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MainMenuStrip = _menu;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "RealtimeForm";
            this.Text = "Realtime Setup";
            _menu.ResumeLayout(false);
            _menu.PerformLayout();
            this._grpTrigger.ResumeLayout(false);
            this._grpDuration.ResumeLayout(false);
            this._grpDuration.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numDuration)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private System.Windows.Forms.ComboBox _cmbTrigger;
        private System.Windows.Forms.ToolStripMenuItem _menuRealtime;
        private System.Windows.Forms.ToolStripMenuItem _menuRealtimeClose;
        private System.Windows.Forms.GroupBox _grpTrigger;
        private System.Windows.Forms.GroupBox _grpDuration;
        private System.Windows.Forms.NumericUpDown _numDuration;
        private System.Windows.Forms.Button _btnStart;
        private System.Windows.Forms.Button _btnStop;
        private Talrenix.Lpa.Realtime.RealtimeViewControl _view;
        private System.Windows.Forms.StatusStrip _status;
        private System.Windows.Forms.Label _lblFiringPulse;
        private System.Windows.Forms.Label _lblLearnInput;
        private System.Windows.Forms.Label _lblSignalDescriptions;
        private System.Windows.Forms.TextBox _txtFiringPulse;
        private System.Windows.Forms.TextBox _txtLearnInput;
        private System.Windows.Forms.TextBox _txtWire12;
        private System.Windows.Forms.Label _lblWire12;
        private System.Windows.Forms.TextBox _txtComment;
        private System.Windows.Forms.Label _lblComment;
        private System.Windows.Forms.ProgressBar _progress;
        private System.Windows.Forms.ToolStripMenuItem _menuRealtimeSave;
        private System.Windows.Forms.ToolStripMenuItem _menuRealtimeLoad;
        private Talrenix.Lpa.Realtime.RealtimeViewControl _preview;

    }
}
