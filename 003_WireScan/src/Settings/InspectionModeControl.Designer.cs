namespace WireScan.Settings
{
    partial class InspectionModeControl
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// The four radio buttons share this control as their container, so they form one group.
        /// Their texts come from the controller.
        /// </summary>
        private void InitializeComponent()
        {
            this._rdoSealStrip = new System.Windows.Forms.RadioButton();
            this._rdoSeal = new System.Windows.Forms.RadioButton();
            this._rdoStrip = new System.Windows.Forms.RadioButton();
            this._rdoSlug = new System.Windows.Forms.RadioButton();
            this._btnDefaults = new System.Windows.Forms.Button();
            this._btnApply = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _rdoSealStrip
            // 
            this._rdoSealStrip.AutoSize = true;
            this._rdoSealStrip.Checked = true;
            this._rdoSealStrip.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._rdoSealStrip.Location = new System.Drawing.Point(8, 10);
            this._rdoSealStrip.Name = "_rdoSealStrip";
            this._rdoSealStrip.Size = new System.Drawing.Size(120, 26);
            this._rdoSealStrip.TabIndex = 0;
            this._rdoSealStrip.TabStop = true;
            this._rdoSealStrip.Text = "Seal && Strip";
            this._rdoSealStrip.UseVisualStyleBackColor = true;
            // 
            // _rdoSeal
            // 
            this._rdoSeal.AutoSize = true;
            this._rdoSeal.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._rdoSeal.Location = new System.Drawing.Point(8, 42);
            this._rdoSeal.Name = "_rdoSeal";
            this._rdoSeal.Size = new System.Drawing.Size(100, 26);
            this._rdoSeal.TabIndex = 1;
            this._rdoSeal.Text = "Seal Only";
            this._rdoSeal.UseVisualStyleBackColor = true;
            // 
            // _rdoStrip
            // 
            this._rdoStrip.AutoSize = true;
            this._rdoStrip.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._rdoStrip.Location = new System.Drawing.Point(8, 74);
            this._rdoStrip.Name = "_rdoStrip";
            this._rdoStrip.Size = new System.Drawing.Size(110, 26);
            this._rdoStrip.TabIndex = 2;
            this._rdoStrip.Text = "Over Length";
            this._rdoStrip.UseVisualStyleBackColor = true;
            // 
            // _rdoSlug
            // 
            this._rdoSlug.AutoSize = true;
            this._rdoSlug.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._rdoSlug.Location = new System.Drawing.Point(8, 106);
            this._rdoSlug.Name = "_rdoSlug";
            this._rdoSlug.Size = new System.Drawing.Size(110, 26);
            this._rdoSlug.TabIndex = 3;
            this._rdoSlug.Text = "Partial Strip";
            this._rdoSlug.UseVisualStyleBackColor = true;
            // 
            // _btnDefaults
            // 
            this._btnDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnDefaults.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._btnDefaults.Image = global::WireScan.Properties.Resources.table_refresh;
            this._btnDefaults.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnDefaults.Location = new System.Drawing.Point(3, 148);
            this._btnDefaults.Name = "_btnDefaults";
            this._btnDefaults.Size = new System.Drawing.Size(116, 32);
            this._btnDefaults.TabIndex = 4;
            this._btnDefaults.Text = "Defaults";
            this._btnDefaults.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnDefaults.UseVisualStyleBackColor = true;
            // 
            // _btnApply
            // 
            this._btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnApply.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._btnApply.Image = global::WireScan.Properties.Resources.lightning;
            this._btnApply.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnApply.Location = new System.Drawing.Point(361, 148);
            this._btnApply.Name = "_btnApply";
            this._btnApply.Size = new System.Drawing.Size(90, 32);
            this._btnApply.TabIndex = 5;
            this._btnApply.Text = "Apply";
            this._btnApply.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnApply.UseVisualStyleBackColor = true;
            // 
            // InspectionModeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this._rdoSealStrip);
            this.Controls.Add(this._rdoSeal);
            this.Controls.Add(this._rdoStrip);
            this.Controls.Add(this._rdoSlug);
            this.Controls.Add(this._btnDefaults);
            this.Controls.Add(this._btnApply);
            this.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this.Name = "InspectionModeControl";
            this.Size = new System.Drawing.Size(454, 183);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.RadioButton _rdoSealStrip;
        private System.Windows.Forms.RadioButton _rdoSeal;
        private System.Windows.Forms.RadioButton _rdoStrip;
        private System.Windows.Forms.RadioButton _rdoSlug;
        private System.Windows.Forms.Button _btnDefaults;
        private System.Windows.Forms.Button _btnApply;
    }
}
