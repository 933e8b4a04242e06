namespace WireScan.Forms
{
    partial class EmailSetup
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// One label and one field per setting. OK sets no DialogResult here: OnOK checks the
        /// addresses and sets OK itself, so a bad address keeps the dialog open.
        /// </summary>
        private void InitializeComponent()
        {
            this._lblRecipients = new System.Windows.Forms.Label();
            this._txtRecipients = new System.Windows.Forms.TextBox();
            this._lblCopy = new System.Windows.Forms.Label();
            this._txtCopy = new System.Windows.Forms.TextBox();
            this._lblSender = new System.Windows.Forms.Label();
            this._txtSender = new System.Windows.Forms.TextBox();
            this._lblDisplayName = new System.Windows.Forms.Label();
            this._txtDisplayName = new System.Windows.Forms.TextBox();
            this._lblSmtpHost = new System.Windows.Forms.Label();
            this._txtSmtpHost = new System.Windows.Forms.TextBox();
            this._lblSmtpPort = new System.Windows.Forms.Label();
            this._numSmtpPort = new System.Windows.Forms.NumericUpDown();
            this._lblUserName = new System.Windows.Forms.Label();
            this._txtUserName = new System.Windows.Forms.TextBox();
            this._lblPassword = new System.Windows.Forms.Label();
            this._txtPassword = new System.Windows.Forms.TextBox();
            this._lblShiftStart = new System.Windows.Forms.Label();
            this._dtShiftStart = new System.Windows.Forms.DateTimePicker();
            this._lblShiftEnd = new System.Windows.Forms.Label();
            this._dtShiftEnd = new System.Windows.Forms.DateTimePicker();
            this._chkDisable = new System.Windows.Forms.CheckBox();
            this._btnOK = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this._numSmtpPort)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblRecipients
            // 
            this._lblRecipients.Location = new System.Drawing.Point(12, 15);
            this._lblRecipients.Name = "_lblRecipients";
            this._lblRecipients.Size = new System.Drawing.Size(170, 22);
            this._lblRecipients.TabIndex = 0;
            this._lblRecipients.Text = "Recipients";
            // 
            // _txtRecipients
            // 
            this._txtRecipients.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txtRecipients.Location = new System.Drawing.Point(188, 12);
            this._txtRecipients.Name = "_txtRecipients";
            this._txtRecipients.Size = new System.Drawing.Size(330, 26);
            this._txtRecipients.TabIndex = 1;
            // 
            // _lblCopy
            // 
            this._lblCopy.Location = new System.Drawing.Point(12, 47);
            this._lblCopy.Name = "_lblCopy";
            this._lblCopy.Size = new System.Drawing.Size(170, 22);
            this._lblCopy.TabIndex = 2;
            this._lblCopy.Text = "Copy To";
            // 
            // _txtCopy
            // 
            this._txtCopy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txtCopy.Location = new System.Drawing.Point(188, 44);
            this._txtCopy.Name = "_txtCopy";
            this._txtCopy.Size = new System.Drawing.Size(330, 26);
            this._txtCopy.TabIndex = 3;
            // 
            // _lblSender
            // 
            this._lblSender.Location = new System.Drawing.Point(12, 79);
            this._lblSender.Name = "_lblSender";
            this._lblSender.Size = new System.Drawing.Size(170, 22);
            this._lblSender.TabIndex = 4;
            this._lblSender.Text = "Sender Address";
            // 
            // _txtSender
            // 
            this._txtSender.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txtSender.Location = new System.Drawing.Point(188, 76);
            this._txtSender.Name = "_txtSender";
            this._txtSender.Size = new System.Drawing.Size(330, 26);
            this._txtSender.TabIndex = 5;
            // 
            // _lblDisplayName
            // 
            this._lblDisplayName.Location = new System.Drawing.Point(12, 111);
            this._lblDisplayName.Name = "_lblDisplayName";
            this._lblDisplayName.Size = new System.Drawing.Size(170, 22);
            this._lblDisplayName.TabIndex = 6;
            this._lblDisplayName.Text = "Display Name";
            // 
            // _txtDisplayName
            // 
            this._txtDisplayName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txtDisplayName.Location = new System.Drawing.Point(188, 108);
            this._txtDisplayName.Name = "_txtDisplayName";
            this._txtDisplayName.Size = new System.Drawing.Size(330, 26);
            this._txtDisplayName.TabIndex = 7;
            // 
            // _lblSmtpHost
            // 
            this._lblSmtpHost.Location = new System.Drawing.Point(12, 143);
            this._lblSmtpHost.Name = "_lblSmtpHost";
            this._lblSmtpHost.Size = new System.Drawing.Size(170, 22);
            this._lblSmtpHost.TabIndex = 8;
            this._lblSmtpHost.Text = "SMTP Server";
            // 
            // _txtSmtpHost
            // 
            this._txtSmtpHost.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txtSmtpHost.Location = new System.Drawing.Point(188, 140);
            this._txtSmtpHost.Name = "_txtSmtpHost";
            this._txtSmtpHost.Size = new System.Drawing.Size(330, 26);
            this._txtSmtpHost.TabIndex = 9;
            // 
            // _lblSmtpPort
            // 
            this._lblSmtpPort.Location = new System.Drawing.Point(12, 175);
            this._lblSmtpPort.Name = "_lblSmtpPort";
            this._lblSmtpPort.Size = new System.Drawing.Size(170, 22);
            this._lblSmtpPort.TabIndex = 10;
            this._lblSmtpPort.Text = "SMTP Port";
            // 
            // _numSmtpPort
            // 
            this._numSmtpPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this._numSmtpPort.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this._numSmtpPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._numSmtpPort.Value = new decimal(new int[] { 25, 0, 0, 0 });
            this._numSmtpPort.Location = new System.Drawing.Point(188, 172);
            this._numSmtpPort.Name = "_numSmtpPort";
            this._numSmtpPort.Size = new System.Drawing.Size(100, 26);
            this._numSmtpPort.TabIndex = 11;
            // 
            // _lblUserName
            // 
            this._lblUserName.Location = new System.Drawing.Point(12, 207);
            this._lblUserName.Name = "_lblUserName";
            this._lblUserName.Size = new System.Drawing.Size(170, 22);
            this._lblUserName.TabIndex = 12;
            this._lblUserName.Text = "User Name";
            // 
            // _txtUserName
            // 
            this._txtUserName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txtUserName.Location = new System.Drawing.Point(188, 204);
            this._txtUserName.Name = "_txtUserName";
            this._txtUserName.Size = new System.Drawing.Size(330, 26);
            this._txtUserName.TabIndex = 13;
            // 
            // _lblPassword
            // 
            this._lblPassword.Location = new System.Drawing.Point(12, 239);
            this._lblPassword.Name = "_lblPassword";
            this._lblPassword.Size = new System.Drawing.Size(170, 22);
            this._lblPassword.TabIndex = 14;
            this._lblPassword.Text = "Password";
            // 
            // _txtPassword
            // 
            this._txtPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txtPassword.PasswordChar = '*';
            this._txtPassword.Location = new System.Drawing.Point(188, 236);
            this._txtPassword.Name = "_txtPassword";
            this._txtPassword.Size = new System.Drawing.Size(330, 26);
            this._txtPassword.TabIndex = 15;
            // 
            // _lblShiftStart
            // 
            this._lblShiftStart.Location = new System.Drawing.Point(12, 271);
            this._lblShiftStart.Name = "_lblShiftStart";
            this._lblShiftStart.Size = new System.Drawing.Size(170, 22);
            this._lblShiftStart.TabIndex = 16;
            this._lblShiftStart.Text = "Shift Start Time";
            // 
            // _dtShiftStart
            // 
            this._dtShiftStart.CustomFormat = "hh:mm tt";
            this._dtShiftStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this._dtShiftStart.ShowUpDown = true;
            this._dtShiftStart.Location = new System.Drawing.Point(188, 268);
            this._dtShiftStart.Name = "_dtShiftStart";
            this._dtShiftStart.Size = new System.Drawing.Size(116, 26);
            this._dtShiftStart.TabIndex = 17;
            // 
            // _lblShiftEnd
            // 
            this._lblShiftEnd.Location = new System.Drawing.Point(12, 303);
            this._lblShiftEnd.Name = "_lblShiftEnd";
            this._lblShiftEnd.Size = new System.Drawing.Size(170, 22);
            this._lblShiftEnd.TabIndex = 18;
            this._lblShiftEnd.Text = "Shift End Time";
            // 
            // _dtShiftEnd
            // 
            this._dtShiftEnd.CustomFormat = "hh:mm tt";
            this._dtShiftEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this._dtShiftEnd.ShowUpDown = true;
            this._dtShiftEnd.Location = new System.Drawing.Point(188, 300);
            this._dtShiftEnd.Name = "_dtShiftEnd";
            this._dtShiftEnd.Size = new System.Drawing.Size(116, 26);
            this._dtShiftEnd.TabIndex = 19;
            // 
            // _chkDisable
            // 
            this._chkDisable.AutoSize = true;
            this._chkDisable.Location = new System.Drawing.Point(188, 332);
            this._chkDisable.Name = "_chkDisable";
            this._chkDisable.Size = new System.Drawing.Size(170, 26);
            this._chkDisable.TabIndex = 20;
            this._chkDisable.Text = "Disable E-mail Alerts";
            this._chkDisable.UseVisualStyleBackColor = true;
            // 
            // _btnOK
            // 
            this._btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnOK.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold);
            this._btnOK.Image = global::WireScan.Properties.Resources.tick;
            this._btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnOK.Location = new System.Drawing.Point(294, 372);
            this._btnOK.Name = "_btnOK";
            this._btnOK.Size = new System.Drawing.Size(109, 32);
            this._btnOK.TabIndex = 21;
            this._btnOK.Text = "OK";
            this._btnOK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnOK.UseVisualStyleBackColor = true;
            this._btnOK.Click += new System.EventHandler(this.OnOK);
            // 
            // _btnCancel
            // 
            this._btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold);
            this._btnCancel.Image = global::WireScan.Properties.Resources.cross;
            this._btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnCancel.Location = new System.Drawing.Point(409, 372);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(109, 32);
            this._btnCancel.TabIndex = 22;
            this._btnCancel.Text = "Cancel";
            this._btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // EmailSetup
            // 
            this.AcceptButton = this._btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(530, 416);
            this.Controls.Add(this._lblRecipients);
            this.Controls.Add(this._txtRecipients);
            this.Controls.Add(this._lblCopy);
            this.Controls.Add(this._txtCopy);
            this.Controls.Add(this._lblSender);
            this.Controls.Add(this._txtSender);
            this.Controls.Add(this._lblDisplayName);
            this.Controls.Add(this._txtDisplayName);
            this.Controls.Add(this._lblSmtpHost);
            this.Controls.Add(this._txtSmtpHost);
            this.Controls.Add(this._lblSmtpPort);
            this.Controls.Add(this._numSmtpPort);
            this.Controls.Add(this._lblUserName);
            this.Controls.Add(this._txtUserName);
            this.Controls.Add(this._lblPassword);
            this.Controls.Add(this._txtPassword);
            this.Controls.Add(this._lblShiftStart);
            this.Controls.Add(this._dtShiftStart);
            this.Controls.Add(this._lblShiftEnd);
            this.Controls.Add(this._dtShiftEnd);
            this.Controls.Add(this._chkDisable);
            this.Controls.Add(this._btnOK);
            this.Controls.Add(this._btnCancel);
            this.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EmailSetup";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Email Alert Setup";
            ((System.ComponentModel.ISupportInitialize)(this._numSmtpPort)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label _lblRecipients;
        private System.Windows.Forms.TextBox _txtRecipients;
        private System.Windows.Forms.Label _lblCopy;
        private System.Windows.Forms.TextBox _txtCopy;
        private System.Windows.Forms.Label _lblSender;
        private System.Windows.Forms.TextBox _txtSender;
        private System.Windows.Forms.Label _lblDisplayName;
        private System.Windows.Forms.TextBox _txtDisplayName;
        private System.Windows.Forms.Label _lblSmtpHost;
        private System.Windows.Forms.TextBox _txtSmtpHost;
        private System.Windows.Forms.Label _lblSmtpPort;
        private System.Windows.Forms.NumericUpDown _numSmtpPort;
        private System.Windows.Forms.Label _lblUserName;
        private System.Windows.Forms.TextBox _txtUserName;
        private System.Windows.Forms.Label _lblPassword;
        private System.Windows.Forms.TextBox _txtPassword;
        private System.Windows.Forms.Label _lblShiftStart;
        private System.Windows.Forms.DateTimePicker _dtShiftStart;
        private System.Windows.Forms.Label _lblShiftEnd;
        private System.Windows.Forms.DateTimePicker _dtShiftEnd;
        private System.Windows.Forms.CheckBox _chkDisable;
        private System.Windows.Forms.Button _btnOK;
        private System.Windows.Forms.Button _btnCancel;
    }
}
