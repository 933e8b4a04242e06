namespace WireScan {
    partial class AutoStepCcdForm {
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
            this._btnCover = new System.Windows.Forms.Button();
            this._btnUncover = new System.Windows.Forms.Button();
            this._imgCover = new System.Windows.Forms.Label();
            this._lblCoverCcd = new System.Windows.Forms.Label();
            this._lblUncoverCcd = new System.Windows.Forms.Label();
            this._imgUncover = new System.Windows.Forms.Label();
            this._btnCancel = new System.Windows.Forms.Button();
            this._btnRetrieve = new System.Windows.Forms.Button();
            this._numSeconds = new System.Windows.Forms.NumericUpDown();
            this._lblWaitSeconds = new System.Windows.Forms.Label();
            this._lblCoverNumber = new System.Windows.Forms.Label();
            this._lblUncoverNumber = new System.Windows.Forms.Label();
            this._rdoManual = new System.Windows.Forms.RadioButton();
            this._rdoAutomatic = new System.Windows.Forms.RadioButton();
            this._btnAuto = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this._numSeconds)).BeginInit();
            this.SuspendLayout();
            // 
            // _btnCover
            // 
            this._btnCover.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnCover.AutoSize = true;
            this._btnCover.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnCover.Location = new System.Drawing.Point(221, 57);
            this._btnCover.Name = "_btnCover";
            this._btnCover.Size = new System.Drawing.Size(48, 32);
            this._btnCover.TabIndex = 3;
            this._btnCover.Text = "OK";
            this._btnCover.UseVisualStyleBackColor = true;
            // 
            // _btnUncover
            // 
            this._btnUncover.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnUncover.AutoSize = true;
            this._btnUncover.Enabled = false;
            this._btnUncover.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnUncover.Location = new System.Drawing.Point(221, 95);
            this._btnUncover.Name = "_btnUncover";
            this._btnUncover.Size = new System.Drawing.Size(48, 32);
            this._btnUncover.TabIndex = 5;
            this._btnUncover.Text = "OK";
            this._btnUncover.UseVisualStyleBackColor = true;
            // 
            // _imgCover
            // 
            this._imgCover.AutoSize = true;
            this._imgCover.Image = global::WireScan.Properties.Resources.cross;
            this._imgCover.Location = new System.Drawing.Point(12, 68);
            this._imgCover.Name = "_imgCover";
            this._imgCover.Size = new System.Drawing.Size(28, 13);
            this._imgCover.TabIndex = 11;
            this._imgCover.Tag = " ";
            this._imgCover.Text = "       ";
            // 
            // _lblCoverCcd
            // 
            this._lblCoverCcd.AutoSize = true;
            this._lblCoverCcd.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblCoverCcd.Location = new System.Drawing.Point(46, 62);
            this._lblCoverCcd.Name = "_lblCoverCcd";
            this._lblCoverCcd.Size = new System.Drawing.Size(117, 22);
            this._lblCoverCcd.TabIndex = 2;
            this._lblCoverCcd.Text = "Cover the CCD";
            // 
            // _lblUncoverCcd
            // 
            this._lblUncoverCcd.AutoSize = true;
            this._lblUncoverCcd.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblUncoverCcd.Location = new System.Drawing.Point(46, 100);
            this._lblUncoverCcd.Name = "_lblUncoverCcd";
            this._lblUncoverCcd.Size = new System.Drawing.Size(133, 22);
            this._lblUncoverCcd.TabIndex = 4;
            this._lblUncoverCcd.Text = "Uncover the CCD";
            // 
            // _imgUncover
            // 
            this._imgUncover.AutoSize = true;
            this._imgUncover.Image = global::WireScan.Properties.Resources.cross;
            this._imgUncover.Location = new System.Drawing.Point(12, 106);
            this._imgUncover.Name = "_imgUncover";
            this._imgUncover.Size = new System.Drawing.Size(28, 13);
            this._imgUncover.TabIndex = 12;
            this._imgUncover.Tag = " ";
            this._imgUncover.Text = "       ";
            // 
            // _btnCancel
            // 
            this._btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnCancel.AutoSize = true;
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnCancel.Image = global::WireScan.Properties.Resources.cross;
            this._btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnCancel.Location = new System.Drawing.Point(199, 240);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(97, 32);
            this._btnCancel.TabIndex = 10;
            this._btnCancel.Text = "Cancel";
            this._btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // _btnRetrieve
            // 
            this._btnRetrieve.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnRetrieve.AutoSize = true;
            this._btnRetrieve.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnRetrieve.Enabled = false;
            this._btnRetrieve.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnRetrieve.Image = global::WireScan.Properties.Resources.page_go;
            this._btnRetrieve.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnRetrieve.Location = new System.Drawing.Point(45, 240);
            this._btnRetrieve.Name = "_btnRetrieve";
            this._btnRetrieve.Size = new System.Drawing.Size(148, 32);
            this._btnRetrieve.TabIndex = 9;
            this._btnRetrieve.Text = "Retrieve CCD";
            this._btnRetrieve.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnRetrieve.UseVisualStyleBackColor = true;
            // 
            // _numSeconds
            // 
            this._numSeconds.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._numSeconds.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._numSeconds.Location = new System.Drawing.Point(248, 7);
            this._numSeconds.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this._numSeconds.Name = "_numSeconds";
            this._numSeconds.Size = new System.Drawing.Size(48, 26);
            this._numSeconds.TabIndex = 1;
            this._numSeconds.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // _lblWaitSeconds
            // 
            this._lblWaitSeconds.AutoSize = true;
            this._lblWaitSeconds.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblWaitSeconds.Location = new System.Drawing.Point(11, 9);
            this._lblWaitSeconds.Name = "_lblWaitSeconds";
            this._lblWaitSeconds.Size = new System.Drawing.Size(126, 22);
            this._lblWaitSeconds.TabIndex = 0;
            this._lblWaitSeconds.Text = "Seconds to Wait";
            // 
            // _lblCoverNumber
            // 
            this._lblCoverNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._lblCoverNumber.AutoSize = true;
            this._lblCoverNumber.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblCoverNumber.Location = new System.Drawing.Point(278, 62);
            this._lblCoverNumber.Name = "_lblCoverNumber";
            this._lblCoverNumber.Size = new System.Drawing.Size(18, 22);
            this._lblCoverNumber.TabIndex = 13;
            this._lblCoverNumber.Text = "0";
            // 
            // _lblUncoverNumber
            // 
            this._lblUncoverNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._lblUncoverNumber.AutoSize = true;
            this._lblUncoverNumber.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblUncoverNumber.Location = new System.Drawing.Point(278, 100);
            this._lblUncoverNumber.Name = "_lblUncoverNumber";
            this._lblUncoverNumber.Size = new System.Drawing.Size(18, 22);
            this._lblUncoverNumber.TabIndex = 14;
            this._lblUncoverNumber.Text = "0";
            // 
            // _rdoManual
            // 
            this._rdoManual.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._rdoManual.AutoSize = true;
            this._rdoManual.Checked = true;
            this._rdoManual.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._rdoManual.Location = new System.Drawing.Point(45, 149);
            this._rdoManual.Name = "_rdoManual";
            this._rdoManual.Size = new System.Drawing.Size(75, 26);
            this._rdoManual.TabIndex = 6;
            this._rdoManual.TabStop = true;
            this._rdoManual.Text = "Manual";
            this._rdoManual.UseVisualStyleBackColor = true;
            // 
            // _rdoAutomatic
            // 
            this._rdoAutomatic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._rdoAutomatic.AutoSize = true;
            this._rdoAutomatic.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._rdoAutomatic.Location = new System.Drawing.Point(142, 149);
            this._rdoAutomatic.Name = "_rdoAutomatic";
            this._rdoAutomatic.Size = new System.Drawing.Size(100, 26);
            this._rdoAutomatic.TabIndex = 7;
            this._rdoAutomatic.Text = "Automatic";
            this._rdoAutomatic.UseVisualStyleBackColor = true;
            // 
            // _btnAuto
            // 
            this._btnAuto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnAuto.AutoSize = true;
            this._btnAuto.Enabled = false;
            this._btnAuto.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnAuto.Location = new System.Drawing.Point(248, 146);
            this._btnAuto.Name = "_btnAuto";
            this._btnAuto.Size = new System.Drawing.Size(48, 32);
            this._btnAuto.TabIndex = 8;
            this._btnAuto.Text = "OK";
            this._btnAuto.UseVisualStyleBackColor = true;
            // 
            // AutoStepCcdForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(308, 284);
            this.Controls.Add(this._btnAuto);
            this.Controls.Add(this._rdoAutomatic);
            this.Controls.Add(this._rdoManual);
            this.Controls.Add(this._lblUncoverNumber);
            this.Controls.Add(this._lblCoverNumber);
            this.Controls.Add(this._lblWaitSeconds);
            this.Controls.Add(this._numSeconds);
            this.Controls.Add(this._btnRetrieve);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._lblUncoverCcd);
            this.Controls.Add(this._imgUncover);
            this.Controls.Add(this._btnUncover);
            this.Controls.Add(this._lblCoverCcd);
            this.Controls.Add(this._imgCover);
            this.Controls.Add(this._btnCover);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "AutoStepCcdForm";
            this.Text = "Auto Step CCD";
            ((System.ComponentModel.ISupportInitialize)(this._numSeconds)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label _imgCover;
        private System.Windows.Forms.Label _lblCoverCcd;
        private System.Windows.Forms.Label _lblUncoverCcd;
        private System.Windows.Forms.Label _imgUncover;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.Button _btnRetrieve;
        private System.Windows.Forms.Button _btnCover;
        private System.Windows.Forms.Button _btnUncover;
        private System.Windows.Forms.NumericUpDown _numSeconds;
        private System.Windows.Forms.Label _lblWaitSeconds;
        private System.Windows.Forms.Label _lblCoverNumber;
        private System.Windows.Forms.Label _lblUncoverNumber;
        private System.Windows.Forms.RadioButton _rdoManual;
        private System.Windows.Forms.RadioButton _rdoAutomatic;
        private System.Windows.Forms.Button _btnAuto;
    }
}
