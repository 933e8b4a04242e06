using Talrenix.Lpa.Library;
using Talrenix.Utilities;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace WireScan.Settings
{
	public class MachineCapacityControl : UserControl, ITranslatable, Talrenix.Lpa.Controller.ILpaController
    {
		private Talrenix.Lpa.Controller.MachineController _c;
		private System.ComponentModel.IContainer components = null;

		public Talrenix.Lpa.Controller.Controller Controller
		{
			get { return _c; }
		}


		public MachineCapacityControl(Talrenix.Lpa.Library.LpaModel model)
		{
			InitializeComponent();
			_c = new Talrenix.Lpa.Controller.MachineController(model, this);
		}

		public void Translate(ResourceManager resources, CultureInfo culture)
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
            this._rdoSingles = new System.Windows.Forms.RadioButton();
            this._rdoDoubles = new System.Windows.Forms.RadioButton();
            this._btnDefaults = new System.Windows.Forms.Button();
            this._btnApply = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _rdoSingles
            // 
            this._rdoSingles.AutoSize = true;
            this._rdoSingles.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._rdoSingles.Location = new System.Drawing.Point(3, 12);
            this._rdoSingles.Name = "_rdoSingles";
            this._rdoSingles.Size = new System.Drawing.Size(14, 13);
            this._rdoSingles.TabIndex = 0;
            this._rdoSingles.TabStop = true;
            this._rdoSingles.UseVisualStyleBackColor = true;
            // 
            // _rdoDoubles
            // 
            this._rdoDoubles.AutoSize = true;
            this._rdoDoubles.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._rdoDoubles.Location = new System.Drawing.Point(3, 44);
            this._rdoDoubles.Name = "_rdoDoubles";
            this._rdoDoubles.Size = new System.Drawing.Size(14, 13);
            this._rdoDoubles.TabIndex = 1;
            this._rdoDoubles.TabStop = true;
            this._rdoDoubles.UseVisualStyleBackColor = true;
            // 
            // _btnDefaults
            // 
            this._btnDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnDefaults.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnDefaults.Image = global::WireScan.Properties.Resources.table_refresh;
            this._btnDefaults.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnDefaults.Location = new System.Drawing.Point(3, 75);
            this._btnDefaults.Name = "_btnDefaults";
            this._btnDefaults.Size = new System.Drawing.Size(116, 32);
            this._btnDefaults.TabIndex = 2;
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
            this._btnApply.Location = new System.Drawing.Point(127, 75);
            this._btnApply.Name = "_btnApply";
            this._btnApply.Size = new System.Drawing.Size(90, 32);
            this._btnApply.TabIndex = 3;
            this._btnApply.Text = "Apply";
            this._btnApply.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnApply.UseVisualStyleBackColor = true;
            // 
            // MachineCapacityControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this._btnDefaults);
            this.Controls.Add(this._btnApply);
            this.Controls.Add(this._rdoDoubles);
            this.Controls.Add(this._rdoSingles);
            this.Name = "MachineCapacityControl";
            this.Size = new System.Drawing.Size(220, 110);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		private RadioButton _rdoSingles;
		private RadioButton _rdoDoubles;
		protected Button _btnDefaults;
		protected Button _btnApply;
    }
}
