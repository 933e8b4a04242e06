namespace WireScan
{
    partial class InterfaceServerForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        /// <summary>
        /// Label containing the com port.
        /// </summary>
        private System.Windows.Forms.Label _lblcomport;
        
        /// <summary>
        /// Combobox to select the com port.
        /// </summary>
        private System.Windows.Forms.ComboBox _cmbports;
        
        /// <summary>
        /// Button to start communications.
        /// </summary>
        private System.Windows.Forms.Button _btnstart;
        
        /// <summary>
        /// Button to stop communications.
        /// </summary>
        private System.Windows.Forms.Button _btnstop;
        
        /// <summary>
        /// Button to close form.
        /// </summary>
        private System.Windows.Forms.Button _btnclose;
        
        /// <summary>
        /// The label displaying the port being used.
        /// </summary>
        private System.Windows.Forms.Label _lblstatus;

        /// <summary>
        /// Label indicating whether the server is enabled.
        /// </summary>
        private System.Windows.Forms.Label _lblcommenabled;

        /// <summary>
        /// Label for baud rate.
        /// </summary>
        private System.Windows.Forms.Label _lblBaudRate;

        /// <summary>
        /// Dropdown for baud rate.
        /// </summary>
        private System.Windows.Forms.ComboBox _cmbBaudRate;

        /// <summary>
        /// Checkbox for showing disconnect popup.
        /// </summary>
        private System.Windows.Forms.CheckBox _chkDisconnectPopup;

        /// <summary>
        /// Numeric control to enter retry timeout.
        /// </summary>
        private System.Windows.Forms.NumericUpDown _numTimeout;

        /// <summary>
        /// Numeric control to enter retry count.
        /// </summary>
        private System.Windows.Forms.NumericUpDown _numRetries;

        /// <summary>
        /// Label describing retry timeout.
        /// </summary>
        private System.Windows.Forms.Label _lblRetryTimeout;

        /// <summary>
        /// Label describing number of retries.
        /// </summary>
        private System.Windows.Forms.Label _lblRetryCount;

        /// <summary>
        /// Status string used.
        /// </summary>
        private string _statusOn = "Status: Running on ";

        /// <summary>
        /// Status string used.
        /// </summary>
        private string _statusOff = "Status: Off";

        /// <summary>
        /// Server enabled string.
        /// </summary>
        private string _serverEnabled = "Enabled: Yes";

        /// <summary>
        /// Server disabled string.
        /// </summary>
        private string _serverDisabled = "Enabled: No";
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._cmbports = new System.Windows.Forms.ComboBox();
            this._lblcomport = new System.Windows.Forms.Label();
            this._btnstart = new System.Windows.Forms.Button();
            this._btnstop = new System.Windows.Forms.Button();
            this._btnclose = new System.Windows.Forms.Button();
            this._lblstatus = new System.Windows.Forms.Label();
            this._lblBaudRate = new System.Windows.Forms.Label();
            this._cmbBaudRate = new System.Windows.Forms.ComboBox();
            this._chkDisconnectPopup = new System.Windows.Forms.CheckBox();
            this._numTimeout = new System.Windows.Forms.NumericUpDown();
            this._numRetries = new System.Windows.Forms.NumericUpDown();
            this._lblRetryTimeout = new System.Windows.Forms.Label();
            this._lblRetryCount = new System.Windows.Forms.Label();
            this._lblcommenabled = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lbls = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this._numTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numRetries)).BeginInit();
            this.SuspendLayout();
            // 
            // lbls
            // 
            lbls.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top 
            | System.Windows.Forms.AnchorStyles.Right)));
            lbls.AutoSize = true;
            lbls.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lbls.Location = new System.Drawing.Point(254, 128);
            lbls.Name = "lbls";
            lbls.Size = new System.Drawing.Size(15, 20);
            lbls.TabIndex = 7;
            lbls.Text = "s";
            // 
            // _cmbports
            // 
            this._cmbports.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._cmbports.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbports.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._cmbports.FormattingEnabled = true;
            this._cmbports.Location = new System.Drawing.Point(96, 6);
            this._cmbports.Name = "_cmbports";
            this._cmbports.Size = new System.Drawing.Size(186, 28);
            this._cmbports.TabIndex = 1;
            // 
            // _lblcomport
            // 
            this._lblcomport.AutoSize = true;
            this._lblcomport.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblcomport.Location = new System.Drawing.Point(8, 9);
            this._lblcomport.Name = "_lblcomport";
            this._lblcomport.Size = new System.Drawing.Size(78, 20);
            this._lblcomport.TabIndex = 1;
            this._lblcomport.Text = "COM Port:";
            // 
            // _btnstart
            // 
            this._btnstart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnstart.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnstart.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnstart.Image = global::WireScan.Properties.Resources.control_play_blue;
            this._btnstart.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnstart.Location = new System.Drawing.Point(126, 216);
            this._btnstart.Name = "_btnstart";
            this._btnstart.Size = new System.Drawing.Size(75, 31);
            this._btnstart.TabIndex = 10;
            this._btnstart.Text = "Start";
            this._btnstart.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnstart.UseVisualStyleBackColor = true;
            this._btnstart.Click += new System.EventHandler(this.OnStart);
            // 
            // _btnstop
            // 
            this._btnstop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnstop.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnstop.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnstop.Image = global::WireScan.Properties.Resources.control_stop_blue;
            this._btnstop.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnstop.Location = new System.Drawing.Point(207, 216);
            this._btnstop.Name = "_btnstop";
            this._btnstop.Size = new System.Drawing.Size(75, 31);
            this._btnstop.TabIndex = 11;
            this._btnstop.Text = "Stop";
            this._btnstop.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnstop.UseVisualStyleBackColor = true;
            this._btnstop.Click += new System.EventHandler(this.OnStop);
            // 
            // _btnclose
            // 
            this._btnclose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnclose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnclose.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnclose.Image = global::WireScan.Properties.Resources.tick;
            this._btnclose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnclose.Location = new System.Drawing.Point(191, 356);
            this._btnclose.Name = "_btnclose";
            this._btnclose.Size = new System.Drawing.Size(91, 31);
            this._btnclose.TabIndex = 14;
            this._btnclose.Text = "Close";
            this._btnclose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnclose.UseVisualStyleBackColor = true;
            // 
            // _lblstatus
            // 
            this._lblstatus.AutoSize = true;
            this._lblstatus.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblstatus.Location = new System.Drawing.Point(12, 275);
            this._lblstatus.Name = "_lblstatus";
            this._lblstatus.Size = new System.Drawing.Size(50, 20);
            this._lblstatus.TabIndex = 12;
            this._lblstatus.Text = "Status";
            // 
            // _lblBaudRate
            // 
            this._lblBaudRate.AutoSize = true;
            this._lblBaudRate.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblBaudRate.Location = new System.Drawing.Point(8, 43);
            this._lblBaudRate.Name = "_lblBaudRate";
            this._lblBaudRate.Size = new System.Drawing.Size(83, 20);
            this._lblBaudRate.TabIndex = 2;
            this._lblBaudRate.Text = "Baud Rate:";
            // 
            // _cmbBaudRate
            // 
            this._cmbBaudRate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._cmbBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbBaudRate.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._cmbBaudRate.FormattingEnabled = true;
            this._cmbBaudRate.Location = new System.Drawing.Point(96, 40);
            this._cmbBaudRate.Name = "_cmbBaudRate";
            this._cmbBaudRate.Size = new System.Drawing.Size(186, 28);
            this._cmbBaudRate.TabIndex = 3;
            // 
            // _chkDisconnectPopup
            // 
            this._chkDisconnectPopup.AutoSize = true;
            this._chkDisconnectPopup.Font = new System.Drawing.Font("Trebuchet MS", 11.25F);
            this._chkDisconnectPopup.Location = new System.Drawing.Point(12, 74);
            this._chkDisconnectPopup.Name = "_chkDisconnectPopup";
            this._chkDisconnectPopup.Size = new System.Drawing.Size(204, 24);
            this._chkDisconnectPopup.TabIndex = 4;
            this._chkDisconnectPopup.Text = "Enable Connection Prompt";
            this._chkDisconnectPopup.UseVisualStyleBackColor = true;
            // 
            // _numTimeout
            // 
            this._numTimeout.DecimalPlaces = 1;
            this._numTimeout.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._numTimeout.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this._numTimeout.Location = new System.Drawing.Point(191, 125);
            this._numTimeout.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this._numTimeout.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._numTimeout.Name = "_numTimeout";
            this._numTimeout.Size = new System.Drawing.Size(64, 26);
            this._numTimeout.TabIndex = 6;
            this._numTimeout.ThousandsSeparator = true;
            this._numTimeout.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // _numRetries
            // 
            this._numRetries.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._numRetries.Location = new System.Drawing.Point(191, 157);
            this._numRetries.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this._numRetries.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._numRetries.Name = "_numRetries";
            this._numRetries.Size = new System.Drawing.Size(64, 26);
            this._numRetries.TabIndex = 9;
            this._numRetries.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // _lblRetryTimeout
            // 
            this._lblRetryTimeout.AutoSize = true;
            this._lblRetryTimeout.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblRetryTimeout.Location = new System.Drawing.Point(12, 128);
            this._lblRetryTimeout.Name = "_lblRetryTimeout";
            this._lblRetryTimeout.Size = new System.Drawing.Size(112, 20);
            this._lblRetryTimeout.TabIndex = 5;
            this._lblRetryTimeout.Text = "Retry Timeout:";
            // 
            // _lblRetryCount
            // 
            this._lblRetryCount.AutoSize = true;
            this._lblRetryCount.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblRetryCount.Location = new System.Drawing.Point(12, 160);
            this._lblRetryCount.Name = "_lblRetryCount";
            this._lblRetryCount.Size = new System.Drawing.Size(95, 20);
            this._lblRetryCount.TabIndex = 8;
            this._lblRetryCount.Text = "Retry Count:";
            // 
            // _lblcommenabled
            // 
            this._lblcommenabled.AutoSize = true;
            this._lblcommenabled.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblcommenabled.Location = new System.Drawing.Point(12, 307);
            this._lblcommenabled.Name = "_lblcommenabled";
            this._lblcommenabled.Size = new System.Drawing.Size(60, 20);
            this._lblcommenabled.TabIndex = 13;
            this._lblcommenabled.Text = "Enabled";
            // 
            // InterfaceServerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this._btnclose;
            this.ClientSize = new System.Drawing.Size(294, 399);
            this.Controls.Add(this._lblcommenabled);
            this.Controls.Add(this._numTimeout);
            this.Controls.Add(lbls);
            this.Controls.Add(this._lblRetryCount);
            this.Controls.Add(this._lblRetryTimeout);
            this.Controls.Add(this._numRetries);
            this.Controls.Add(this._chkDisconnectPopup);
            this.Controls.Add(this._lblBaudRate);
            this.Controls.Add(this._cmbBaudRate);
            this.Controls.Add(this._lblstatus);
            this.Controls.Add(this._btnclose);
            this.Controls.Add(this._btnstop);
            this.Controls.Add(this._btnstart);
            this.Controls.Add(this._lblcomport);
            this.Controls.Add(this._cmbports);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "InterfaceServerForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Interface Server";
            ((System.ComponentModel.ISupportInitialize)(this._numTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numRetries)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


    }
}
