namespace WireScan
{
    partial class ProfileLoadForm
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// The controller adds one tab per wire image to _tabpictures and gives the texts. Select
        /// closes with OK unless the operator declines the confirmation, which resets the result.
        /// </summary>
        private void InitializeComponent()
        {
            this._lblName = new System.Windows.Forms.Label();
            this._txtname = new System.Windows.Forms.TextBox();
            this._tabpictures = new System.Windows.Forms.TabControl();
            this._chkSetup = new System.Windows.Forms.CheckBox();
            this._chkAdvancedWire = new System.Windows.Forms.CheckBox();
            this._chkMachineApp = new System.Windows.Forms.CheckBox();
            this._chkCCD = new System.Windows.Forms.CheckBox();
            this._chkLearn = new System.Windows.Forms.CheckBox();
            this._chkInputSettings = new System.Windows.Forms.CheckBox();
            this._chkOutputSettings = new System.Windows.Forms.CheckBox();
            this._btnSelect = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            System.Windows.Forms.FlowLayoutPanel flow = new System.Windows.Forms.FlowLayoutPanel();
            flow.SuspendLayout();
            this.SuspendLayout();
            // 
            // _lblName
            // 
            this._lblName.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._lblName.Location = new System.Drawing.Point(12, 15);
            this._lblName.Name = "_lblName";
            this._lblName.Size = new System.Drawing.Size(120, 22);
            this._lblName.TabIndex = 0;
            this._lblName.Text = "Filename";
            // 
            // _txtname
            // 
            this._txtname.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txtname.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._txtname.Location = new System.Drawing.Point(138, 12);
            this._txtname.Name = "_txtname";
            this._txtname.ReadOnly = true;
            this._txtname.Size = new System.Drawing.Size(534, 26);
            this._txtname.TabIndex = 1;
            // 
            // _tabpictures
            // 
            this._tabpictures.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._tabpictures.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._tabpictures.Location = new System.Drawing.Point(12, 48);
            this._tabpictures.Name = "_tabpictures";
            this._tabpictures.SelectedIndex = 0;
            this._tabpictures.Size = new System.Drawing.Size(430, 330);
            this._tabpictures.TabIndex = 2;
            // 
            // flow
            // 
            flow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            flow.Controls.Add(this._chkSetup);
            flow.Controls.Add(this._chkAdvancedWire);
            flow.Controls.Add(this._chkMachineApp);
            flow.Controls.Add(this._chkCCD);
            flow.Controls.Add(this._chkLearn);
            flow.Controls.Add(this._chkInputSettings);
            flow.Controls.Add(this._chkOutputSettings);
            flow.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            flow.Location = new System.Drawing.Point(448, 48);
            flow.Name = "flow";
            flow.Size = new System.Drawing.Size(224, 330);
            flow.TabIndex = 3;
            flow.WrapContents = false;
            // 
            // _chkSetup
            // 
            this._chkSetup.AutoSize = true;
            this._chkSetup.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._chkSetup.Name = "_chkSetup";
            this._chkSetup.TabIndex = 0;
            this._chkSetup.Text = "Tolerances";
            this._chkSetup.UseVisualStyleBackColor = true;
            // 
            // _chkAdvancedWire
            // 
            this._chkAdvancedWire.AutoSize = true;
            this._chkAdvancedWire.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._chkAdvancedWire.Name = "_chkAdvancedWire";
            this._chkAdvancedWire.TabIndex = 1;
            this._chkAdvancedWire.Text = "Advanced Wire Settings";
            this._chkAdvancedWire.UseVisualStyleBackColor = true;
            // 
            // _chkMachineApp
            // 
            this._chkMachineApp.AutoSize = true;
            this._chkMachineApp.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._chkMachineApp.Name = "_chkMachineApp";
            this._chkMachineApp.TabIndex = 2;
            this._chkMachineApp.Text = "Machine Application";
            this._chkMachineApp.UseVisualStyleBackColor = true;
            // 
            // _chkCCD
            // 
            this._chkCCD.AutoSize = true;
            this._chkCCD.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._chkCCD.Name = "_chkCCD";
            this._chkCCD.TabIndex = 3;
            this._chkCCD.Text = "CCD Settings";
            this._chkCCD.UseVisualStyleBackColor = true;
            // 
            // _chkLearn
            // 
            this._chkLearn.AutoSize = true;
            this._chkLearn.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._chkLearn.Name = "_chkLearn";
            this._chkLearn.TabIndex = 4;
            this._chkLearn.Text = "Learn Settings";
            this._chkLearn.UseVisualStyleBackColor = true;
            // 
            // _chkInputSettings
            // 
            this._chkInputSettings.AutoSize = true;
            this._chkInputSettings.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._chkInputSettings.Name = "_chkInputSettings";
            this._chkInputSettings.TabIndex = 5;
            this._chkInputSettings.Text = "Input Settings";
            this._chkInputSettings.UseVisualStyleBackColor = true;
            // 
            // _chkOutputSettings
            // 
            this._chkOutputSettings.AutoSize = true;
            this._chkOutputSettings.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._chkOutputSettings.Name = "_chkOutputSettings";
            this._chkOutputSettings.TabIndex = 6;
            this._chkOutputSettings.Text = "Output Settings";
            this._chkOutputSettings.UseVisualStyleBackColor = true;
            // 
            // _btnSelect
            // 
            this._btnSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnSelect.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnSelect.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold);
            this._btnSelect.Image = global::WireScan.Properties.Resources.tick;
            this._btnSelect.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnSelect.Location = new System.Drawing.Point(448, 388);
            this._btnSelect.Name = "_btnSelect";
            this._btnSelect.Size = new System.Drawing.Size(109, 32);
            this._btnSelect.TabIndex = 4;
            this._btnSelect.Text = "Select";
            this._btnSelect.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnSelect.UseVisualStyleBackColor = true;
            // 
            // _btnCancel
            // 
            this._btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold);
            this._btnCancel.Image = global::WireScan.Properties.Resources.cross;
            this._btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnCancel.Location = new System.Drawing.Point(563, 388);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(109, 32);
            this._btnCancel.TabIndex = 5;
            this._btnCancel.Text = "Cancel";
            this._btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // ProfileLoadForm
            // 
            this.AcceptButton = this._btnSelect;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(684, 432);
            this.Controls.Add(this._lblName);
            this.Controls.Add(this._txtname);
            this.Controls.Add(this._tabpictures);
            this.Controls.Add(flow);
            this.Controls.Add(this._btnSelect);
            this.Controls.Add(this._btnCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProfileLoadForm";
            this.ShowInTaskbar = false;
            this.Text = "Load Profile";
            flow.ResumeLayout(false);
            flow.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label _lblName;
        private System.Windows.Forms.TextBox _txtname;
        private System.Windows.Forms.TabControl _tabpictures;
        private System.Windows.Forms.CheckBox _chkSetup;
        private System.Windows.Forms.CheckBox _chkAdvancedWire;
        private System.Windows.Forms.CheckBox _chkMachineApp;
        private System.Windows.Forms.CheckBox _chkCCD;
        private System.Windows.Forms.CheckBox _chkLearn;
        private System.Windows.Forms.CheckBox _chkInputSettings;
        private System.Windows.Forms.CheckBox _chkOutputSettings;
        private System.Windows.Forms.Button _btnSelect;
        private System.Windows.Forms.Button _btnCancel;
    }
}
