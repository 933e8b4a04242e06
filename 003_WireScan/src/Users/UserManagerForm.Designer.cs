namespace WireScan.Users
{
    partial class UserManagerForm
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// The list of user names on the left, the read-only privileges of the selected user on
        /// the right, the buttons below. Save closes with OK and Cancel with Cancel; the
        /// controller commits or rolls back on their clicks.
        /// </summary>
        private void InitializeComponent()
        {
            this._lvUsers = new System.Windows.Forms.ListView();
            this._privileges = new WireScan.Users.UserPrivilegesControl();
            this._btnAdd = new System.Windows.Forms.Button();
            this._btnEdit = new System.Windows.Forms.Button();
            this._btnDelete = new System.Windows.Forms.Button();
            this._btnSave = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _lvUsers
            // 
            this._lvUsers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this._lvUsers.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._lvUsers.HideSelection = false;
            this._lvUsers.Location = new System.Drawing.Point(12, 12);
            this._lvUsers.MultiSelect = false;
            this._lvUsers.Name = "_lvUsers";
            this._lvUsers.Size = new System.Drawing.Size(200, 515);
            this._lvUsers.TabIndex = 0;
            this._lvUsers.UseCompatibleStateImageBehavior = false;
            this._lvUsers.View = System.Windows.Forms.View.List;
            // 
            // _privileges
            // 
            this._privileges.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._privileges.Enabled = false;
            this._privileges.Location = new System.Drawing.Point(218, 12);
            this._privileges.Name = "_privileges";
            this._privileges.Size = new System.Drawing.Size(665, 515);
            this._privileges.TabIndex = 1;
            // 
            // _btnAdd
            // 
            this._btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnAdd.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._btnAdd.Image = global::WireScan.Properties.Resources.user_add;
            this._btnAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnAdd.Location = new System.Drawing.Point(12, 537);
            this._btnAdd.Name = "_btnAdd";
            this._btnAdd.Size = new System.Drawing.Size(109, 32);
            this._btnAdd.TabIndex = 2;
            this._btnAdd.Text = "Add";
            this._btnAdd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnAdd.UseVisualStyleBackColor = true;
            // 
            // _btnEdit
            // 
            this._btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnEdit.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._btnEdit.Image = global::WireScan.Properties.Resources.user_edit;
            this._btnEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnEdit.Location = new System.Drawing.Point(127, 537);
            this._btnEdit.Name = "_btnEdit";
            this._btnEdit.Size = new System.Drawing.Size(109, 32);
            this._btnEdit.TabIndex = 3;
            this._btnEdit.Text = "Edit";
            this._btnEdit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnEdit.UseVisualStyleBackColor = true;
            // 
            // _btnDelete
            // 
            this._btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnDelete.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._btnDelete.Image = global::WireScan.Properties.Resources.user_delete;
            this._btnDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnDelete.Location = new System.Drawing.Point(242, 537);
            this._btnDelete.Name = "_btnDelete";
            this._btnDelete.Size = new System.Drawing.Size(109, 32);
            this._btnDelete.TabIndex = 4;
            this._btnDelete.Text = "Delete";
            this._btnDelete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnDelete.UseVisualStyleBackColor = true;
            // 
            // _btnSave
            // 
            this._btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnSave.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold);
            this._btnSave.Image = global::WireScan.Properties.Resources.tick;
            this._btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnSave.Location = new System.Drawing.Point(659, 537);
            this._btnSave.Name = "_btnSave";
            this._btnSave.Size = new System.Drawing.Size(109, 32);
            this._btnSave.TabIndex = 5;
            this._btnSave.Text = "Save";
            this._btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnSave.UseVisualStyleBackColor = true;
            // 
            // _btnCancel
            // 
            this._btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold);
            this._btnCancel.Image = global::WireScan.Properties.Resources.cross;
            this._btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnCancel.Location = new System.Drawing.Point(774, 537);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(109, 32);
            this._btnCancel.TabIndex = 6;
            this._btnCancel.Text = "Cancel";
            this._btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // UserManagerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(895, 581);
            this.Controls.Add(this._lvUsers);
            this.Controls.Add(this._privileges);
            this.Controls.Add(this._btnAdd);
            this.Controls.Add(this._btnEdit);
            this.Controls.Add(this._btnDelete);
            this.Controls.Add(this._btnSave);
            this.Controls.Add(this._btnCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserManagerForm";
            this.ShowInTaskbar = false;
            this.Text = "User Manager";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ListView _lvUsers;
        private WireScan.Users.UserPrivilegesControl _privileges;
        private System.Windows.Forms.Button _btnAdd;
        private System.Windows.Forms.Button _btnEdit;
        private System.Windows.Forms.Button _btnDelete;
        private System.Windows.Forms.Button _btnSave;
        private System.Windows.Forms.Button _btnCancel;
    }
}
