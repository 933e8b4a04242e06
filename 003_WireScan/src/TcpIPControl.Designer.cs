namespace WireScan
{
    partial class TcpIPControl
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// OK sets no DialogResult here: OnOK checks the address and sets OK itself, so a bad
        /// address keeps the dialog open.
        /// </summary>
        private void InitializeComponent()
        {
            this._lblAddress = new System.Windows.Forms.Label();
            this._txtAddress = new System.Windows.Forms.TextBox();
            this._lblPort = new System.Windows.Forms.Label();
            this._numPort = new System.Windows.Forms.NumericUpDown();
            this._btnOK = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this._numPort)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblAddress
            // 
            this._lblAddress.Location = new System.Drawing.Point(12, 15);
            this._lblAddress.Name = "_lblAddress";
            this._lblAddress.Size = new System.Drawing.Size(120, 22);
            this._lblAddress.TabIndex = 0;
            this._lblAddress.Text = "IP Address";
            // 
            // _txtAddress
            // 
            this._txtAddress.Location = new System.Drawing.Point(138, 12);
            this._txtAddress.Name = "_txtAddress";
            this._txtAddress.Size = new System.Drawing.Size(218, 26);
            this._txtAddress.TabIndex = 1;
            // 
            // _lblPort
            // 
            this._lblPort.Location = new System.Drawing.Point(12, 47);
            this._lblPort.Name = "_lblPort";
            this._lblPort.Size = new System.Drawing.Size(120, 22);
            this._lblPort.TabIndex = 2;
            this._lblPort.Text = "Port";
            // 
            // _numPort
            // 
            this._numPort.Location = new System.Drawing.Point(138, 44);
            this._numPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this._numPort.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this._numPort.Name = "_numPort";
            this._numPort.Size = new System.Drawing.Size(100, 26);
            this._numPort.TabIndex = 3;
            this._numPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._numPort.Value = new decimal(new int[] { 10001, 0, 0, 0 });
            // 
            // _btnOK
            // 
            this._btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnOK.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold);
            this._btnOK.Image = global::WireScan.Properties.Resources.tick;
            this._btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnOK.Location = new System.Drawing.Point(132, 84);
            this._btnOK.Name = "_btnOK";
            this._btnOK.Size = new System.Drawing.Size(109, 32);
            this._btnOK.TabIndex = 4;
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
            this._btnCancel.Location = new System.Drawing.Point(247, 84);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(109, 32);
            this._btnCancel.TabIndex = 5;
            this._btnCancel.Text = "Cancel";
            this._btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // TcpIPControl
            // 
            this.AcceptButton = this._btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(368, 128);
            this.Controls.Add(this._lblAddress);
            this.Controls.Add(this._txtAddress);
            this.Controls.Add(this._lblPort);
            this.Controls.Add(this._numPort);
            this.Controls.Add(this._btnOK);
            this.Controls.Add(this._btnCancel);
            this.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TcpIPControl";
            this.ShowInTaskbar = false;
            this.Text = "Ethernet";
            ((System.ComponentModel.ISupportInitialize)(this._numPort)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label _lblAddress;
        private System.Windows.Forms.TextBox _txtAddress;
        private System.Windows.Forms.Label _lblPort;
        private System.Windows.Forms.NumericUpDown _numPort;
        private System.Windows.Forms.Button _btnOK;
        private System.Windows.Forms.Button _btnCancel;
    }
}
