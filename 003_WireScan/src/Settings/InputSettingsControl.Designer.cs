namespace WireScan.Settings
{
    partial class InputSettingsControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._chkInput1Edge = new System.Windows.Forms.CheckBox();
            this._chkInput1Level = new System.Windows.Forms.CheckBox();
            this._cmbInput1EdgeMode = new System.Windows.Forms.ComboBox();
            this._lblInput1EdgeMode = new System.Windows.Forms.Label();
            this._cmbInput1EdgeActive = new System.Windows.Forms.ComboBox();
            this._lblInput1EdgeActive = new System.Windows.Forms.Label();
            this._cmbInput1LevelMode = new System.Windows.Forms.ComboBox();
            this._lblInput1LevelMode = new System.Windows.Forms.Label();
            this._cmbInput1LevelActive = new System.Windows.Forms.ComboBox();
            this._lblInput1LevelActive = new System.Windows.Forms.Label();
            this._cmbInput2EdgeMode = new System.Windows.Forms.ComboBox();
            this._lblInput2EdgeMode = new System.Windows.Forms.Label();
            this._cmbInput2LevelMode = new System.Windows.Forms.ComboBox();
            this._cmbInput2EdgeActive = new System.Windows.Forms.ComboBox();
            this._lblInput2LevelMode = new System.Windows.Forms.Label();
            this._lblInput2EdgeActive = new System.Windows.Forms.Label();
            this._chkInput2Edge = new System.Windows.Forms.CheckBox();
            this._cmbInput2LevelActive = new System.Windows.Forms.ComboBox();
            this._chkInput2Level = new System.Windows.Forms.CheckBox();
            this._lblInput2LevelActive = new System.Windows.Forms.Label();
            this._lblSetupMinDuration = new System.Windows.Forms.Label();
            this._numFiringPulseTimeout = new System.Windows.Forms.NumericUpDown();
            this._numMinSetupDuration = new System.Windows.Forms.NumericUpDown();
            this._group1 = new System.Windows.Forms.GroupBox();
            this._group2 = new System.Windows.Forms.GroupBox();
            this._chkFiringPulse = new System.Windows.Forms.CheckBox();
            this._cmbMachineType = new System.Windows.Forms.ComboBox();
            this._lblMachineType = new System.Windows.Forms.Label();
            this._container = new System.Windows.Forms.Panel();
            this._btnLoad = new System.Windows.Forms.Button();
            this._btnDefaults = new System.Windows.Forms.Button();
            this._btnApply = new System.Windows.Forms.Button();
            System.Windows.Forms.Label _lblms1 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label _lblms2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this._numFiringPulseTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numMinSetupDuration)).BeginInit();
            this._group1.SuspendLayout();
            this._group2.SuspendLayout();
            this._container.SuspendLayout();
            this.SuspendLayout();
            // 
            // _lblms1
            // 
            _lblms1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            _lblms1.AutoSize = true;
            _lblms1.Location = new System.Drawing.Point(365, 365);
            _lblms1.Name = "lblms1";
            _lblms1.Size = new System.Drawing.Size(29, 22);
            _lblms1.TabIndex = 4;
            _lblms1.Text = "ms";
            // 
            // _lblms2
            // 
            _lblms2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            _lblms2.AutoSize = true;
            _lblms2.Location = new System.Drawing.Point(365, 397);
            _lblms2.Name = "lblms2";
            _lblms2.Size = new System.Drawing.Size(29, 22);
            _lblms2.TabIndex = 7;
            _lblms2.Text = "ms";
            // 
            // _chkInput1Edge
            // 
            this._chkInput1Edge.AutoSize = true;
            this._chkInput1Edge.Location = new System.Drawing.Point(6, 99);
            this._chkInput1Edge.Name = "_chkInput1Edge";
            this._chkInput1Edge.Size = new System.Drawing.Size(64, 26);
            this._chkInput1Edge.TabIndex = 5;
            this._chkInput1Edge.Text = "Edge";
            this._chkInput1Edge.UseVisualStyleBackColor = true;
            // 
            // _chkInput1Level
            // 
            this._chkInput1Level.AutoSize = true;
            this._chkInput1Level.Location = new System.Drawing.Point(6, 27);
            this._chkInput1Level.Name = "_chkInput1Level";
            this._chkInput1Level.Size = new System.Drawing.Size(68, 26);
            this._chkInput1Level.TabIndex = 0;
            this._chkInput1Level.Text = "Level";
            this._chkInput1Level.UseVisualStyleBackColor = true;
            // 
            // _cmbInput1EdgeMode
            // 
            this._cmbInput1EdgeMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._cmbInput1EdgeMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbInput1EdgeMode.FormattingEnabled = true;
            this._cmbInput1EdgeMode.Location = new System.Drawing.Point(200, 97);
            this._cmbInput1EdgeMode.Name = "_cmbInput1EdgeMode";
            this._cmbInput1EdgeMode.Size = new System.Drawing.Size(182, 30);
            this._cmbInput1EdgeMode.TabIndex = 7;
            // 
            // _lblInput1EdgeMode
            // 
            this._lblInput1EdgeMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._lblInput1EdgeMode.AutoSize = true;
            this._lblInput1EdgeMode.Location = new System.Drawing.Point(146, 100);
            this._lblInput1EdgeMode.Name = "_lblInput1EdgeMode";
            this._lblInput1EdgeMode.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this._lblInput1EdgeMode.Size = new System.Drawing.Size(48, 22);
            this._lblInput1EdgeMode.TabIndex = 6;
            this._lblInput1EdgeMode.Text = "Mode";
            // 
            // _cmbInput1EdgeActive
            // 
            this._cmbInput1EdgeActive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._cmbInput1EdgeActive.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbInput1EdgeActive.FormattingEnabled = true;
            this._cmbInput1EdgeActive.Location = new System.Drawing.Point(200, 133);
            this._cmbInput1EdgeActive.Name = "_cmbInput1EdgeActive";
            this._cmbInput1EdgeActive.Size = new System.Drawing.Size(182, 30);
            this._cmbInput1EdgeActive.TabIndex = 9;
            // 
            // _lblInput1EdgeActive
            // 
            this._lblInput1EdgeActive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._lblInput1EdgeActive.AutoSize = true;
            this._lblInput1EdgeActive.Location = new System.Drawing.Point(138, 136);
            this._lblInput1EdgeActive.Name = "_lblInput1EdgeActive";
            this._lblInput1EdgeActive.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this._lblInput1EdgeActive.Size = new System.Drawing.Size(56, 22);
            this._lblInput1EdgeActive.TabIndex = 8;
            this._lblInput1EdgeActive.Text = "Active";
            // 
            // _cmbInput1LevelMode
            // 
            this._cmbInput1LevelMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._cmbInput1LevelMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbInput1LevelMode.FormattingEnabled = true;
            this._cmbInput1LevelMode.Location = new System.Drawing.Point(200, 25);
            this._cmbInput1LevelMode.Name = "_cmbInput1LevelMode";
            this._cmbInput1LevelMode.Size = new System.Drawing.Size(182, 30);
            this._cmbInput1LevelMode.TabIndex = 2;
            // 
            // _lblInput1LevelMode
            // 
            this._lblInput1LevelMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._lblInput1LevelMode.AutoSize = true;
            this._lblInput1LevelMode.Location = new System.Drawing.Point(146, 28);
            this._lblInput1LevelMode.Name = "_lblInput1LevelMode";
            this._lblInput1LevelMode.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this._lblInput1LevelMode.Size = new System.Drawing.Size(48, 22);
            this._lblInput1LevelMode.TabIndex = 1;
            this._lblInput1LevelMode.Text = "Mode";
            // 
            // _cmbInput1LevelActive
            // 
            this._cmbInput1LevelActive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._cmbInput1LevelActive.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbInput1LevelActive.FormattingEnabled = true;
            this._cmbInput1LevelActive.Location = new System.Drawing.Point(200, 61);
            this._cmbInput1LevelActive.Name = "_cmbInput1LevelActive";
            this._cmbInput1LevelActive.Size = new System.Drawing.Size(182, 30);
            this._cmbInput1LevelActive.TabIndex = 4;
            // 
            // _lblInput1LevelActive
            // 
            this._lblInput1LevelActive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._lblInput1LevelActive.AutoSize = true;
            this._lblInput1LevelActive.Location = new System.Drawing.Point(138, 64);
            this._lblInput1LevelActive.Name = "_lblInput1LevelActive";
            this._lblInput1LevelActive.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this._lblInput1LevelActive.Size = new System.Drawing.Size(56, 22);
            this._lblInput1LevelActive.TabIndex = 3;
            this._lblInput1LevelActive.Text = "Active";
            // 
            // _cmbInput2EdgeMode
            // 
            this._cmbInput2EdgeMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._cmbInput2EdgeMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbInput2EdgeMode.FormattingEnabled = true;
            this._cmbInput2EdgeMode.Location = new System.Drawing.Point(200, 97);
            this._cmbInput2EdgeMode.Name = "_cmbInput2EdgeMode";
            this._cmbInput2EdgeMode.Size = new System.Drawing.Size(182, 30);
            this._cmbInput2EdgeMode.TabIndex = 7;
            // 
            // _lblInput2EdgeMode
            // 
            this._lblInput2EdgeMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._lblInput2EdgeMode.AutoSize = true;
            this._lblInput2EdgeMode.Location = new System.Drawing.Point(146, 100);
            this._lblInput2EdgeMode.Name = "_lblInput2EdgeMode";
            this._lblInput2EdgeMode.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this._lblInput2EdgeMode.Size = new System.Drawing.Size(48, 22);
            this._lblInput2EdgeMode.TabIndex = 6;
            this._lblInput2EdgeMode.Text = "Mode";
            // 
            // _cmbInput2LevelMode
            // 
            this._cmbInput2LevelMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._cmbInput2LevelMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbInput2LevelMode.FormattingEnabled = true;
            this._cmbInput2LevelMode.Location = new System.Drawing.Point(200, 25);
            this._cmbInput2LevelMode.Name = "_cmbInput2LevelMode";
            this._cmbInput2LevelMode.Size = new System.Drawing.Size(182, 30);
            this._cmbInput2LevelMode.TabIndex = 2;
            // 
            // _cmbInput2EdgeActive
            // 
            this._cmbInput2EdgeActive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._cmbInput2EdgeActive.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbInput2EdgeActive.FormattingEnabled = true;
            this._cmbInput2EdgeActive.Location = new System.Drawing.Point(200, 133);
            this._cmbInput2EdgeActive.Name = "_cmbInput2EdgeActive";
            this._cmbInput2EdgeActive.Size = new System.Drawing.Size(182, 30);
            this._cmbInput2EdgeActive.TabIndex = 9;
            // 
            // _lblInput2LevelMode
            // 
            this._lblInput2LevelMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._lblInput2LevelMode.AutoSize = true;
            this._lblInput2LevelMode.Location = new System.Drawing.Point(146, 28);
            this._lblInput2LevelMode.Name = "_lblInput2LevelMode";
            this._lblInput2LevelMode.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this._lblInput2LevelMode.Size = new System.Drawing.Size(48, 22);
            this._lblInput2LevelMode.TabIndex = 1;
            this._lblInput2LevelMode.Text = "Mode";
            // 
            // _lblInput2EdgeActive
            // 
            this._lblInput2EdgeActive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._lblInput2EdgeActive.AutoSize = true;
            this._lblInput2EdgeActive.Location = new System.Drawing.Point(138, 136);
            this._lblInput2EdgeActive.Name = "_lblInput2EdgeActive";
            this._lblInput2EdgeActive.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this._lblInput2EdgeActive.Size = new System.Drawing.Size(56, 22);
            this._lblInput2EdgeActive.TabIndex = 8;
            this._lblInput2EdgeActive.Text = "Active";
            // 
            // _chkInput2Edge
            // 
            this._chkInput2Edge.AutoSize = true;
            this._chkInput2Edge.Location = new System.Drawing.Point(6, 99);
            this._chkInput2Edge.Name = "_chkInput2Edge";
            this._chkInput2Edge.Size = new System.Drawing.Size(64, 26);
            this._chkInput2Edge.TabIndex = 5;
            this._chkInput2Edge.Text = "Edge";
            this._chkInput2Edge.UseVisualStyleBackColor = true;
            // 
            // _cmbInput2LevelActive
            // 
            this._cmbInput2LevelActive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._cmbInput2LevelActive.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbInput2LevelActive.FormattingEnabled = true;
            this._cmbInput2LevelActive.Location = new System.Drawing.Point(200, 61);
            this._cmbInput2LevelActive.Name = "_cmbInput2LevelActive";
            this._cmbInput2LevelActive.Size = new System.Drawing.Size(182, 30);
            this._cmbInput2LevelActive.TabIndex = 4;
            // 
            // _chkInput2Level
            // 
            this._chkInput2Level.AutoSize = true;
            this._chkInput2Level.Location = new System.Drawing.Point(6, 27);
            this._chkInput2Level.Name = "_chkInput2Level";
            this._chkInput2Level.Size = new System.Drawing.Size(68, 26);
            this._chkInput2Level.TabIndex = 0;
            this._chkInput2Level.Text = "Level";
            this._chkInput2Level.UseVisualStyleBackColor = true;
            // 
            // _lblInput2LevelActive
            // 
            this._lblInput2LevelActive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._lblInput2LevelActive.AutoSize = true;
            this._lblInput2LevelActive.Location = new System.Drawing.Point(138, 64);
            this._lblInput2LevelActive.Name = "_lblInput2LevelActive";
            this._lblInput2LevelActive.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this._lblInput2LevelActive.Size = new System.Drawing.Size(56, 22);
            this._lblInput2LevelActive.TabIndex = 3;
            this._lblInput2LevelActive.Text = "Active";
            // 
            // _lblSetupMinDuration
            // 
            this._lblSetupMinDuration.AutoSize = true;
            this._lblSetupMinDuration.Location = new System.Drawing.Point(6, 397);
            this._lblSetupMinDuration.Name = "_lblSetupMinDuration";
            this._lblSetupMinDuration.Size = new System.Drawing.Size(183, 22);
            this._lblSetupMinDuration.TabIndex = 5;
            this._lblSetupMinDuration.Text = "Minimum Setup Duration";
            // 
            // _numFiringPulseTimeout
            // 
            this._numFiringPulseTimeout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._numFiringPulseTimeout.Location = new System.Drawing.Point(264, 363);
            this._numFiringPulseTimeout.Maximum = new decimal(new int[] {
            60000,
            0,
            0,
            0});
            this._numFiringPulseTimeout.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._numFiringPulseTimeout.Name = "_numFiringPulseTimeout";
            this._numFiringPulseTimeout.Size = new System.Drawing.Size(98, 26);
            this._numFiringPulseTimeout.TabIndex = 3;
            this._numFiringPulseTimeout.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // _numMinSetupDuration
            // 
            this._numMinSetupDuration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._numMinSetupDuration.Location = new System.Drawing.Point(264, 395);
            this._numMinSetupDuration.Maximum = new decimal(new int[] {
            60000,
            0,
            0,
            0});
            this._numMinSetupDuration.Name = "_numMinSetupDuration";
            this._numMinSetupDuration.Size = new System.Drawing.Size(98, 26);
            this._numMinSetupDuration.TabIndex = 6;
            this._numMinSetupDuration.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // _group1
            // 
            this._group1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._group1.Controls.Add(this._chkInput1Edge);
            this._group1.Controls.Add(this._cmbInput1LevelMode);
            this._group1.Controls.Add(this._chkInput1Level);
            this._group1.Controls.Add(this._lblInput1LevelActive);
            this._group1.Controls.Add(this._cmbInput1EdgeMode);
            this._group1.Controls.Add(this._cmbInput1LevelActive);
            this._group1.Controls.Add(this._lblInput1EdgeMode);
            this._group1.Controls.Add(this._lblInput1LevelMode);
            this._group1.Controls.Add(this._cmbInput1EdgeActive);
            this._group1.Controls.Add(this._lblInput1EdgeActive);
            this._group1.Location = new System.Drawing.Point(3, 3);
            this._group1.Name = "_group1";
            this._group1.Size = new System.Drawing.Size(398, 174);
            this._group1.TabIndex = 0;
            this._group1.TabStop = false;
            this._group1.Text = "Input 1";
            // 
            // _group2
            // 
            this._group2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._group2.Controls.Add(this._cmbInput2EdgeMode);
            this._group2.Controls.Add(this._cmbInput2LevelMode);
            this._group2.Controls.Add(this._lblInput2EdgeMode);
            this._group2.Controls.Add(this._lblInput2LevelActive);
            this._group2.Controls.Add(this._chkInput2Level);
            this._group2.Controls.Add(this._cmbInput2EdgeActive);
            this._group2.Controls.Add(this._cmbInput2LevelActive);
            this._group2.Controls.Add(this._lblInput2LevelMode);
            this._group2.Controls.Add(this._chkInput2Edge);
            this._group2.Controls.Add(this._lblInput2EdgeActive);
            this._group2.Location = new System.Drawing.Point(3, 183);
            this._group2.Name = "_group2";
            this._group2.Size = new System.Drawing.Size(398, 174);
            this._group2.TabIndex = 1;
            this._group2.TabStop = false;
            this._group2.Text = "Input 2";
            // 
            // _chkFiringPulse
            // 
            this._chkFiringPulse.AutoSize = true;
            this._chkFiringPulse.Location = new System.Drawing.Point(10, 364);
            this._chkFiringPulse.Name = "_chkFiringPulse";
            this._chkFiringPulse.Size = new System.Drawing.Size(15, 14);
            this._chkFiringPulse.TabIndex = 2;
            this._chkFiringPulse.UseVisualStyleBackColor = true;
            // 
            // _cmbMachineType
            // 
            this._cmbMachineType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._cmbMachineType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbMachineType.FormattingEnabled = true;
            this._cmbMachineType.Location = new System.Drawing.Point(203, 3);
            this._cmbMachineType.Name = "_cmbMachineType";
            this._cmbMachineType.Size = new System.Drawing.Size(190, 30);
            this._cmbMachineType.TabIndex = 1;
            this._cmbMachineType.Visible = false;
            // 
            // _lblMachineType
            // 
            this._lblMachineType.AutoSize = true;
            this._lblMachineType.Location = new System.Drawing.Point(3, 6);
            this._lblMachineType.Name = "_lblMachineType";
            this._lblMachineType.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this._lblMachineType.Size = new System.Drawing.Size(108, 22);
            this._lblMachineType.TabIndex = 0;
            this._lblMachineType.Text = "Machine Type";
            this._lblMachineType.Visible = false;
            // 
            // _container
            // 
            this._container.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._container.Controls.Add(this._lblSetupMinDuration);
            this._container.Controls.Add(this._chkFiringPulse);
            this._container.Controls.Add(this._numFiringPulseTimeout);
            this._container.Controls.Add(this._numMinSetupDuration);
            this._container.Controls.Add(_lblms1);
            this._container.Controls.Add(_lblms2);
            this._container.Controls.Add(this._group1);
            this._container.Controls.Add(this._group2);
            this._container.Location = new System.Drawing.Point(0, 6);
            this._container.Name = "_container";
            this._container.Size = new System.Drawing.Size(404, 433);
            this._container.TabIndex = 21;
            // 
            // _btnLoad
            // 
            this._btnLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnLoad.Image = global::WireScan.Properties.Resources.wrench;
            this._btnLoad.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnLoad.Location = new System.Drawing.Point(231, 445);
            this._btnLoad.Name = "_btnLoad";
            this._btnLoad.Size = new System.Drawing.Size(154, 31);
            this._btnLoad.TabIndex = 2;
            this._btnLoad.Text = "Load Presets...";
            this._btnLoad.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnLoad.UseVisualStyleBackColor = true;
            this._btnLoad.Click += new System.EventHandler(this._btnLoad_Click);
            // 
            // _btnDefaults
            // 
            this._btnDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnDefaults.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnDefaults.Image = global::WireScan.Properties.Resources.table_refresh;
            this._btnDefaults.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnDefaults.Location = new System.Drawing.Point(239, 515);
            this._btnDefaults.Name = "_btnDefaults";
            this._btnDefaults.Size = new System.Drawing.Size(154, 31);
            this._btnDefaults.TabIndex = 4;
            this._btnDefaults.Text = "Defaults";
            this._btnDefaults.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _btnApply
            // 
            this._btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnApply.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnApply.Image = global::WireScan.Properties.Resources.lightning;
            this._btnApply.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnApply.Location = new System.Drawing.Point(10, 515);
            this._btnApply.Name = "_btnApply";
            this._btnApply.Size = new System.Drawing.Size(154, 31);
            this._btnApply.TabIndex = 3;
            this._btnApply.Text = "Apply";
            this._btnApply.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // InputSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this._btnLoad);
            this.Controls.Add(this._cmbMachineType);
            this.Controls.Add(this._lblMachineType);
            this.Controls.Add(this._btnDefaults);
            this.Controls.Add(this._btnApply);
            this.Controls.Add(this._container);
            this.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "InputSettingsControl";
            this.Size = new System.Drawing.Size(404, 582);
            ((System.ComponentModel.ISupportInitialize)(this._numFiringPulseTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numMinSetupDuration)).EndInit();
            this._group1.ResumeLayout(false);
            this._group1.PerformLayout();
            this._group2.ResumeLayout(false);
            this._group2.PerformLayout();
            this._container.ResumeLayout(false);
            this._container.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox _cmbInput2LevelMode;
        private System.Windows.Forms.Label _lblInput2LevelMode;
        private System.Windows.Forms.ComboBox _cmbInput2LevelActive;
        private System.Windows.Forms.Label _lblInput2LevelActive;
        private System.Windows.Forms.ComboBox _cmbInput2EdgeMode;
        private System.Windows.Forms.Label _lblInput2EdgeMode;
        private System.Windows.Forms.ComboBox _cmbInput2EdgeActive;
        private System.Windows.Forms.Label _lblInput2EdgeActive;
        private System.Windows.Forms.ComboBox _cmbInput1EdgeMode;
        private System.Windows.Forms.Label _lblInput1EdgeMode;
        private System.Windows.Forms.ComboBox _cmbInput1EdgeActive;
        private System.Windows.Forms.Label _lblInput1EdgeActive;
        private System.Windows.Forms.ComboBox _cmbInput1LevelMode;
        private System.Windows.Forms.Label _lblInput1LevelMode;
        private System.Windows.Forms.ComboBox _cmbInput1LevelActive;
        private System.Windows.Forms.Label _lblInput1LevelActive;
        private System.Windows.Forms.CheckBox _chkInput1Edge;
        private System.Windows.Forms.CheckBox _chkInput1Level;
        private System.Windows.Forms.CheckBox _chkInput2Edge;
        private System.Windows.Forms.CheckBox _chkInput2Level;
        private System.Windows.Forms.Label _lblSetupMinDuration;
        private System.Windows.Forms.NumericUpDown _numFiringPulseTimeout;
        private System.Windows.Forms.NumericUpDown _numMinSetupDuration;
        protected System.Windows.Forms.Button _btnDefaults;
        protected System.Windows.Forms.Button _btnApply;
        private System.Windows.Forms.GroupBox _group1;
        private System.Windows.Forms.GroupBox _group2;
        private System.Windows.Forms.CheckBox _chkFiringPulse;
        private System.Windows.Forms.ComboBox _cmbMachineType;
        private System.Windows.Forms.Label _lblMachineType;
        private System.Windows.Forms.Panel _container;
        private System.Windows.Forms.Button _btnLoad;
    }
}
