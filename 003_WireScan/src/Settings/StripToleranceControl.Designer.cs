namespace WireScan.Settings
{
    partial class StripToleranceControl
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Rows: strip length (SL) and wire splay (WS, upper limit only). The controller always
        /// shows and writes the wire width check off, so the WW row is hidden; it leaves the lower
        /// splay box out of its ranges and bindings and only writes back the value it read, so
        /// that box is hidden too, with a maximum of 255 so any device value survives the round
        /// trip.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.Label _lblMinus;
            System.Windows.Forms.Label _lblPlus;

            _lblMinus = new System.Windows.Forms.Label();
            _lblPlus = new System.Windows.Forms.Label();
            this._chkSL = new System.Windows.Forms.CheckBox();
            this._chkWS = new System.Windows.Forms.CheckBox();
            this._chkWW = new System.Windows.Forms.CheckBox();
            this._numSL1 = new System.Windows.Forms.NumericUpDown();
            this._numSL2 = new System.Windows.Forms.NumericUpDown();
            this._numWS1 = new System.Windows.Forms.NumericUpDown();
            this._numWS2 = new System.Windows.Forms.NumericUpDown();
            this._numWW1 = new System.Windows.Forms.NumericUpDown();
            this._numWW2 = new System.Windows.Forms.NumericUpDown();
            this._btnDefaults = new System.Windows.Forms.Button();
            this._btnAdvanced = new System.Windows.Forms.Button();
            this._btnApply = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this._numSL1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numSL2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numWS1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numWS2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numWW1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numWW2)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblMinus
            // 
            _lblMinus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            _lblMinus.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold);
            _lblMinus.Location = new System.Drawing.Point(194, 5);
            _lblMinus.Name = "_lblMinus";
            _lblMinus.Size = new System.Drawing.Size(123, 20);
            _lblMinus.TabIndex = 0;
            _lblMinus.Text = "(" + ((char)(160)) + "– )";
            _lblMinus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _lblPlus
            // 
            _lblPlus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            _lblPlus.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold);
            _lblPlus.Location = new System.Drawing.Point(323, 5);
            _lblPlus.Name = "_lblPlus";
            _lblPlus.Size = new System.Drawing.Size(123, 20);
            _lblPlus.TabIndex = 1;
            _lblPlus.Text = "( + )";
            _lblPlus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _chkSL
            // 
            this._chkSL.AutoSize = true;
            this._chkSL.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._chkSL.Location = new System.Drawing.Point(8, 35);
            this._chkSL.Name = "_chkSL";
            this._chkSL.Size = new System.Drawing.Size(15, 14);
            this._chkSL.TabIndex = 2;
            // 
            // _numSL1
            // 
            this._numSL1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._numSL1.Location = new System.Drawing.Point(194, 34);
            this._numSL1.Name = "_numSL1";
            this._numSL1.Size = new System.Drawing.Size(123, 26);
            this._numSL1.TabIndex = 3;
            this._numSL1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _numSL2
            // 
            this._numSL2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._numSL2.Location = new System.Drawing.Point(323, 34);
            this._numSL2.Name = "_numSL2";
            this._numSL2.Size = new System.Drawing.Size(123, 26);
            this._numSL2.TabIndex = 4;
            this._numSL2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _chkWS
            // 
            this._chkWS.AutoSize = true;
            this._chkWS.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._chkWS.Location = new System.Drawing.Point(8, 71);
            this._chkWS.Name = "_chkWS";
            this._chkWS.Size = new System.Drawing.Size(15, 14);
            this._chkWS.TabIndex = 5;
            // 
            // _numWS1
            // 
            this._numWS1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._numWS1.Location = new System.Drawing.Point(194, 70);
            this._numWS1.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this._numWS1.Name = "_numWS1";
            this._numWS1.Size = new System.Drawing.Size(123, 26);
            this._numWS1.TabIndex = 6;
            this._numWS1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._numWS1.Visible = false;
            // 
            // _numWS2
            // 
            this._numWS2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._numWS2.Location = new System.Drawing.Point(323, 70);
            this._numWS2.Name = "_numWS2";
            this._numWS2.Size = new System.Drawing.Size(123, 26);
            this._numWS2.TabIndex = 7;
            this._numWS2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _chkWW
            // 
            this._chkWW.AutoSize = true;
            this._chkWW.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._chkWW.Location = new System.Drawing.Point(8, 107);
            this._chkWW.Name = "_chkWW";
            this._chkWW.Size = new System.Drawing.Size(15, 14);
            this._chkWW.TabIndex = 8;
            this._chkWW.Visible = false;
            // 
            // _numWW1
            // 
            this._numWW1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._numWW1.Location = new System.Drawing.Point(194, 106);
            this._numWW1.Name = "_numWW1";
            this._numWW1.Size = new System.Drawing.Size(123, 26);
            this._numWW1.TabIndex = 9;
            this._numWW1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._numWW1.Visible = false;
            // 
            // _numWW2
            // 
            this._numWW2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._numWW2.Location = new System.Drawing.Point(323, 106);
            this._numWW2.Name = "_numWW2";
            this._numWW2.Size = new System.Drawing.Size(123, 26);
            this._numWW2.TabIndex = 10;
            this._numWW2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._numWW2.Visible = false;
            // 
            // _btnDefaults
            // 
            this._btnDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnDefaults.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._btnDefaults.Image = global::WireScan.Properties.Resources.table_refresh;
            this._btnDefaults.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnDefaults.Location = new System.Drawing.Point(3, 118);
            this._btnDefaults.Name = "_btnDefaults";
            this._btnDefaults.Size = new System.Drawing.Size(116, 32);
            this._btnDefaults.TabIndex = 11;
            this._btnDefaults.Text = "Defaults";
            this._btnDefaults.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnDefaults.UseVisualStyleBackColor = true;
            // 
            // _btnAdvanced
            // 
            this._btnAdvanced.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnAdvanced.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._btnAdvanced.Image = global::WireScan.Properties.Resources.wrench_orange;
            this._btnAdvanced.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnAdvanced.Location = new System.Drawing.Point(125, 118);
            this._btnAdvanced.Name = "_btnAdvanced";
            this._btnAdvanced.Size = new System.Drawing.Size(116, 32);
            this._btnAdvanced.TabIndex = 12;
            this._btnAdvanced.Text = "Advanced";
            this._btnAdvanced.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnAdvanced.UseVisualStyleBackColor = true;
            this._btnAdvanced.Click += new System.EventHandler(this.OnAdvanced);
            // 
            // _btnApply
            // 
            this._btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnApply.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._btnApply.Image = global::WireScan.Properties.Resources.lightning;
            this._btnApply.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnApply.Location = new System.Drawing.Point(361, 118);
            this._btnApply.Name = "_btnApply";
            this._btnApply.Size = new System.Drawing.Size(90, 32);
            this._btnApply.TabIndex = 13;
            this._btnApply.Text = "Apply";
            this._btnApply.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnApply.UseVisualStyleBackColor = true;
            // 
            // StripToleranceControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(_lblMinus);
            this.Controls.Add(_lblPlus);
            this.Controls.Add(this._chkSL);
            this.Controls.Add(this._numSL1);
            this.Controls.Add(this._numSL2);
            this.Controls.Add(this._chkWS);
            this.Controls.Add(this._numWS1);
            this.Controls.Add(this._numWS2);
            this.Controls.Add(this._chkWW);
            this.Controls.Add(this._numWW1);
            this.Controls.Add(this._numWW2);
            this.Controls.Add(this._btnDefaults);
            this.Controls.Add(this._btnAdvanced);
            this.Controls.Add(this._btnApply);
            this.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this.Name = "StripToleranceControl";
            this.Size = new System.Drawing.Size(454, 153);
            ((System.ComponentModel.ISupportInitialize)(this._numSL1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numSL2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numWS1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numWS2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numWW1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numWW2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckBox _chkSL;
        private System.Windows.Forms.CheckBox _chkWS;
        private System.Windows.Forms.CheckBox _chkWW;
        private System.Windows.Forms.NumericUpDown _numSL1;
        private System.Windows.Forms.NumericUpDown _numSL2;
        private System.Windows.Forms.NumericUpDown _numWS1;
        private System.Windows.Forms.NumericUpDown _numWS2;
        private System.Windows.Forms.NumericUpDown _numWW1;
        private System.Windows.Forms.NumericUpDown _numWW2;
        private System.Windows.Forms.Button _btnDefaults;
        private System.Windows.Forms.Button _btnAdvanced;
        private System.Windows.Forms.Button _btnApply;
    }
}
