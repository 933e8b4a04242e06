/*
 * Lays out a slug tolerance grid and binds it to a SlugToleranceController built over an LpaSet.
 * Each row pairs a check box with two numeric boxes. The first box sits under the minus label and
 * the second under the plus label. From top to bottom the rows are SW, SL, SP and WP, and a WW row
 * is created but hidden. Translation goes through the controller, and the Advanced button opens a
 * modal dialog on the controller's LpaSet.
 */
using System;
using System.Windows.Forms;
using Talrenix.Lpa.Controller;
using Talrenix.Lpa.Library;
using Talrenix.Utilities;

namespace WireScan.Settings
{
	public class SlugToleranceControl : UserControl, ILpaController, ITranslatable
	{
		private SlugToleranceController	_c;

		#region ILpaController
		public Controller Controller { get { return _c; } }
		#endregion

		#region Construction
		public SlugToleranceControl(LpaSet set)
        {
            InitializeComponent();

			// The designer controls are created before the controller receives this control.
			_c = new SlugToleranceController(set, this);
        }
		#endregion

		#region ITranslatable
		public void Translate(ResourceManager resources, System.Globalization.CultureInfo culture)
		{
			_c.Translate(resources, culture);
		}
		#endregion

		#region UI methods
		private void OnAdvanced(object sender, EventArgs e)
		{
			using (AdvancedWireSettingsForm dlg = new AdvancedWireSettingsForm(_c.LpaSet))
			{
				// Center the options dialog in the parent form
				dlg.StartPosition = FormStartPosition.CenterParent;
				// The dialog result is not checked, so nothing here is refreshed after it closes.
				dlg.ShowDialog();
			}
		}

		private void OnHelp(object sender, EventArgs e)
		{
		}

		private void _chkSP_CheckedChanged(object sender, EventArgs e)
		{
		}

		private void _numSP1_ValueChanged(object sender, EventArgs e)
		{
		}

		private void _numSP2_ValueChanged(object sender, EventArgs e)
		{
		}

		private void _chkWP_CheckedChanged(object sender, EventArgs e)
		{
		}

		private void _numWP1_ValueChanged(object sender, EventArgs e)
		{
		}

		private void _numWP2_ValueChanged(object sender, EventArgs e)
		{
		}

		private void SlugToleranceControl_Load(object sender, EventArgs e)
		{
		}
		#endregion

		#region Construction and Destruction
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// InitializeComponent never assigns components, so this check keeps Dispose from
			// failing on null.
			if (disposing && (components != null))
				components.Dispose();
			
			base.Dispose(disposing);
		}

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		protected void InitializeComponent()
		{
			this._chkSW = new System.Windows.Forms.CheckBox();
			this._chkSP = new System.Windows.Forms.CheckBox();
			this._chkWP = new System.Windows.Forms.CheckBox();
			this._chkWW = new System.Windows.Forms.CheckBox();
			this._chkSL = new System.Windows.Forms.CheckBox();
			this._btnDefaults = new System.Windows.Forms.Button();
			this._btnApply = new System.Windows.Forms.Button();
			this._btnAdvanced = new System.Windows.Forms.Button();
			this._numSP2 = new System.Windows.Forms.NumericUpDown();
			this._numSW2 = new System.Windows.Forms.NumericUpDown();
			this._numWP2 = new System.Windows.Forms.NumericUpDown();
			this._numWW2 = new System.Windows.Forms.NumericUpDown();
			this._numSL2 = new System.Windows.Forms.NumericUpDown();
			this._numSL1 = new System.Windows.Forms.NumericUpDown();
			this._numWW1 = new System.Windows.Forms.NumericUpDown();
			this._numWP1 = new System.Windows.Forms.NumericUpDown();
			this._numSW1 = new System.Windows.Forms.NumericUpDown();
			this._numSP1 = new System.Windows.Forms.NumericUpDown();
			System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this._numSP2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._numSW2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._numWP2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._numWW2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._numSL2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._numSL1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._numWW1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._numWP1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._numSW1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._numSP1)).BeginInit();
			this.SuspendLayout();
			// 
			// label2
			// 
			label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			label2.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label2.Location = new System.Drawing.Point(215, 5);
			label2.Name = "_lblMinus";
			label2.Size = new System.Drawing.Size(123, 20);
			label2.TabIndex = 0;
			label2.Text = "(\u00A0– )";
			label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label1
			// 
			label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			label1.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label1.Location = new System.Drawing.Point(344, 5);
			label1.Name = "_lblPlus";
			label1.Size = new System.Drawing.Size(123, 20);
			label1.TabIndex = 1;
			label1.Text = "( + )";
			label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// _chkSW
			// 
			this._chkSW.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this._chkSW.AutoSize = true;
			this._chkSW.Checked = true;
			this._chkSW.CheckState = System.Windows.Forms.CheckState.Checked;
			this._chkSW.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._chkSW.Location = new System.Drawing.Point(8, 42);
			this._chkSW.Name = "_chkSW";
			this._chkSW.Size = new System.Drawing.Size(15, 14);
			this._chkSW.TabIndex = 2;
			// 
			// _chkSP
			// 
			this._chkSP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this._chkSP.AutoSize = true;
			this._chkSP.Checked = true;
			this._chkSP.CheckState = System.Windows.Forms.CheckState.Checked;
			this._chkSP.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._chkSP.Location = new System.Drawing.Point(8, 115);
			this._chkSP.Name = "_chkSP";
			this._chkSP.Size = new System.Drawing.Size(15, 14);
			this._chkSP.TabIndex = 11;
			this._chkSP.CheckedChanged += new System.EventHandler(this._chkSP_CheckedChanged);
			// 
			// _chkWP
			// 
			this._chkWP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this._chkWP.AutoSize = true;
			this._chkWP.Checked = true;
			this._chkWP.CheckState = System.Windows.Forms.CheckState.Checked;
			this._chkWP.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._chkWP.Location = new System.Drawing.Point(8, 152);
			this._chkWP.Name = "_chkWP";
			this._chkWP.Size = new System.Drawing.Size(15, 14);
			this._chkWP.TabIndex = 14;
			this._chkWP.CheckedChanged += new System.EventHandler(this._chkWP_CheckedChanged);
			// 
			// _chkWW
			// 
			this._chkWW.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this._chkWW.AutoSize = true;
			this._chkWW.Checked = true;
			this._chkWW.CheckState = System.Windows.Forms.CheckState.Checked;
			this._chkWW.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._chkWW.Location = new System.Drawing.Point(8, 246);
			this._chkWW.Name = "_chkWW";
			this._chkWW.Size = new System.Drawing.Size(15, 14);
			this._chkWW.TabIndex = 5;
			this._chkWW.Visible = false;
			// 
			// _chkSL
			// 
			this._chkSL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this._chkSL.AutoSize = true;
			this._chkSL.Checked = true;
			this._chkSL.CheckState = System.Windows.Forms.CheckState.Checked;
			this._chkSL.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._chkSL.Location = new System.Drawing.Point(8, 78);
			this._chkSL.Name = "_chkSL";
			this._chkSL.Size = new System.Drawing.Size(15, 14);
			this._chkSL.TabIndex = 8;
			// 
			// _btnDefaults
			// 
			this._btnDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this._btnDefaults.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._btnDefaults.Image = WireScan.Properties.Resources.table_refresh;
			this._btnDefaults.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this._btnDefaults.Location = new System.Drawing.Point(3, 297);
			this._btnDefaults.Name = "_btnDefaults";
			this._btnDefaults.Size = new System.Drawing.Size(116, 32);
			this._btnDefaults.TabIndex = 17;
			this._btnDefaults.Text = "Defaults";
			this._btnDefaults.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this._btnDefaults.UseVisualStyleBackColor = true;
			// 
			// _btnApply
			// 
			this._btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._btnApply.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._btnApply.Image = WireScan.Properties.Resources.lightning;
			this._btnApply.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this._btnApply.Location = new System.Drawing.Point(382, 297);
			this._btnApply.Name = "_btnApply";
			this._btnApply.Size = new System.Drawing.Size(90, 32);
			this._btnApply.TabIndex = 19;
			this._btnApply.Text = "Apply";
			this._btnApply.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this._btnApply.UseVisualStyleBackColor = true;
			// 
			// _btnAdvanced
			// 
			this._btnAdvanced.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this._btnAdvanced.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._btnAdvanced.Image = WireScan.Properties.Resources.wrench_orange;
			this._btnAdvanced.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this._btnAdvanced.Location = new System.Drawing.Point(125, 297);
			this._btnAdvanced.Name = "_btnAdvanced";
			this._btnAdvanced.Size = new System.Drawing.Size(116, 32);
			this._btnAdvanced.TabIndex = 18;
			this._btnAdvanced.Text = "Advanced";
			this._btnAdvanced.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this._btnAdvanced.UseVisualStyleBackColor = true;
			this._btnAdvanced.Click += new System.EventHandler(this.OnAdvanced);
			// 
			// _numSP2
			// 
			this._numSP2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._numSP2.Location = new System.Drawing.Point(344, 108);
			this._numSP2.Name = "_numSP2";
			this._numSP2.Size = new System.Drawing.Size(123, 26);
			this._numSP2.TabIndex = 13;
			this._numSP2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this._numSP2.ValueChanged += new System.EventHandler(this._numSP2_ValueChanged);
			// 
			// _numSW2
			// 
			this._numSW2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._numSW2.Location = new System.Drawing.Point(344, 35);
			this._numSW2.Name = "_numSW2";
			this._numSW2.Size = new System.Drawing.Size(123, 26);
			this._numSW2.TabIndex = 4;
			this._numSW2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// _numWP2
			// 
			this._numWP2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._numWP2.Location = new System.Drawing.Point(344, 145);
			this._numWP2.Name = "_numWP2";
			this._numWP2.Size = new System.Drawing.Size(123, 26);
			this._numWP2.TabIndex = 16;
			this._numWP2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this._numWP2.ValueChanged += new System.EventHandler(this._numWP2_ValueChanged);
			// 
			// _numWW2
			// 
			this._numWW2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._numWW2.Location = new System.Drawing.Point(344, 239);
			this._numWW2.Name = "_numWW2";
			this._numWW2.Size = new System.Drawing.Size(123, 26);
			this._numWW2.TabIndex = 7;
			this._numWW2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this._numWW2.Visible = false;
			// 
			// _numSL2
			// 
			this._numSL2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._numSL2.Location = new System.Drawing.Point(344, 71);
			this._numSL2.Name = "_numSL2";
			this._numSL2.Size = new System.Drawing.Size(123, 26);
			this._numSL2.TabIndex = 10;
			this._numSL2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// _numSL1
			// 
			this._numSL1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._numSL1.Location = new System.Drawing.Point(215, 71);
			this._numSL1.Name = "_numSL1";
			this._numSL1.Size = new System.Drawing.Size(123, 26);
			this._numSL1.TabIndex = 9;
			this._numSL1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// _numWW1
			// 
			this._numWW1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._numWW1.Location = new System.Drawing.Point(215, 239);
			this._numWW1.Name = "_numWW1";
			this._numWW1.Size = new System.Drawing.Size(123, 26);
			this._numWW1.TabIndex = 6;
			this._numWW1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this._numWW1.Visible = false;
			// 
			// _numWP1
			// 
			this._numWP1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._numWP1.Location = new System.Drawing.Point(215, 145);
			this._numWP1.Name = "_numWP1";
			this._numWP1.Size = new System.Drawing.Size(123, 26);
			this._numWP1.TabIndex = 15;
			this._numWP1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this._numWP1.ValueChanged += new System.EventHandler(this._numWP1_ValueChanged);
			// 
			// _numSW1
			// 
			this._numSW1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._numSW1.Location = new System.Drawing.Point(215, 35);
			this._numSW1.Name = "_numSW1";
			this._numSW1.Size = new System.Drawing.Size(123, 26);
			this._numSW1.TabIndex = 3;
			this._numSW1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// _numSP1
			// 
			this._numSP1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._numSP1.Location = new System.Drawing.Point(215, 108);
			this._numSP1.Name = "_numSP1";
			this._numSP1.Size = new System.Drawing.Size(123, 26);
			this._numSP1.TabIndex = 12;
			this._numSP1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this._numSP1.ValueChanged += new System.EventHandler(this._numSP1_ValueChanged);
			// 
			// SlugToleranceControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this._numSP1);
			this.Controls.Add(this._numSW1);
			this.Controls.Add(this._numWP1);
			this.Controls.Add(this._numWW1);
			this.Controls.Add(this._numSL1);
			this.Controls.Add(this._numSL2);
			this.Controls.Add(this._numWW2);
			this.Controls.Add(this._numWP2);
			this.Controls.Add(this._numSW2);
			this.Controls.Add(this._numSP2);
			this.Controls.Add(this._btnAdvanced);
			this.Controls.Add(this._btnDefaults);
			this.Controls.Add(this._btnApply);
			this.Controls.Add(this._chkSL);
			this.Controls.Add(this._chkWW);
			this.Controls.Add(this._chkWP);
			this.Controls.Add(label2);
			this.Controls.Add(label1);
			this.Controls.Add(this._chkSW);
			this.Controls.Add(this._chkSP);
			this.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "SlugToleranceControl";
			this.Size = new System.Drawing.Size(475, 332);
			this.Load += new System.EventHandler(this.SlugToleranceControl_Load);
			((System.ComponentModel.ISupportInitialize)(this._numSP2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._numSW2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._numWP2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._numWW2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._numSL2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._numSL1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._numWW1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._numWP1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._numSW1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._numSP1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// Change handlers are attached only to _chkSP, _chkWP and the SP and WP numeric boxes; the
		/// other rows have none in this class.
		/// </summary>
		private System.Windows.Forms.CheckBox _chkSW;
		private System.Windows.Forms.CheckBox _chkSP;
		private System.Windows.Forms.CheckBox _chkWP;
		private System.Windows.Forms.CheckBox _chkWW;
		private System.Windows.Forms.CheckBox _chkSL;
		private System.Windows.Forms.Button _btnDefaults;
		private System.Windows.Forms.Button _btnApply;
		private System.Windows.Forms.Button _btnAdvanced;
		private System.Windows.Forms.NumericUpDown _numSP2;
		private System.Windows.Forms.NumericUpDown _numSW2;
		private System.Windows.Forms.NumericUpDown _numWP2;
		private System.Windows.Forms.NumericUpDown _numWW2;
		private System.Windows.Forms.NumericUpDown _numSL2;
		private System.Windows.Forms.NumericUpDown _numSL1;
		/// <summary>
		/// _numWW1 and _numWW2, like _chkWW, start with Visible set to false.
		/// </summary>
		private System.Windows.Forms.NumericUpDown _numWW1;
		private System.Windows.Forms.NumericUpDown _numWP1;
		private System.Windows.Forms.NumericUpDown _numSW1;
		private System.Windows.Forms.NumericUpDown _numSP1;

		private System.ComponentModel.IContainer components;
		#endregion
	}
}
