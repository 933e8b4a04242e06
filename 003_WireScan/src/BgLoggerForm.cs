/*
 * Edits the background logger settings held in Program.Settings. The constructor copies the path,
 * split count, reuse flag and enabled flag into the controls. When the form is hidden,
 * OnVisibleChanged writes those values back and calls Settings.Save. The path box is read-only, so
 * the path changes only through OnBrowse's save dialog.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;
using Talrenix.Utilities;

namespace WireScan
{
	public class BgLoggerForm : Form, ITranslatable
	{
		private IContainer components;
		private CheckBox _chkEnabled;
		private Button _btnClose;
		private Label _lblLogPath;
		private TextBox _txtPath;
		private Button _btnBrowse;
		private CheckBox _chkReuse;
		private NumericUpDown _numberSplit;
		private Label _lblSplit;

		public BgLoggerForm()
		{
			// Must run first, because it creates the controls that the next lines fill.
			InitializeComponent();
			_chkEnabled.Checked = Program.Settings.UseBgLogger;
			_txtPath.Text = Program.Settings.BgLoggerPath;
			_chkReuse.Checked = Program.Settings.BgCycle;
			// BgSplit must lie within 500 to 10000, the range set in InitializeComponent, or
			// NumericUpDown throws ArgumentOutOfRangeException.
			_numberSplit.Value = Program.Settings.BgSplit;

			_btnBrowse.Click += OnBrowse;
			VisibleChanged += OnVisibleChanged;

			Translate(Program.RM, ResourceManager.CultureInfo);
		}

		private void OnVisibleChanged(object sender, EventArgs e)
		{
			// VisibleChanged also fires when the form is shown, so only hiding saves.
			if (!Visible)
			{
				Program.Settings.BgLoggerPath = _txtPath.Text;
				Program.Settings.BgSplit = (int)_numberSplit.Value;
				Program.Settings.BgCycle = _chkReuse.Checked;
				Program.Settings.UseBgLogger = _chkEnabled.Checked;
				Program.Settings.Save();
			}
		}

		private void OnBrowse(object sender, EventArgs e)
		{
			string s = ".csv";
			// The ".csv" in s serves as both the filter pattern and the last argument to
			// ModifyDialog.
			Program.ModifyDialog(Program.SaveFileDialog, DialogType.None, "Comma Seperated Value|*" + s, s);
			if (Program.SaveFileDialog.ShowDialog() == DialogResult.OK)
			{
				// Cancelling the dialog keeps the current path.
				_txtPath.Text = Program.SaveFileDialog.FileName;
			}
		}

		public void Translate(ResourceManager resources, CultureInfo culture)
		{
			_btnBrowse.Text = resources.GetString("BgL_Browse", culture);
			_btnClose.Text = resources.GetString("BgL_Close");
			_chkEnabled.Text = resources.GetString("BgL_Enabled");
			_chkReuse.Text = resources.GetString("BgL_Reuse");
			_lblLogPath.Text = resources.GetString("BgL_LogPath");
			_lblSplit.Text = resources.GetString("BgL_Split");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			_chkEnabled = new System.Windows.Forms.CheckBox();
			_btnClose = new System.Windows.Forms.Button();
			_lblLogPath = new System.Windows.Forms.Label();
			_txtPath = new System.Windows.Forms.TextBox();
			_btnBrowse = new System.Windows.Forms.Button();
			_chkReuse = new System.Windows.Forms.CheckBox();
			_numberSplit = new System.Windows.Forms.NumericUpDown();
			_lblSplit = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(_numberSplit)).BeginInit();
			this.SuspendLayout();
			// 
			// _chkEnabled
			// 
			_chkEnabled.AutoSize = true;
			_chkEnabled.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			_chkEnabled.Location = new System.Drawing.Point(15, 59);
			_chkEnabled.Name = "_chkEnabled";
			_chkEnabled.Size = new System.Drawing.Size(72, 22);
			_chkEnabled.TabIndex = 3;
			_chkEnabled.Text = "Enabled";
			_chkEnabled.UseVisualStyleBackColor = true;
			// 
			// _btnClose
			// 
			_btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			_btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			_btnClose.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			_btnClose.Image = global::WireScan.Properties.Resources.tick;
			_btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			_btnClose.Location = new System.Drawing.Point(292, 150);
			_btnClose.Name = "_btnClose";
			_btnClose.Size = new System.Drawing.Size(100, 28);
			_btnClose.TabIndex = 7;
			_btnClose.Text = "Close";
			_btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			_btnClose.UseVisualStyleBackColor = true;
			// 
			// _lblLogPath
			// 
			_lblLogPath.AutoSize = true;
			_lblLogPath.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			_lblLogPath.Location = new System.Drawing.Point(12, 17);
			_lblLogPath.Name = "_lblLogPath";
			_lblLogPath.Size = new System.Drawing.Size(64, 18);
			_lblLogPath.TabIndex = 0;
			_lblLogPath.Text = "Log path:";
			// 
			// _txtPath
			// 
			_txtPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			_txtPath.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			_txtPath.Location = new System.Drawing.Point(82, 14);
			_txtPath.Name = "_txtPath";
			_txtPath.ReadOnly = true;
			_txtPath.Size = new System.Drawing.Size(204, 23);
			_txtPath.TabIndex = 1;
			// 
			// _btnBrowse
			// 
			_btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			_btnBrowse.AutoSize = true;
			_btnBrowse.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			_btnBrowse.Image = global::WireScan.Properties.Resources.chart_line_edit;
			_btnBrowse.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			_btnBrowse.Location = new System.Drawing.Point(292, 12);
			_btnBrowse.Name = "_btnBrowse";
			_btnBrowse.Size = new System.Drawing.Size(100, 28);
			_btnBrowse.TabIndex = 2;
			_btnBrowse.Text = "Browse ...";
			_btnBrowse.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			_btnBrowse.UseVisualStyleBackColor = true;
			// 
			// _chkReuse
			// 
			_chkReuse.AutoSize = true;
			_chkReuse.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			_chkReuse.Location = new System.Drawing.Point(15, 87);
			_chkReuse.Name = "_chkReuse";
			_chkReuse.Size = new System.Drawing.Size(142, 22);
			_chkReuse.TabIndex = 4;
			_chkReuse.Text = "Reuse and cycle file";
			_chkReuse.UseVisualStyleBackColor = true;
			// 
			// _numberSplit
			// 
			_numberSplit.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			_numberSplit.Location = new System.Drawing.Point(126, 114);
			_numberSplit.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			_numberSplit.Minimum = new decimal(new int[] {
            500,
            0,
            0,
            0});
			_numberSplit.Name = "_numberSplit";
			_numberSplit.Size = new System.Drawing.Size(79, 23);
			_numberSplit.TabIndex = 6;
			_numberSplit.Value = new decimal(new int[] {
            5000,
            0,
            0,
            0});
			// 
			// _lblSplit
			// 
			_lblSplit.AutoSize = true;
			_lblSplit.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			_lblSplit.Location = new System.Drawing.Point(12, 116);
			_lblSplit.Name = "_lblSplit";
			_lblSplit.Size = new System.Drawing.Size(85, 18);
			_lblSplit.TabIndex = 5;
			_lblSplit.Text = "Split/cycle at";
			// 
			// BgLoggerForm
			// 
			this.AcceptButton = _btnClose;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = _btnClose;
			this.ClientSize = new System.Drawing.Size(404, 189);
			this.Controls.Add(_lblSplit);
			this.Controls.Add(_numberSplit);
			this.Controls.Add(_chkReuse);
			this.Controls.Add(_btnBrowse);
			this.Controls.Add(_txtPath);
			this.Controls.Add(_lblLogPath);
			this.Controls.Add(_btnClose);
			this.Controls.Add(_chkEnabled);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "BgLoggerForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Error Logger Settings";
			((System.ComponentModel.ISupportInitialize)(_numberSplit)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
