using System.Windows.Forms;

namespace WireScan
{
    partial class LogExporterForm
	{
		private System.ComponentModel.IContainer components;
        private TextBox _txtSource;
        private Label _lblSource;
        private Button _btnBrowseSource;
        private Label _lblDestination;
        private TextBox _txtDestination;
        private ProgressBar _progress;
        private Button _btnBrowseDestination;
		private Button _btnClose;
		private Button _btnExport;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this._txtSource = new System.Windows.Forms.TextBox();
			this._lblSource = new System.Windows.Forms.Label();
			this._btnBrowseSource = new System.Windows.Forms.Button();
			this._lblDestination = new System.Windows.Forms.Label();
			this._txtDestination = new System.Windows.Forms.TextBox();
			this._progress = new System.Windows.Forms.ProgressBar();
			this._btnBrowseDestination = new System.Windows.Forms.Button();
			this._btnClose = new System.Windows.Forms.Button();
			this._btnExport = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// _txtSource
			// 
			this._txtSource.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._txtSource.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._txtSource.Location = new System.Drawing.Point(12, 34);
			this._txtSource.Name = "_txtSource";
			this._txtSource.ReadOnly = true;
			this._txtSource.Size = new System.Drawing.Size(354, 23);
			this._txtSource.TabIndex = 1;
			// 
			// _lblSource
			// 
			this._lblSource.AutoSize = true;
			this._lblSource.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._lblSource.Location = new System.Drawing.Point(12, 9);
			this._lblSource.Name = "_lblSource";
			this._lblSource.Size = new System.Drawing.Size(125, 22);
			this._lblSource.TabIndex = 0;
			this._lblSource.Text = "Source Log File:";
			// 
			// _btnBrowseSource
			// 
			this._btnBrowseSource.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._btnBrowseSource.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._btnBrowseSource.Image = global::WireScan.Properties.Resources.book_open;
			this._btnBrowseSource.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this._btnBrowseSource.Location = new System.Drawing.Point(372, 29);
			this._btnBrowseSource.Name = "_btnBrowseSource";
			this._btnBrowseSource.Size = new System.Drawing.Size(138, 32);
			this._btnBrowseSource.TabIndex = 2;
			this._btnBrowseSource.Text = "Browse ...";
			this._btnBrowseSource.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this._btnBrowseSource.UseVisualStyleBackColor = true;
			this._btnBrowseSource.Click += new System.EventHandler(this.OnBrowseSource);
			// 
			// _lblDestination
			// 
			this._lblDestination.AutoSize = true;
			this._lblDestination.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._lblDestination.Location = new System.Drawing.Point(12, 72);
			this._lblDestination.Name = "_lblDestination";
			this._lblDestination.Size = new System.Drawing.Size(159, 22);
			this._lblDestination.TabIndex = 3;
			this._lblDestination.Text = "Destination CSV File:";
			// 
			// _txtDestination
			// 
			this._txtDestination.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._txtDestination.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._txtDestination.Location = new System.Drawing.Point(12, 97);
			this._txtDestination.Name = "_txtDestination";
			this._txtDestination.ReadOnly = true;
			this._txtDestination.Size = new System.Drawing.Size(354, 23);
			this._txtDestination.TabIndex = 4;
			// 
			// _progress
			// 
			this._progress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._progress.Location = new System.Drawing.Point(12, 194);
			this._progress.Name = "_progress";
			this._progress.Size = new System.Drawing.Size(498, 23);
			this._progress.TabIndex = 6;
			// 
			// _btnBrowseDestination
			// 
			this._btnBrowseDestination.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._btnBrowseDestination.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._btnBrowseDestination.Image = global::WireScan.Properties.Resources.book_add;
			this._btnBrowseDestination.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this._btnBrowseDestination.Location = new System.Drawing.Point(372, 92);
			this._btnBrowseDestination.Name = "_btnBrowseDestination";
			this._btnBrowseDestination.Size = new System.Drawing.Size(138, 32);
			this._btnBrowseDestination.TabIndex = 5;
			this._btnBrowseDestination.Text = "Browse ...";
			this._btnBrowseDestination.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this._btnBrowseDestination.UseVisualStyleBackColor = true;
			this._btnBrowseDestination.Click += new System.EventHandler(this.OnBrowseDestination);
			// 
			// _btnClose
			// 
			this._btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._btnClose.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._btnClose.Image = global::WireScan.Properties.Resources.cross;
			this._btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this._btnClose.Location = new System.Drawing.Point(372, 223);
			this._btnClose.Name = "_btnClose";
			this._btnClose.Size = new System.Drawing.Size(138, 32);
			this._btnClose.TabIndex = 8;
			this._btnClose.Text = "Close";
			this._btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this._btnClose.UseVisualStyleBackColor = true;
			// 
			// _btnExport
			// 
			this._btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._btnExport.Enabled = false;
			this._btnExport.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._btnExport.Image = global::WireScan.Properties.Resources.lightning;
			this._btnExport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this._btnExport.Location = new System.Drawing.Point(228, 223);
			this._btnExport.Name = "_btnExport";
			this._btnExport.Size = new System.Drawing.Size(138, 32);
			this._btnExport.TabIndex = 7;
			this._btnExport.Text = "Export";
			this._btnExport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this._btnExport.UseVisualStyleBackColor = true;
			this._btnExport.Click += new System.EventHandler(this.OnExport);
			// 
			// LogExporterForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this._btnClose;
			this.ClientSize = new System.Drawing.Size(522, 267);
			this.Controls.Add(this._btnExport);
			this.Controls.Add(this._btnClose);
			this.Controls.Add(this._btnBrowseDestination);
			this.Controls.Add(this._progress);
			this.Controls.Add(this._lblDestination);
			this.Controls.Add(this._txtDestination);
			this.Controls.Add(this._btnBrowseSource);
			this.Controls.Add(this._lblSource);
			this.Controls.Add(this._txtSource);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "LogExporterForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Log Exporter";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
