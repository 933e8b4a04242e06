using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WireScan
{
    partial class GlobalOptionsForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._grpCounterDisplay = new System.Windows.Forms.GroupBox();
            this._chkProductionCounters = new System.Windows.Forms.CheckBox();
            this._chkFailCounters = new System.Windows.Forms.CheckBox();
            this._chkActualValues = new System.Windows.Forms.CheckBox();
            this._btnCancel = new System.Windows.Forms.Button();
            this._btnOK = new System.Windows.Forms.Button();
            this._grpGraphType = new System.Windows.Forms.GroupBox();
            this._rdoTrendLine = new System.Windows.Forms.RadioButton();
            this._rdoTrendBar = new System.Windows.Forms.RadioButton();
            this._grpImageSettings = new System.Windows.Forms.GroupBox();
            this._chkMirrored = new System.Windows.Forms.CheckBox();
            this._grpLoggingOptions = new System.Windows.Forms.GroupBox();
            this._rdoLogCycle = new System.Windows.Forms.RadioButton();
            this._rdoLogRegular = new System.Windows.Forms.RadioButton();
            this._rdoLogSplit = new System.Windows.Forms.RadioButton();
            this._grpConnectOption = new System.Windows.Forms.GroupBox();
            this._chkShowFailMessage = new System.Windows.Forms.CheckBox();
            this._grpCounterDisplay.SuspendLayout();
            this._grpGraphType.SuspendLayout();
            this._grpImageSettings.SuspendLayout();
            this._grpLoggingOptions.SuspendLayout();
            this._grpConnectOption.SuspendLayout();
            this.SuspendLayout();
            // 
            // _grpCounterDisplay
            // 
            this._grpCounterDisplay.Anchor = ((AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this._grpCounterDisplay.Controls.Add(this._chkProductionCounters);
            this._grpCounterDisplay.Controls.Add(this._chkFailCounters);
            this._grpCounterDisplay.Controls.Add(this._chkActualValues);
            this._grpCounterDisplay.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold);
            this._grpCounterDisplay.Location = new System.Drawing.Point(12, 12);
            this._grpCounterDisplay.Name = "_grpCounterDisplay";
            this._grpCounterDisplay.Size = new System.Drawing.Size(268, 125);
            this._grpCounterDisplay.TabIndex = 0;
            this._grpCounterDisplay.TabStop = false;
            this._grpCounterDisplay.Text = "Numerical Display";
            // 
            // _chkProductionCounters
            // 
            this._chkProductionCounters.AutoSize = true;
            this._chkProductionCounters.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._chkProductionCounters.Location = new System.Drawing.Point(6, 89);
            this._chkProductionCounters.Name = "_chkProductionCounters";
            this._chkProductionCounters.Size = new System.Drawing.Size(173, 26);
            this._chkProductionCounters.TabIndex = 2;
            this._chkProductionCounters.Text = "Production Counters";
            this._chkProductionCounters.UseVisualStyleBackColor = true;
            // 
            // _chkFailCounters
            // 
            this._chkFailCounters.AutoSize = true;
            this._chkFailCounters.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._chkFailCounters.Location = new System.Drawing.Point(6, 57);
            this._chkFailCounters.Name = "_chkFailCounters";
            this._chkFailCounters.Size = new System.Drawing.Size(121, 26);
            this._chkFailCounters.TabIndex = 1;
            this._chkFailCounters.Text = "Fail Counters";
            this._chkFailCounters.UseVisualStyleBackColor = true;
            // 
            // _chkActualValues
            // 
            this._chkActualValues.AutoSize = true;
            this._chkActualValues.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._chkActualValues.Location = new System.Drawing.Point(6, 25);
            this._chkActualValues.Name = "_chkActualValues";
            this._chkActualValues.Size = new System.Drawing.Size(163, 26);
            this._chkActualValues.TabIndex = 0;
            this._chkActualValues.Text = "Tolerance && Actual";
            this._chkActualValues.UseVisualStyleBackColor = true;
            // 
            // _btnCancel
            // 
            this._btnCancel.Anchor = ((AnchorStyles) (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold);
            this._btnCancel.Image = global::WireScan.Properties.Resources.cross;
            this._btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnCancel.Location = new System.Drawing.Point(171, 396);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(109, 32);
            this._btnCancel.TabIndex = 5;
            this._btnCancel.Text = "Cancel";
            this._btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // _btnOK
            // 
            this._btnOK.Anchor = ((AnchorStyles) (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this._btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnOK.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold);
            this._btnOK.Image = global::WireScan.Properties.Resources.tick;
            this._btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnOK.Location = new System.Drawing.Point(56, 396);
            this._btnOK.Name = "_btnOK";
            this._btnOK.Size = new System.Drawing.Size(109, 32);
            this._btnOK.TabIndex = 4;
            this._btnOK.Text = "OK";
            this._btnOK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnOK.UseVisualStyleBackColor = true;
            this._btnOK.Click += new System.EventHandler(this.OnOK);
            // 
            // _grpGraphType
            // 
            this._grpGraphType.Anchor = ((AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this._grpGraphType.Controls.Add(this._rdoTrendLine);
            this._grpGraphType.Controls.Add(this._rdoTrendBar);
            this._grpGraphType.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold);
            this._grpGraphType.Location = new System.Drawing.Point(12, 214);
            this._grpGraphType.Name = "_grpGraphType";
            this._grpGraphType.Size = new System.Drawing.Size(268, 94);
            this._grpGraphType.TabIndex = 2;
            this._grpGraphType.TabStop = false;
            this._grpGraphType.Text = "Tolerance Graph Type";
            // 
            // _rdoTrendLine
            // 
            this._rdoTrendLine.AutoSize = true;
            this._rdoTrendLine.Checked = true;
            this._rdoTrendLine.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._rdoTrendLine.Location = new System.Drawing.Point(6, 25);
            this._rdoTrendLine.Name = "_rdoTrendLine";
            this._rdoTrendLine.Size = new System.Drawing.Size(58, 26);
            this._rdoTrendLine.TabIndex = 0;
            this._rdoTrendLine.TabStop = true;
            this._rdoTrendLine.Text = "Line";
            this._rdoTrendLine.UseVisualStyleBackColor = true;
            // 
            // _rdoTrendBar
            // 
            this._rdoTrendBar.AutoSize = true;
            this._rdoTrendBar.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._rdoTrendBar.Location = new System.Drawing.Point(6, 57);
            this._rdoTrendBar.Name = "_rdoTrendBar";
            this._rdoTrendBar.Size = new System.Drawing.Size(51, 26);
            this._rdoTrendBar.TabIndex = 1;
            this._rdoTrendBar.Text = "Bar";
            this._rdoTrendBar.UseVisualStyleBackColor = true;
            // 
            // _grpImageSettings
            // 
            this._grpImageSettings.Anchor = ((AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this._grpImageSettings.Controls.Add(this._chkMirrored);
            this._grpImageSettings.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold);
            this._grpImageSettings.Location = new System.Drawing.Point(12, 143);
            this._grpImageSettings.Name = "_grpImageSettings";
            this._grpImageSettings.Size = new System.Drawing.Size(268, 65);
            this._grpImageSettings.TabIndex = 1;
            this._grpImageSettings.TabStop = false;
            this._grpImageSettings.Text = "Image Settings";
            // 
            // _chkMirrored
            // 
            this._chkMirrored.AutoSize = true;
            this._chkMirrored.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._chkMirrored.Location = new System.Drawing.Point(6, 25);
            this._chkMirrored.Name = "_chkMirrored";
            this._chkMirrored.Size = new System.Drawing.Size(90, 26);
            this._chkMirrored.TabIndex = 0;
            this._chkMirrored.Text = "Mirrored";
            this._chkMirrored.UseVisualStyleBackColor = true;
            // 
            // _grpLoggingOptions
            // 
            this._grpLoggingOptions.Anchor = ((AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this._grpLoggingOptions.Controls.Add(this._rdoLogCycle);
            this._grpLoggingOptions.Controls.Add(this._rdoLogRegular);
            this._grpLoggingOptions.Controls.Add(this._rdoLogSplit);
            this._grpLoggingOptions.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold);
            this._grpLoggingOptions.Location = new System.Drawing.Point(280, 314);
            this._grpLoggingOptions.Name = "_grpLoggingOptions";
            this._grpLoggingOptions.Size = new System.Drawing.Size(268, 120);
            this._grpLoggingOptions.TabIndex = 8;
            this._grpLoggingOptions.TabStop = false;
            this._grpLoggingOptions.Text = "Logging Options";
            this._grpLoggingOptions.Visible = false;
            // 
            // _rdoLogCycle
            // 
            this._rdoLogCycle.AutoSize = true;
            this._rdoLogCycle.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._rdoLogCycle.Location = new System.Drawing.Point(6, 89);
            this._rdoLogCycle.Name = "_rdoLogCycle";
            this._rdoLogCycle.Size = new System.Drawing.Size(67, 26);
            this._rdoLogCycle.TabIndex = 3;
            this._rdoLogCycle.Text = "Cycle";
            this._rdoLogCycle.UseVisualStyleBackColor = true;
            // 
            // _rdoLogRegular
            // 
            this._rdoLogRegular.AutoSize = true;
            this._rdoLogRegular.Checked = true;
            this._rdoLogRegular.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._rdoLogRegular.Location = new System.Drawing.Point(6, 25);
            this._rdoLogRegular.Name = "_rdoLogRegular";
            this._rdoLogRegular.Size = new System.Drawing.Size(80, 26);
            this._rdoLogRegular.TabIndex = 2;
            this._rdoLogRegular.TabStop = true;
            this._rdoLogRegular.Text = "Regular";
            this._rdoLogRegular.UseVisualStyleBackColor = true;
            // 
            // _rdoLogSplit
            // 
            this._rdoLogSplit.AutoSize = true;
            this._rdoLogSplit.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._rdoLogSplit.Location = new System.Drawing.Point(6, 57);
            this._rdoLogSplit.Name = "_rdoLogSplit";
            this._rdoLogSplit.Size = new System.Drawing.Size(60, 26);
            this._rdoLogSplit.TabIndex = 1;
            this._rdoLogSplit.Text = "Split";
            this._rdoLogSplit.UseVisualStyleBackColor = true;
            // 
            // _grpConnectOption
            // 
            this._grpConnectOption.Anchor = ((AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this._grpConnectOption.Controls.Add(this._chkShowFailMessage);
            this._grpConnectOption.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold);
            this._grpConnectOption.Location = new System.Drawing.Point(12, 314);
            this._grpConnectOption.Name = "_grpConnectOption";
            this._grpConnectOption.Size = new System.Drawing.Size(268, 67);
            this._grpConnectOption.TabIndex = 3;
            this._grpConnectOption.TabStop = false;
            this._grpConnectOption.Text = "Connect Options";
            // 
            // _chkShowFailMessage
            // 
            this._chkShowFailMessage.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._chkShowFailMessage.Location = new System.Drawing.Point(6, 25);
            this._chkShowFailMessage.Name = "_chkShowFailMessage";
            this._chkShowFailMessage.Size = new System.Drawing.Size(246, 29);
            this._chkShowFailMessage.TabIndex = 0;
            this._chkShowFailMessage.Text = "Display Fail Message";
            this._chkShowFailMessage.UseVisualStyleBackColor = true;
            // 
            // GlobalOptionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(292, 440);
            this.Controls.Add(this._grpConnectOption);
            this.Controls.Add(this._grpLoggingOptions);
            this.Controls.Add(this._grpImageSettings);
            this.Controls.Add(this._grpGraphType);
            this.Controls.Add(this._btnOK);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._grpCounterDisplay);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "GlobalOptionsForm";
            this.Text = "Program Options";
            this._grpCounterDisplay.ResumeLayout(false);
            this._grpCounterDisplay.PerformLayout();
            this._grpGraphType.ResumeLayout(false);
            this._grpGraphType.PerformLayout();
            this._grpImageSettings.ResumeLayout(false);
            this._grpImageSettings.PerformLayout();
            this._grpLoggingOptions.ResumeLayout(false);
            this._grpLoggingOptions.PerformLayout();
            this._grpConnectOption.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private GroupBox _grpCounterDisplay;
        private Button _btnCancel;
        private Button _btnOK;
        private GroupBox _grpGraphType;
        private RadioButton _rdoTrendLine;
        private RadioButton _rdoTrendBar;
        private CheckBox _chkProductionCounters;
        private CheckBox _chkFailCounters;
        private CheckBox _chkActualValues;
        private GroupBox _grpImageSettings;
        private CheckBox _chkMirrored;
        private GroupBox _grpLoggingOptions;
        private RadioButton _rdoLogRegular;
        private RadioButton _rdoLogSplit;
        private RadioButton _rdoLogCycle;
        private GroupBox _grpConnectOption;
        private CheckBox _chkShowFailMessage;
    }
}
