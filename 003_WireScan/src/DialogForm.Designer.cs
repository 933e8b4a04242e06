namespace WireScan {
    partial class DialogForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogForm));
            this._btnDefaultsAll = new System.Windows.Forms.Button();
            this._btnSaveAll = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this._imageList = new System.Windows.Forms.ImageList(this.components);
            this._panel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // _btnDefaultsAll
            // 
            this._btnDefaultsAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnDefaultsAll.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnDefaultsAll.Image = global::WireScan.Properties.Resources.table_refresh;
            this._btnDefaultsAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnDefaultsAll.Location = new System.Drawing.Point(12, 488);
            this._btnDefaultsAll.Name = "_btnDefaultsAll";
            this._btnDefaultsAll.Size = new System.Drawing.Size(228, 32);
            this._btnDefaultsAll.TabIndex = 1;
            this._btnDefaultsAll.Text = "Defaults All";
            this._btnDefaultsAll.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnDefaultsAll.UseVisualStyleBackColor = true;
            this._btnDefaultsAll.Click += new System.EventHandler(this.OnResetDefaults);
            // 
            // _btnSaveAll
            // 
            this._btnSaveAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnSaveAll.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnSaveAll.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnSaveAll.Image = global::WireScan.Properties.Resources.tick;
            this._btnSaveAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnSaveAll.Location = new System.Drawing.Point(246, 488);
            this._btnSaveAll.Name = "_btnSaveAll";
            this._btnSaveAll.Size = new System.Drawing.Size(184, 32);
            this._btnSaveAll.TabIndex = 2;
            this._btnSaveAll.Text = "Save All";
            this._btnSaveAll.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnSaveAll.UseVisualStyleBackColor = true;
            this._btnSaveAll.Click += new System.EventHandler(this.OnApplySettings);
            // 
            // _btnCancel
            // 
            this._btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnCancel.Image = global::WireScan.Properties.Resources.cross;
            this._btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnCancel.Location = new System.Drawing.Point(436, 488);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(138, 32);
            this._btnCancel.TabIndex = 3;
            this._btnCancel.Text = "Cancel";
            this._btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // _imageList
            // 
            this._imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imageList.ImageStream")));
            // The stream is not in the .resx (Mono can't write one), so the two keyed images are
            // the blank placeholders.
            this._imageList.Images.AddRange(new System.Drawing.Image[] { global::WireScan.Properties.Resources.brick, global::WireScan.Properties.Resources.brick });
            this._imageList.TransparentColor = System.Drawing.Color.Transparent;
            this._imageList.Images.SetKeyName(0, "");
            this._imageList.Images.SetKeyName(1, "brick.png");
            // 
            // _panel
            // 
            this._panel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._panel.Location = new System.Drawing.Point(12, 12);
            this._panel.Name = "_panel";
            this._panel.Size = new System.Drawing.Size(562, 470);
            this._panel.TabIndex = 0;
            // 
            // DialogForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(586, 532);
            this.Controls.Add(this._panel);
            this.Controls.Add(this._btnDefaultsAll);
            this.Controls.Add(this._btnSaveAll);
            this.Controls.Add(this._btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "DialogForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DialogForm";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button _btnDefaultsAll;
        private System.Windows.Forms.Button _btnSaveAll;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.ImageList _imageList;
        private System.Windows.Forms.Panel _panel;
    }
}
