namespace WireScan.Settings
{
	public class OutputSettingsControl : System.Windows.Forms.UserControl, Talrenix.Lpa.Controller.ILpaController
	{
		private Talrenix.Lpa.Controller.OutputSettingsController _c;
		private System.ComponentModel.IContainer components = null;

		protected System.Windows.Forms.TabControl _tabWires;
		protected System.Windows.Forms.Label _lblDoubleTimeout;
		protected System.Windows.Forms.Button _btnDefaults;
		protected System.Windows.Forms.Button _btnApply;
		protected System.Windows.Forms.Button _btnCancel;
		protected System.Windows.Forms.CheckBox _chkDontWaitOutput;
		private System.Windows.Forms.NumericUpDown _numDoublesTimeout;
		private System.Windows.Forms.ComboBox _cmbMachineType;
		private System.Windows.Forms.Label _lblMachineType;
        private System.Windows.Forms.GroupBox groupBox1;
        protected System.Windows.Forms.CheckBox _chkSaveChopLearn;
        protected System.Windows.Forms.CheckBox _chkSaveChopPower;
        private System.Windows.Forms.NumericUpDown _numChopperStation;
        protected System.Windows.Forms.Label _lblChopperStation;
        private System.Windows.Forms.Button _btnLoad;
        private System.Windows.Forms.NumericUpDown _numLearnTO;
        private System.Windows.Forms.Label _lblLearnTO;

		public Talrenix.Lpa.Controller.Controller Controller
		{
			get { return _c; }
		}

		public OutputSettingsControl(Talrenix.Lpa.Library.LpaModel model)
		{
			InitializeComponent();
            OutputsControl[] wires = new OutputsControl[model.MemoryPeek.Outputs.Length];
            for (int iWire = 0; iWire < wires.Length; ++iWire)
            {
                wires[iWire] = new OutputsControl(model, iWire + 1);
            }
            _c = new Talrenix.Lpa.Controller.OutputSettingsController(wires, model, this);
            _btnLoad.Text = WireScan.Program.RM.GetString("dialog_Load", Talrenix.Utilities.ResourceManager.CultureInfo);
		}

        private void _btnLoad_Click(object sender, System.EventArgs e)
        {
            WireScan.Forms.LoadPreconfigForm dlg = new Forms.LoadPreconfigForm();
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Talrenix.Lpa.Protocol.MachineDefaultsDataSet.MachineDefaultsRow defaults = dlg.MachineDefaults;
                _c.SetMachineDefaults(defaults);
            }
            dlg.Dispose();
        }

		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this._lblDoubleTimeout = new System.Windows.Forms.Label();
            this._tabWires = new System.Windows.Forms.TabControl();
            this._btnDefaults = new System.Windows.Forms.Button();
            this._btnApply = new System.Windows.Forms.Button();
            this._chkDontWaitOutput = new System.Windows.Forms.CheckBox();
            this._numDoublesTimeout = new System.Windows.Forms.NumericUpDown();
            this._cmbMachineType = new System.Windows.Forms.ComboBox();
            this._lblMachineType = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this._chkSaveChopLearn = new System.Windows.Forms.CheckBox();
            this._chkSaveChopPower = new System.Windows.Forms.CheckBox();
            this._numChopperStation = new System.Windows.Forms.NumericUpDown();
            this._lblChopperStation = new System.Windows.Forms.Label();
            this._btnLoad = new System.Windows.Forms.Button();
            this._numLearnTO = new System.Windows.Forms.NumericUpDown();
            this._lblLearnTO = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this._numDoublesTimeout)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numChopperStation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numLearnTO)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblDoubleTimeout
            // 
            this._lblDoubleTimeout.AutoSize = true;
            this._lblDoubleTimeout.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblDoubleTimeout.Location = new System.Drawing.Point(10, 338);
            this._lblDoubleTimeout.Name = "_lblDoubleTimeout";
            this._lblDoubleTimeout.Size = new System.Drawing.Size(129, 22);
            this._lblDoubleTimeout.TabIndex = 3;
            this._lblDoubleTimeout.Text = "Doubles Timeout";
            // 
            // _tabWires
            // 
            this._tabWires.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._tabWires.Location = new System.Drawing.Point(0, 14);
            this._tabWires.Name = "_tabWires";
            this._tabWires.SelectedIndex = 0;
            this._tabWires.Size = new System.Drawing.Size(450, 316);
            this._tabWires.TabIndex = 2;
            // 
            // _btnDefaults
            // 
            this._btnDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnDefaults.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnDefaults.Image = WireScan.Properties.Resources.table_refresh;
            this._btnDefaults.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnDefaults.Location = new System.Drawing.Point(133, 529);
            this._btnDefaults.Name = "_btnDefaults";
            this._btnDefaults.Size = new System.Drawing.Size(154, 31);
            this._btnDefaults.TabIndex = 8;
            this._btnDefaults.Text = "Defaults";
            this._btnDefaults.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _btnApply
            // 
            this._btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnApply.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnApply.Image = WireScan.Properties.Resources.lightning;
            this._btnApply.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnApply.Location = new System.Drawing.Point(293, 529);
            this._btnApply.Name = "_btnApply";
            this._btnApply.Size = new System.Drawing.Size(154, 31);
            this._btnApply.TabIndex = 9;
            this._btnApply.Text = "Apply";
            this._btnApply.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _chkDontWaitOutput
            // 
            this._chkDontWaitOutput.AutoSize = true;
            this._chkDontWaitOutput.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkDontWaitOutput.Location = new System.Drawing.Point(13, 484);
            this._chkDontWaitOutput.Name = "_chkDontWaitOutput";
            this._chkDontWaitOutput.Size = new System.Drawing.Size(179, 26);
            this._chkDontWaitOutput.TabIndex = 6;
            this._chkDontWaitOutput.Text = "Don\'t Wait on Output";
            // 
            // _numDoublesTimeout
            // 
            this._numDoublesTimeout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._numDoublesTimeout.Location = new System.Drawing.Point(360, 336);
            this._numDoublesTimeout.Name = "_numDoublesTimeout";
            this._numDoublesTimeout.Size = new System.Drawing.Size(83, 26);
            this._numDoublesTimeout.TabIndex = 4;
            this._numDoublesTimeout.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _cmbMachineType
            // 
            this._cmbMachineType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._cmbMachineType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbMachineType.FormattingEnabled = true;
            this._cmbMachineType.Location = new System.Drawing.Point(257, 3);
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
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this._chkSaveChopLearn);
            this.groupBox1.Controls.Add(this._chkSaveChopPower);
            this.groupBox1.Controls.Add(this._numChopperStation);
            this.groupBox1.Controls.Add(this._lblChopperStation);
            this.groupBox1.Location = new System.Drawing.Point(3, 400);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(445, 78);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            // 
            // _chkSaveChopLearn
            // 
            this._chkSaveChopLearn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._chkSaveChopLearn.AutoSize = true;
            this._chkSaveChopLearn.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkSaveChopLearn.Location = new System.Drawing.Point(218, 46);
            this._chkSaveChopLearn.Name = "_chkSaveChopLearn";
            this._chkSaveChopLearn.Size = new System.Drawing.Size(210, 26);
            this._chkSaveChopLearn.TabIndex = 3;
            this._chkSaveChopLearn.Text = "Save Chop Data On Learn";
            // 
            // _chkSaveChopPower
            // 
            this._chkSaveChopPower.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._chkSaveChopPower.AutoSize = true;
            this._chkSaveChopPower.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkSaveChopPower.Location = new System.Drawing.Point(218, 17);
            this._chkSaveChopPower.Name = "_chkSaveChopPower";
            this._chkSaveChopPower.Size = new System.Drawing.Size(217, 26);
            this._chkSaveChopPower.TabIndex = 2;
            this._chkSaveChopPower.Text = "Save Chop Data On Power";
            // 
            // _numChopperStation
            // 
            this._numChopperStation.Location = new System.Drawing.Point(138, 17);
            this._numChopperStation.Name = "_numChopperStation";
            this._numChopperStation.Size = new System.Drawing.Size(83, 26);
            this._numChopperStation.TabIndex = 1;
            this._numChopperStation.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _lblChopperStation
            // 
            this._lblChopperStation.AutoSize = true;
            this._lblChopperStation.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblChopperStation.Location = new System.Drawing.Point(6, 19);
            this._lblChopperStation.Name = "_lblChopperStation";
            this._lblChopperStation.Size = new System.Drawing.Size(126, 22);
            this._lblChopperStation.TabIndex = 0;
            this._lblChopperStation.Text = "Chopper Station";
            // 
            // _btnLoad
            // 
            this._btnLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnLoad.Image = WireScan.Properties.Resources.wrench;
            this._btnLoad.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnLoad.Location = new System.Drawing.Point(288, 481);
            this._btnLoad.Name = "_btnLoad";
            this._btnLoad.Size = new System.Drawing.Size(154, 31);
            this._btnLoad.TabIndex = 7;
            this._btnLoad.Text = "Load Presets...";
            this._btnLoad.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnLoad.UseVisualStyleBackColor = true;
            this._btnLoad.Click += new System.EventHandler(this._btnLoad_Click);
            // 
            // _numLearnTO
            // 
            this._numLearnTO.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._numLearnTO.Location = new System.Drawing.Point(360, 368);
            this._numLearnTO.Name = "_numLearnTO";
            this._numLearnTO.Size = new System.Drawing.Size(83, 26);
            this._numLearnTO.TabIndex = 12;
            this._numLearnTO.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _lblLearnTO
            // 
            this._lblLearnTO.AutoSize = true;
            this._lblLearnTO.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblLearnTO.Location = new System.Drawing.Point(10, 370);
            this._lblLearnTO.Name = "_lblLearnTO";
            this._lblLearnTO.Size = new System.Drawing.Size(113, 22);
            this._lblLearnTO.TabIndex = 11;
            this._lblLearnTO.Text = "Learn Timeout";
            // 
            // OutputSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this._numLearnTO);
            this.Controls.Add(this._lblLearnTO);
            this.Controls.Add(this._btnLoad);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this._cmbMachineType);
            this.Controls.Add(this._lblMachineType);
            this.Controls.Add(this._numDoublesTimeout);
            this.Controls.Add(this._lblDoubleTimeout);
            this.Controls.Add(this._chkDontWaitOutput);
            this.Controls.Add(this._tabWires);
            this.Controls.Add(this._btnDefaults);
            this.Controls.Add(this._btnApply);
            this.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "OutputSettingsControl";
            this.Size = new System.Drawing.Size(450, 563);
            ((System.ComponentModel.ISupportInitialize)(this._numDoublesTimeout)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numChopperStation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numLearnTO)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
