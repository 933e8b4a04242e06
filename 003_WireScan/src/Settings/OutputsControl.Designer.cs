using System.ComponentModel;
using System.Windows.Forms;

namespace WireScan.Settings
{
	partial class OutputsControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this._lblDuration = new Label();
			this._lblDelay = new Label();
			this._lblMode = new Label();
			this._lblWire = new Label();
			this._cmbMode = new ComboBox();
			this._cmbWire = new ComboBox();
			this._rdoStateNO = new RadioButton();
			this._rdoStateNC = new RadioButton();
			this._grpExtraOptions = new GroupBox();
			this._rdoStateLearnAll = new RadioButton();
			this._rdoStateLearn1st = new RadioButton();
			this._rdoStateLearnNone = new RadioButton();
			this._grpState = new GroupBox();
			this._cmbResetMethod = new ComboBox();
			this._lblResetMethod = new Label();
			this._grpTimerReset = new GroupBox();
			this._numDuration = new NumericUpDown();
			this._numDelay = new NumericUpDown();
			this._grpExtraOptions.SuspendLayout();
			this._grpState.SuspendLayout();
			this._grpTimerReset.SuspendLayout();
			((ISupportInitialize)(this._numDuration)).BeginInit();
			((ISupportInitialize)(this._numDelay)).BeginInit();
			this.SuspendLayout();
			// 
			// _lblDuration
			// 
			this._lblDuration.AutoSize = true;
			this._lblDuration.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._lblDuration.Location = new System.Drawing.Point(6, 60);
			this._lblDuration.Name = "_lblDuration";
			this._lblDuration.Size = new System.Drawing.Size(70, 22);
			this._lblDuration.TabIndex = 1;
			this._lblDuration.Text = "Duration";
			// 
			// _lblDelay
			// 
			this._lblDelay.AutoSize = true;
			this._lblDelay.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._lblDelay.Location = new System.Drawing.Point(6, 28);
			this._lblDelay.Name = "_lblDelay";
			this._lblDelay.Size = new System.Drawing.Size(49, 22);
			this._lblDelay.TabIndex = 0;
			this._lblDelay.Text = "Delay";
			// 
			// _lblMode
			// 
			this._lblMode.AutoSize = true;
			this._lblMode.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._lblMode.Location = new System.Drawing.Point(5, 111);
			this._lblMode.Name = "_lblMode";
			this._lblMode.Size = new System.Drawing.Size(48, 22);
			this._lblMode.TabIndex = 2;
			this._lblMode.Text = "Mode";
			// 
			// _lblWire
			// 
			this._lblWire.AutoSize = true;
			this._lblWire.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._lblWire.Location = new System.Drawing.Point(5, 147);
			this._lblWire.Name = "_lblWire";
			this._lblWire.Size = new System.Drawing.Size(45, 22);
			this._lblWire.TabIndex = 3;
			this._lblWire.Text = "Wire";
			// 
			// _cmbMode
			// 
			this._cmbMode.DropDownStyle = ComboBoxStyle.DropDownList;
			this._cmbMode.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._cmbMode.Location = new System.Drawing.Point(131, 108);
			this._cmbMode.Name = "_cmbMode";
			this._cmbMode.Size = new System.Drawing.Size(100, 30);
			this._cmbMode.TabIndex = 4;
			// 
			// _cmbWire
			// 
			this._cmbWire.DropDownStyle = ComboBoxStyle.DropDownList;
			this._cmbWire.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._cmbWire.Location = new System.Drawing.Point(131, 144);
			this._cmbWire.Name = "_cmbWire";
			this._cmbWire.Size = new System.Drawing.Size(100, 30);
			this._cmbWire.TabIndex = 5;
			// 
			// _rdoStateNO
			// 
			this._rdoStateNO.AutoSize = true;
			this._rdoStateNO.Font = new System.Drawing.Font("Trebuchet MS", 12F);
			this._rdoStateNO.Location = new System.Drawing.Point(6, 25);
			this._rdoStateNO.Name = "_rdoStateNO";
			this._rdoStateNO.Size = new System.Drawing.Size(132, 26);
			this._rdoStateNO.TabIndex = 0;
			this._rdoStateNO.TabStop = true;
			this._rdoStateNO.Text = "Normally Open";
			this._rdoStateNO.UseVisualStyleBackColor = true;
			// 
			// _rdoStateNC
			// 
			this._rdoStateNC.AutoSize = true;
			this._rdoStateNC.Font = new System.Drawing.Font("Trebuchet MS", 12F);
			this._rdoStateNC.Location = new System.Drawing.Point(6, 57);
			this._rdoStateNC.Name = "_rdoStateNC";
			this._rdoStateNC.Size = new System.Drawing.Size(142, 26);
			this._rdoStateNC.TabIndex = 1;
			this._rdoStateNC.TabStop = true;
			this._rdoStateNC.Text = "Normally Closed";
			this._rdoStateNC.UseVisualStyleBackColor = true;
			// 
			// _grpExtraOptions
			// 
			this._grpExtraOptions.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
						| AnchorStyles.Right)));
			this._grpExtraOptions.Controls.Add(this._rdoStateLearnAll);
			this._grpExtraOptions.Controls.Add(this._rdoStateLearn1st);
			this._grpExtraOptions.Controls.Add(this._rdoStateLearnNone);
			this._grpExtraOptions.Font = new System.Drawing.Font("Trebuchet MS", 12F);
			this._grpExtraOptions.Location = new System.Drawing.Point(242, 3);
			this._grpExtraOptions.Name = "_grpExtraOptions";
			this._grpExtraOptions.Size = new System.Drawing.Size(242, 122);
			this._grpExtraOptions.TabIndex = 1;
			this._grpExtraOptions.TabStop = false;
			this._grpExtraOptions.Text = "Extra Options";
			// 
			// _rdoStateLearnAll
			// 
			this._rdoStateLearnAll.AutoSize = true;
			this._rdoStateLearnAll.Font = new System.Drawing.Font("Trebuchet MS", 12F);
			this._rdoStateLearnAll.Location = new System.Drawing.Point(6, 89);
			this._rdoStateLearnAll.Name = "_rdoStateLearnAll";
			this._rdoStateLearnAll.Size = new System.Drawing.Size(175, 26);
			this._rdoStateLearnAll.TabIndex = 2;
			this._rdoStateLearnAll.TabStop = true;
			this._rdoStateLearnAll.Text = "Disabled for all learn";
			this._rdoStateLearnAll.UseVisualStyleBackColor = true;
			// 
			// _rdoStateLearn1st
			// 
			this._rdoStateLearn1st.AutoSize = true;
			this._rdoStateLearn1st.Font = new System.Drawing.Font("Trebuchet MS", 12F);
			this._rdoStateLearn1st.Location = new System.Drawing.Point(6, 57);
			this._rdoStateLearn1st.Name = "_rdoStateLearn1st";
			this._rdoStateLearn1st.Size = new System.Drawing.Size(179, 26);
			this._rdoStateLearn1st.TabIndex = 1;
			this._rdoStateLearn1st.TabStop = true;
			this._rdoStateLearn1st.Text = "Disabled for 1st learn";
			this._rdoStateLearn1st.UseVisualStyleBackColor = true;
			// 
			// _rdoStateLearnNone
			// 
			this._rdoStateLearnNone.AutoSize = true;
			this._rdoStateLearnNone.Font = new System.Drawing.Font("Trebuchet MS", 12F);
			this._rdoStateLearnNone.Location = new System.Drawing.Point(6, 25);
			this._rdoStateLearnNone.Name = "_rdoStateLearnNone";
			this._rdoStateLearnNone.Size = new System.Drawing.Size(64, 26);
			this._rdoStateLearnNone.TabIndex = 0;
			this._rdoStateLearnNone.TabStop = true;
			this._rdoStateLearnNone.Text = "None";
			this._rdoStateLearnNone.UseVisualStyleBackColor = true;
			// 
			// _grpState
			// 
			this._grpState.Controls.Add(this._rdoStateNC);
			this._grpState.Controls.Add(this._rdoStateNO);
			this._grpState.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._grpState.Location = new System.Drawing.Point(3, 3);
			this._grpState.Name = "_grpState";
			this._grpState.Size = new System.Drawing.Size(233, 99);
			this._grpState.TabIndex = 0;
			this._grpState.TabStop = false;
			this._grpState.Text = "State";
			// 
			// _cmbResetMethod
			// 
			this._cmbResetMethod.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this._cmbResetMethod.DropDownStyle = ComboBoxStyle.DropDownList;
			this._cmbResetMethod.FormattingEnabled = true;
			this._cmbResetMethod.Location = new System.Drawing.Point(312, 236);
			this._cmbResetMethod.Name = "_cmbResetMethod";
			this._cmbResetMethod.Size = new System.Drawing.Size(172, 30);
			this._cmbResetMethod.TabIndex = 8;
			// 
			// _lblResetMethod
			// 
			this._lblResetMethod.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this._lblResetMethod.AutoSize = true;
			this._lblResetMethod.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._lblResetMethod.Location = new System.Drawing.Point(146, 239);
			this._lblResetMethod.Name = "_lblResetMethod";
			this._lblResetMethod.RightToLeft = RightToLeft.Yes;
			this._lblResetMethod.Size = new System.Drawing.Size(160, 22);
			this._lblResetMethod.TabIndex = 7;
			this._lblResetMethod.Text = "Output Reset Method";
			// 
			// _grpTimerReset
			// 
			this._grpTimerReset.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
						| AnchorStyles.Right)));
			this._grpTimerReset.Controls.Add(this._numDuration);
			this._grpTimerReset.Controls.Add(this._numDelay);
			this._grpTimerReset.Controls.Add(this._lblDelay);
			this._grpTimerReset.Controls.Add(this._lblDuration);
			this._grpTimerReset.Font = new System.Drawing.Font("Trebuchet MS", 12F);
			this._grpTimerReset.Location = new System.Drawing.Point(242, 131);
			this._grpTimerReset.Name = "_grpTimerReset";
			this._grpTimerReset.Size = new System.Drawing.Size(242, 99);
			this._grpTimerReset.TabIndex = 6;
			this._grpTimerReset.TabStop = false;
			this._grpTimerReset.Text = "Timer Reset";
			// 
			// _numDuration
			// 
			this._numDuration.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this._numDuration.Location = new System.Drawing.Point(161, 58);
			this._numDuration.Name = "_numDuration";
			this._numDuration.Size = new System.Drawing.Size(75, 26);
			this._numDuration.TabIndex = 3;
			this._numDuration.TextAlign = HorizontalAlignment.Right;
			// 
			// _numDelay
			// 
			this._numDelay.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this._numDelay.Location = new System.Drawing.Point(161, 26);
			this._numDelay.Name = "_numDelay";
			this._numDelay.Size = new System.Drawing.Size(75, 26);
			this._numDelay.TabIndex = 2;
			this._numDelay.TextAlign = HorizontalAlignment.Right;
			// 
			// OutputsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.Controls.Add(this._grpTimerReset);
			this.Controls.Add(this._cmbResetMethod);
			this.Controls.Add(this._grpExtraOptions);
			this.Controls.Add(this._lblResetMethod);
			this.Controls.Add(this._grpState);
			this.Controls.Add(this._lblMode);
			this.Controls.Add(this._lblWire);
			this.Controls.Add(this._cmbMode);
			this.Controls.Add(this._cmbWire);
			this.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "OutputsControl";
			this.Size = new System.Drawing.Size(487, 287);
			this._grpExtraOptions.ResumeLayout(false);
			this._grpExtraOptions.PerformLayout();
			this._grpState.ResumeLayout(false);
			this._grpState.PerformLayout();
			this._grpTimerReset.ResumeLayout(false);
			this._grpTimerReset.PerformLayout();
			((ISupportInitialize)(this._numDuration)).EndInit();
			((ISupportInitialize)(this._numDelay)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private Label _lblDuration;
		private Label _lblDelay;
		private Label _lblMode;
		private Label _lblWire;
		private ComboBox _cmbMode;
		private ComboBox _cmbWire;
		private RadioButton _rdoStateNO;
		private RadioButton _rdoStateNC;
		private GroupBox _grpExtraOptions;
		private GroupBox _grpState;
		private RadioButton _rdoStateLearnNone;
		private RadioButton _rdoStateLearnAll;
		private RadioButton _rdoStateLearn1st;
		protected ComboBox _cmbResetMethod;
		protected Label _lblResetMethod;
		private GroupBox _grpTimerReset;
		private NumericUpDown _numDuration;
		private NumericUpDown _numDelay;
	}
}
