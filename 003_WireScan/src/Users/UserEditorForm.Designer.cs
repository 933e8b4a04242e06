namespace WireScan.Users
{
    partial class UserEditorForm
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// OK sets no DialogResult here: OnOK checks the entries and sets OK itself, so a rejected
        /// entry keeps the dialog open.
        /// </summary>
        private void InitializeComponent()
        {
            this._lblName = new System.Windows.Forms.Label();
            this._txtName = new System.Windows.Forms.TextBox();
            this._lblPassword = new System.Windows.Forms.Label();
            this._txtPassword = new System.Windows.Forms.TextBox();
            this._lblConfirm = new System.Windows.Forms.Label();
            this._txtConfirm = new System.Windows.Forms.TextBox();
            this._privileges = new WireScan.Users.UserPrivilegesControl();
            this._btnOK = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _lblName
            // 
            this._lblName.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._lblName.Location = new System.Drawing.Point(12, 15);
            this._lblName.Name = "_lblName";
            this._lblName.Size = new System.Drawing.Size(180, 22);
            this._lblName.TabIndex = 0;
            this._lblName.Text = "Username";
            // 
            // _txtName
            // 
            this._txtName.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._txtName.Location = new System.Drawing.Point(198, 12);
            this._txtName.Name = "_txtName";
            this._txtName.Size = new System.Drawing.Size(250, 26);
            this._txtName.TabIndex = 1;
            // 
            // _lblPassword
            // 
            this._lblPassword.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._lblPassword.Location = new System.Drawing.Point(12, 47);
            this._lblPassword.Name = "_lblPassword";
            this._lblPassword.Size = new System.Drawing.Size(180, 22);
            this._lblPassword.TabIndex = 2;
            this._lblPassword.Text = "Password";
            // 
            // _txtPassword
            // 
            this._txtPassword.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._txtPassword.Location = new System.Drawing.Point(198, 44);
            this._txtPassword.Name = "_txtPassword";
            this._txtPassword.PasswordChar = '*';
            this._txtPassword.Size = new System.Drawing.Size(250, 26);
            this._txtPassword.TabIndex = 3;
            // 
            // _lblConfirm
            // 
            this._lblConfirm.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._lblConfirm.Location = new System.Drawing.Point(12, 79);
            this._lblConfirm.Name = "_lblConfirm";
            this._lblConfirm.Size = new System.Drawing.Size(180, 22);
            this._lblConfirm.TabIndex = 4;
            this._lblConfirm.Text = "Confirm Password";
            // 
            // _txtConfirm
            // 
            this._txtConfirm.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._txtConfirm.Location = new System.Drawing.Point(198, 76);
            this._txtConfirm.Name = "_txtConfirm";
            this._txtConfirm.PasswordChar = '*';
            this._txtConfirm.Size = new System.Drawing.Size(250, 26);
            this._txtConfirm.TabIndex = 5;
            // 
            // _privileges
            // 
            this._privileges.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._privileges.Location = new System.Drawing.Point(12, 112);
            this._privileges.Name = "_privileges";
            this._privileges.Size = new System.Drawing.Size(665, 515);
            this._privileges.TabIndex = 6;
            // 
            // _btnOK
            // 
            this._btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnOK.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold);
            this._btnOK.Image = global::WireScan.Properties.Resources.tick;
            this._btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnOK.Location = new System.Drawing.Point(453, 637);
            this._btnOK.Name = "_btnOK";
            this._btnOK.Size = new System.Drawing.Size(109, 32);
            this._btnOK.TabIndex = 7;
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
            this._btnCancel.Location = new System.Drawing.Point(568, 637);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(109, 32);
            this._btnCancel.TabIndex = 8;
            this._btnCancel.Text = "Cancel";
            this._btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // UserEditorForm
            // 
            this.AcceptButton = this._btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(689, 681);
            this.Controls.Add(this._lblName);
            this.Controls.Add(this._txtName);
            this.Controls.Add(this._lblPassword);
            this.Controls.Add(this._txtPassword);
            this.Controls.Add(this._lblConfirm);
            this.Controls.Add(this._txtConfirm);
            this.Controls.Add(this._privileges);
            this.Controls.Add(this._btnOK);
            this.Controls.Add(this._btnCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserEditorForm";
            this.ShowInTaskbar = false;
            this.Text = "User";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label _lblName;
        private System.Windows.Forms.TextBox _txtName;
        private System.Windows.Forms.Label _lblPassword;
        private System.Windows.Forms.TextBox _txtPassword;
        private System.Windows.Forms.Label _lblConfirm;
        private System.Windows.Forms.TextBox _txtConfirm;
        private WireScan.Users.UserPrivilegesControl _privileges;
        private System.Windows.Forms.Button _btnOK;
        private System.Windows.Forms.Button _btnCancel;
    }
}
