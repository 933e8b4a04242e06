/*
 * Provides a WinForms settings panel of check boxes, each paired with two numeric fields, plus
 * Defaults, Apply and Advanced buttons. The constructor builds the controls, hides the auto-learn
 * group when LpaOptions.Pawo is set, and then hands the set and this control to a
 * WireToleranceController. Translation is delegated to that controller, and the Advanced button
 * opens a modal dialog for the controller's set.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Talrenix.Utilities;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Controller;
namespace WireScan.Settings
{

    /// <summary>
    /// Control for configuring limit settings.
    /// </summary>
    public class WireToleranceControl : UserControl, ILpaController, ITranslatable
    {
        /// <summary>
        /// Created once in the constructor and exposed through the Controller property.
        /// </summary>
        WireToleranceController _c;
        private IContainer components;
        private CheckBox _chkSW;
        private CheckBox _chkSP;
        private CheckBox _chkWP;
        private CheckBox _chkWW;
        private CheckBox _chkSL;
        private CheckBox _chkWS;
        private CheckBox _chkEns;
        private GroupBox _grpLearnOptions;
        private CheckBox _chkAutoLearn;
        private CheckBox _chkAutoEns;
        private CheckBox _chkAutoSW;
        private CheckBox _chkAutoSP;
        private Button _btnDefaults;
        private Button _btnApply;
        private Button _btnAdvanced;
        /// <summary>
        /// Fields ending in 1 sit under the "(–)" label column at x=215, and fields ending in 2 sit
        /// under the "(+)" column at x=344; the WW pair and its check box start hidden.
        /// </summary>
        private NumericUpDown _numSP2;
        private NumericUpDown _numSW2;
        private NumericUpDown _numWP2;
        private NumericUpDown _numWW2;
        private NumericUpDown _numSL2;
        private NumericUpDown _numWS2;
        private NumericUpDown _numSL1;
        private NumericUpDown _numWW1;
        private NumericUpDown _numWP1;
        private NumericUpDown _numSW1;
        private NumericUpDown _numSP1;
        private CheckBox _chkSO;
        private NumericUpDown _numWS1;

        public Controller Controller { get { return _c; } }

        public WireToleranceControl(LpaSet set)
        {
            InitializeComponent();
            if (LpaOptions.Pawo)
                _grpLearnOptions.Visible = false;
            // This runs after InitializeComponent, so every control already exists when the
            // controller receives this control.
            _c = new WireToleranceController(set, this);
        }

        public void Translate(ResourceManager resources,
            System.Globalization.CultureInfo culture)
        {
            _c.Translate(resources, culture);
        }

        /// <summary>
        /// Handle click event on Advanced button by showing form
        /// containing advanced wire settings.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAdvanced(object sender, EventArgs e)
        {
            // The using block disposes the dialog after ShowDialog returns, because closing a
            // modal form does not dispose it.
            using (AdvancedWireSettingsForm dlg =
                new AdvancedWireSettingsForm(_c.LpaSet))
            {
                dlg.StartPosition = FormStartPosition.CenterParent;
                dlg.ShowDialog();
            }
        }

        /// <summary>
        /// Handle Help button click event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnHelp(object sender, EventArgs e)
        {
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            // Disposes the components container only on an explicit dispose, then lets the base
            // class dispose the child controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every check box starts checked, and layout stays suspended until all properties are set.
        /// </summary>
        protected void InitializeComponent()
        {
            this._chkSW = new System.Windows.Forms.CheckBox();
            this._chkSP = new System.Windows.Forms.CheckBox();
            this._chkWP = new System.Windows.Forms.CheckBox();
            this._chkWW = new System.Windows.Forms.CheckBox();
            this._chkSL = new System.Windows.Forms.CheckBox();
            this._chkWS = new System.Windows.Forms.CheckBox();
            this._chkEns = new System.Windows.Forms.CheckBox();
            this._grpLearnOptions = new System.Windows.Forms.GroupBox();
            this._chkAutoEns = new System.Windows.Forms.CheckBox();
            this._chkAutoSW = new System.Windows.Forms.CheckBox();
            this._chkAutoSP = new System.Windows.Forms.CheckBox();
            this._chkAutoLearn = new System.Windows.Forms.CheckBox();
            this._btnDefaults = new System.Windows.Forms.Button();
            this._btnApply = new System.Windows.Forms.Button();
            this._btnAdvanced = new System.Windows.Forms.Button();
            this._numSP2 = new System.Windows.Forms.NumericUpDown();
            this._numSW2 = new System.Windows.Forms.NumericUpDown();
            this._numWP2 = new System.Windows.Forms.NumericUpDown();
            this._numWW2 = new System.Windows.Forms.NumericUpDown();
            this._numSL2 = new System.Windows.Forms.NumericUpDown();
            this._numWS2 = new System.Windows.Forms.NumericUpDown();
            this._numSL1 = new System.Windows.Forms.NumericUpDown();
            this._numWW1 = new System.Windows.Forms.NumericUpDown();
            this._numWP1 = new System.Windows.Forms.NumericUpDown();
            this._numSW1 = new System.Windows.Forms.NumericUpDown();
            this._numSP1 = new System.Windows.Forms.NumericUpDown();
            this._chkSO = new System.Windows.Forms.CheckBox();
            this._numWS1 = new System.Windows.Forms.NumericUpDown();
            System.Windows.Forms.Label _lblMinus = new System.Windows.Forms.Label();
            System.Windows.Forms.Label _lblPlus = new System.Windows.Forms.Label();
            this._grpLearnOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numSP2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numSW2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numWP2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numWW2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numSL2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numWS2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numSL1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numWW1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numWP1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numSW1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numSP1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numWS1)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblMinus
            // 
            _lblMinus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            _lblMinus.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _lblMinus.Location = new System.Drawing.Point(215, 5);
            _lblMinus.Name = "_lblMinus";
            _lblMinus.Size = new System.Drawing.Size(123, 20);
            _lblMinus.TabIndex = 0;
            _lblMinus.Text = "(\u00A0– )";
            _lblMinus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _lblPlus
            // 
            _lblPlus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            _lblPlus.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _lblPlus.Location = new System.Drawing.Point(344, 5);
            _lblPlus.Name = "_lblPlus";
            _lblPlus.Size = new System.Drawing.Size(123, 20);
            _lblPlus.TabIndex = 1;
            _lblPlus.Text = "( + )";
            _lblPlus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _chkSW
            // 
            this._chkSW.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._chkSW.AutoSize = true;
            this._chkSW.Checked = true;
            this._chkSW.CheckState = System.Windows.Forms.CheckState.Checked;
            this._chkSW.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkSW.Location = new System.Drawing.Point(8, 71);
            this._chkSW.Name = "_chkSW";
            this._chkSW.Size = new System.Drawing.Size(15, 14);
            this._chkSW.TabIndex = 5;
            // 
            // _chkSP
            // 
            this._chkSP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._chkSP.AutoSize = true;
            this._chkSP.Checked = true;
            this._chkSP.CheckState = System.Windows.Forms.CheckState.Checked;
            this._chkSP.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkSP.Location = new System.Drawing.Point(8, 35);
            this._chkSP.Name = "_chkSP";
            this._chkSP.Size = new System.Drawing.Size(15, 14);
            this._chkSP.TabIndex = 2;
            // 
            // _chkWP
            // 
            this._chkWP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._chkWP.AutoSize = true;
            this._chkWP.Checked = true;
            this._chkWP.CheckState = System.Windows.Forms.CheckState.Checked;
            this._chkWP.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkWP.Location = new System.Drawing.Point(8, 107);
            this._chkWP.Name = "_chkWP";
            this._chkWP.Size = new System.Drawing.Size(15, 14);
            this._chkWP.TabIndex = 8;
            // 
            // _chkWW
            // 
            this._chkWW.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._chkWW.AutoSize = true;
            this._chkWW.Checked = true;
            this._chkWW.CheckState = System.Windows.Forms.CheckState.Checked;
            this._chkWW.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkWW.Location = new System.Drawing.Point(209, 295);
            this._chkWW.Name = "_chkWW";
            this._chkWW.Size = new System.Drawing.Size(15, 14);
            this._chkWW.TabIndex = 11;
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
            this._chkSL.Location = new System.Drawing.Point(8, 143);
            this._chkSL.Name = "_chkSL";
            this._chkSL.Size = new System.Drawing.Size(15, 14);
            this._chkSL.TabIndex = 14;
            // 
            // _chkWS
            // 
            this._chkWS.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._chkWS.AutoSize = true;
            this._chkWS.Checked = true;
            this._chkWS.CheckState = System.Windows.Forms.CheckState.Checked;
            this._chkWS.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkWS.Location = new System.Drawing.Point(8, 179);
            this._chkWS.Name = "_chkWS";
            this._chkWS.Size = new System.Drawing.Size(15, 14);
            this._chkWS.TabIndex = 17;
            // 
            // _chkEns
            // 
            this._chkEns.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._chkEns.AutoSize = true;
            this._chkEns.Checked = true;
            this._chkEns.CheckState = System.Windows.Forms.CheckState.Checked;
            this._chkEns.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkEns.Location = new System.Drawing.Point(8, 215);
            this._chkEns.Name = "_chkEns";
            this._chkEns.Size = new System.Drawing.Size(15, 14);
            this._chkEns.TabIndex = 19;
            // 
            // _grpLearnOptions
            // 
            this._grpLearnOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._grpLearnOptions.Controls.Add(this._chkAutoEns);
            this._grpLearnOptions.Controls.Add(this._chkAutoSW);
            this._grpLearnOptions.Controls.Add(this._chkAutoSP);
            this._grpLearnOptions.Controls.Add(this._chkAutoLearn);
            this._grpLearnOptions.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._grpLearnOptions.Location = new System.Drawing.Point(13, 320);
            this._grpLearnOptions.Name = "_grpLearnOptions";
            this._grpLearnOptions.Size = new System.Drawing.Size(448, 129);
            this._grpLearnOptions.TabIndex = 20;
            this._grpLearnOptions.TabStop = false;
            this._grpLearnOptions.Text = "Auto Learn";
            // 
            // _chkAutoEns
            // 
            this._chkAutoEns.AutoSize = true;
            this._chkAutoEns.Checked = true;
            this._chkAutoEns.CheckState = System.Windows.Forms.CheckState.Checked;
            this._chkAutoEns.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkAutoEns.Location = new System.Drawing.Point(196, 93);
            this._chkAutoEns.Name = "_chkAutoEns";
            this._chkAutoEns.Size = new System.Drawing.Size(15, 14);
            this._chkAutoEns.TabIndex = 3;
            // 
            // _chkAutoSW
            // 
            this._chkAutoSW.AutoSize = true;
            this._chkAutoSW.Checked = true;
            this._chkAutoSW.CheckState = System.Windows.Forms.CheckState.Checked;
            this._chkAutoSW.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkAutoSW.Location = new System.Drawing.Point(196, 61);
            this._chkAutoSW.Name = "_chkAutoSW";
            this._chkAutoSW.Size = new System.Drawing.Size(15, 14);
            this._chkAutoSW.TabIndex = 2;
            // 
            // _chkAutoSP
            // 
            this._chkAutoSP.AutoSize = true;
            this._chkAutoSP.Checked = true;
            this._chkAutoSP.CheckState = System.Windows.Forms.CheckState.Checked;
            this._chkAutoSP.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkAutoSP.Location = new System.Drawing.Point(196, 29);
            this._chkAutoSP.Name = "_chkAutoSP";
            this._chkAutoSP.Size = new System.Drawing.Size(15, 14);
            this._chkAutoSP.TabIndex = 1;
            // 
            // _chkAutoLearn
            // 
            this._chkAutoLearn.AutoSize = true;
            this._chkAutoLearn.Checked = true;
            this._chkAutoLearn.CheckState = System.Windows.Forms.CheckState.Checked;
            this._chkAutoLearn.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkAutoLearn.Location = new System.Drawing.Point(10, 29);
            this._chkAutoLearn.Name = "_chkAutoLearn";
            this._chkAutoLearn.Size = new System.Drawing.Size(15, 14);
            this._chkAutoLearn.TabIndex = 0;
            // 
            // _btnDefaults
            // 
            this._btnDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnDefaults.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnDefaults.Image = global::WireScan.Properties.Resources.table_refresh;
            this._btnDefaults.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnDefaults.Location = new System.Drawing.Point(3, 465);
            this._btnDefaults.Name = "_btnDefaults";
            this._btnDefaults.Size = new System.Drawing.Size(116, 32);
            this._btnDefaults.TabIndex = 21;
            this._btnDefaults.Text = "Defaults";
            this._btnDefaults.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnDefaults.UseVisualStyleBackColor = true;
            // 
            // _btnApply
            // 
            this._btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnApply.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnApply.Image = global::WireScan.Properties.Resources.lightning;
            this._btnApply.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnApply.Location = new System.Drawing.Point(382, 465);
            this._btnApply.Name = "_btnApply";
            this._btnApply.Size = new System.Drawing.Size(90, 32);
            this._btnApply.TabIndex = 23;
            this._btnApply.Text = "Apply";
            this._btnApply.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnApply.UseVisualStyleBackColor = true;
            // 
            // _btnAdvanced
            // 
            this._btnAdvanced.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnAdvanced.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnAdvanced.Image = global::WireScan.Properties.Resources.wrench_orange;
            this._btnAdvanced.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnAdvanced.Location = new System.Drawing.Point(125, 465);
            this._btnAdvanced.Name = "_btnAdvanced";
            this._btnAdvanced.Size = new System.Drawing.Size(116, 32);
            this._btnAdvanced.TabIndex = 22;
            this._btnAdvanced.Text = "Advanced";
            this._btnAdvanced.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnAdvanced.UseVisualStyleBackColor = true;
            this._btnAdvanced.Click += new System.EventHandler(this.OnAdvanced);
            // 
            // _numSP2
            // 
            this._numSP2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._numSP2.Location = new System.Drawing.Point(344, 34);
            this._numSP2.Name = "_numSP2";
            this._numSP2.Size = new System.Drawing.Size(123, 26);
            this._numSP2.TabIndex = 4;
            this._numSP2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _numSW2
            // 
            this._numSW2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._numSW2.Location = new System.Drawing.Point(344, 70);
            this._numSW2.Name = "_numSW2";
            this._numSW2.Size = new System.Drawing.Size(123, 26);
            this._numSW2.TabIndex = 7;
            this._numSW2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _numWP2
            // 
            this._numWP2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._numWP2.Location = new System.Drawing.Point(344, 106);
            this._numWP2.Name = "_numWP2";
            this._numWP2.Size = new System.Drawing.Size(123, 26);
            this._numWP2.TabIndex = 10;
            this._numWP2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _numWW2
            // 
            this._numWW2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._numWW2.Location = new System.Drawing.Point(404, 288);
            this._numWW2.Name = "_numWW2";
            this._numWW2.Size = new System.Drawing.Size(63, 26);
            this._numWW2.TabIndex = 13;
            this._numWW2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._numWW2.Visible = false;
            // 
            // _numSL2
            // 
            this._numSL2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._numSL2.Location = new System.Drawing.Point(344, 142);
            this._numSL2.Name = "_numSL2";
            this._numSL2.Size = new System.Drawing.Size(123, 26);
            this._numSL2.TabIndex = 16;
            this._numSL2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _numWS2
            // 
            this._numWS2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._numWS2.Location = new System.Drawing.Point(344, 178);
            this._numWS2.Name = "_numWS2";
            this._numWS2.Size = new System.Drawing.Size(123, 26);
            this._numWS2.TabIndex = 18;
            this._numWS2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _numSL1
            // 
            this._numSL1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._numSL1.Location = new System.Drawing.Point(215, 142);
            this._numSL1.Name = "_numSL1";
            this._numSL1.Size = new System.Drawing.Size(123, 26);
            this._numSL1.TabIndex = 15;
            this._numSL1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _numWW1
            // 
            this._numWW1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._numWW1.Location = new System.Drawing.Point(338, 288);
            this._numWW1.Name = "_numWW1";
            this._numWW1.Size = new System.Drawing.Size(60, 26);
            this._numWW1.TabIndex = 12;
            this._numWW1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._numWW1.Visible = false;
            // 
            // _numWP1
            // 
            this._numWP1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._numWP1.Location = new System.Drawing.Point(215, 106);
            this._numWP1.Name = "_numWP1";
            this._numWP1.Size = new System.Drawing.Size(123, 26);
            this._numWP1.TabIndex = 9;
            this._numWP1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _numSW1
            // 
            this._numSW1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._numSW1.Location = new System.Drawing.Point(215, 70);
            this._numSW1.Name = "_numSW1";
            this._numSW1.Size = new System.Drawing.Size(123, 26);
            this._numSW1.TabIndex = 6;
            this._numSW1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _numSP1
            // 
            this._numSP1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._numSP1.Location = new System.Drawing.Point(215, 34);
            this._numSP1.Name = "_numSP1";
            this._numSP1.Size = new System.Drawing.Size(123, 26);
            this._numSP1.TabIndex = 3;
            this._numSP1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _chkSO
            // 
            this._chkSO.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._chkSO.AutoSize = true;
            this._chkSO.Checked = true;
            this._chkSO.CheckState = System.Windows.Forms.CheckState.Checked;
            this._chkSO.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkSO.Location = new System.Drawing.Point(8, 251);
            this._chkSO.Name = "_chkSO";
            this._chkSO.Size = new System.Drawing.Size(15, 14);
            this._chkSO.TabIndex = 24;
            // 
            // _numWS1
            // 
            this._numWS1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._numWS1.Location = new System.Drawing.Point(215, 178);
            this._numWS1.Name = "_numWS1";
            this._numWS1.Size = new System.Drawing.Size(123, 26);
            this._numWS1.TabIndex = 17;
            this._numWS1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // WireToleranceControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this._numSP1);
            this.Controls.Add(this._numSW1);
            this.Controls.Add(this._numWP1);
            this.Controls.Add(this._numWW1);
            this.Controls.Add(this._chkWW);
            this.Controls.Add(this._numWW2);
            this.Controls.Add(this._numSL1);
            this.Controls.Add(this._numWS1);
            this.Controls.Add(this._numWS2);
            this.Controls.Add(this._numSL2);
            this.Controls.Add(this._numWP2);
            this.Controls.Add(this._numSW2);
            this.Controls.Add(this._numSP2);
            this.Controls.Add(this._btnAdvanced);
            this.Controls.Add(this._btnDefaults);
            this.Controls.Add(this._btnApply);
            this.Controls.Add(this._grpLearnOptions);
            this.Controls.Add(this._chkSO);
            this.Controls.Add(this._chkEns);
            this.Controls.Add(this._chkWS);
            this.Controls.Add(this._chkSL);
            this.Controls.Add(this._chkWP);
            this.Controls.Add(_lblMinus);
            this.Controls.Add(_lblPlus);
            this.Controls.Add(this._chkSW);
            this.Controls.Add(this._chkSP);
            this.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "WireToleranceControl";
            this.Size = new System.Drawing.Size(475, 500);
            this._grpLearnOptions.ResumeLayout(false);
            this._grpLearnOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numSP2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numSW2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numWP2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numWW2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numSL2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numWS2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numSL1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numWW1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numWP1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numSW1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numSP1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numWS1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
