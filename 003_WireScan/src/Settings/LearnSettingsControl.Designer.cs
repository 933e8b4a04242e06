namespace WireScan.Settings
{
	public class LearnSettingsControl : System.Windows.Forms.UserControl, Talrenix.Utilities.ITranslatable, Talrenix.Lpa.Controller.ILpaController
	{
		private Talrenix.Lpa.Controller.LearnSettingsController _c;
		private System.ComponentModel.IContainer components = null;

		protected System.Windows.Forms.Button _btnDefaults;
		protected System.Windows.Forms.Button _btnApply;
        private System.Windows.Forms.NumericUpDown _numMultiLearn;
        private System.Windows.Forms.Label _lblMultiLearn;
        private System.Windows.Forms.NumericUpDown _numLearnBeforeFail;
        private System.Windows.Forms.Label _lblLearnBeforeFail;

		public Talrenix.Lpa.Controller.Controller Controller
		{
			get { return _c; }
		}

		public LearnSettingsControl( Talrenix.Lpa.Library.LpaModel model )
		{
			InitializeComponent();
			_c = new Talrenix.Lpa.Controller.LearnSettingsController(model, this);
		}

        public void Translate(Talrenix.Utilities.ResourceManager resources, System.Globalization.CultureInfo culture)
        {
            _c.Translate(resources, culture);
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
            this._btnDefaults = new System.Windows.Forms.Button();
            this._btnApply = new System.Windows.Forms.Button();
            this._numMultiLearn = new System.Windows.Forms.NumericUpDown();
            this._lblMultiLearn = new System.Windows.Forms.Label();
            this._numLearnBeforeFail = new System.Windows.Forms.NumericUpDown();
            this._lblLearnBeforeFail = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this._numMultiLearn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numLearnBeforeFail)).BeginInit();
            this.SuspendLayout();
            // 
            // _btnDefaults
            // 
            this._btnDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnDefaults.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnDefaults.Image = global::WireScan.Properties.Resources.table_refresh;
            this._btnDefaults.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnDefaults.Location = new System.Drawing.Point(3, 161);
            this._btnDefaults.Name = "_btnDefaults";
            this._btnDefaults.Size = new System.Drawing.Size(116, 32);
            this._btnDefaults.TabIndex = 4;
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
            this._btnApply.Location = new System.Drawing.Point(160, 161);
            this._btnApply.Name = "_btnApply";
            this._btnApply.Size = new System.Drawing.Size(90, 32);
            this._btnApply.TabIndex = 5;
            this._btnApply.Text = "Apply";
            this._btnApply.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnApply.UseVisualStyleBackColor = true;
            // 
            // _numMultiLearn
            // 
            this._numMultiLearn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._numMultiLearn.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._numMultiLearn.Location = new System.Drawing.Point(200, 58);
            this._numMultiLearn.Maximum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this._numMultiLearn.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._numMultiLearn.Name = "_numMultiLearn";
            this._numMultiLearn.Size = new System.Drawing.Size(50, 26);
            this._numMultiLearn.TabIndex = 1;
            this._numMultiLearn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._numMultiLearn.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // _lblMultiLearn
            // 
            this._lblMultiLearn.AutoSize = true;
            this._lblMultiLearn.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._lblMultiLearn.Location = new System.Drawing.Point(3, 60);
            this._lblMultiLearn.Name = "_lblMultiLearn";
            this._lblMultiLearn.Size = new System.Drawing.Size(156, 22);
            this._lblMultiLearn.TabIndex = 0;
            this._lblMultiLearn.Text = "Multiple Learn Count";
            // 
            // _numLearnBeforeFail
            // 
            this._numLearnBeforeFail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._numLearnBeforeFail.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._numLearnBeforeFail.Location = new System.Drawing.Point(200, 90);
            this._numLearnBeforeFail.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._numLearnBeforeFail.Name = "_numLearnBeforeFail";
            this._numLearnBeforeFail.Size = new System.Drawing.Size(50, 26);
            this._numLearnBeforeFail.TabIndex = 3;
            this._numLearnBeforeFail.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._numLearnBeforeFail.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // _lblLearnBeforeFail
            // 
            this._lblLearnBeforeFail.AutoSize = true;
            this._lblLearnBeforeFail.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._lblLearnBeforeFail.Location = new System.Drawing.Point(3, 92);
            this._lblLearnBeforeFail.Name = "_lblLearnBeforeFail";
            this._lblLearnBeforeFail.Size = new System.Drawing.Size(178, 22);
            this._lblLearnBeforeFail.TabIndex = 2;
            this._lblLearnBeforeFail.Text = "Learn Count Before Fail";
            // 
            // LearnSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this._numLearnBeforeFail);
            this.Controls.Add(this._lblLearnBeforeFail);
            this.Controls.Add(this._numMultiLearn);
            this.Controls.Add(this._lblMultiLearn);
            this.Controls.Add(this._btnDefaults);
            this.Controls.Add(this._btnApply);
            this.Name = "LearnSettingsControl";
            this.Size = new System.Drawing.Size(253, 196);
            ((System.ComponentModel.ISupportInitialize)(this._numMultiLearn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numLearnBeforeFail)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
    }
 }
