/*
 * Hosts a CCD threshold editor made of a label, a numeric box and Defaults, Apply and Auto Step
 * buttons, while a CcdSettingsController built over the model holds the logic. The control exposes
 * that controller through ILpaController and passes translation on to it. The Auto Step button
 * opens a modal dialog and asks the controller to refresh when the dialog closes with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Talrenix.Lpa.Controller;
using Talrenix.Lpa.Library;
using Talrenix.Utilities;

namespace WireScan.Settings
{
	public class CcdSettingsControl : UserControl, ITranslatable, ILpaController
	{
		private readonly CcdSettingsController	_controller;

		#region ILpaController
		public Controller		Controller
		{
			get { return _controller; }
		}
		#endregion

        #region Construction
        public CcdSettingsControl(LpaModel model)
        {
            // The child controls are built first, so they already exist when the controller is
            // handed this control.
            InitializeComponent();

			_controller		= new CcdSettingsController(model, this);
        }
		#endregion

		#region ITranslatable
		public void Translate(ResourceManager resources, System.Globalization.CultureInfo culture)
		{
            _controller.Translate(resources, culture);
        }
		#endregion

		#region UI methods
		private void OnAutoStepCcd(object sender, EventArgs e)
		{
			// Without privileges no dialog opens, and the Unauthorized error code goes to
			// Program.AnalyzeErrorCode instead.
			if (_controller.HasPrivileges)
			{
				using (AutoStepCcdForm dlg = new AutoStepCcdForm(_controller.LpaModel))
				{
					dlg.StartPosition = FormStartPosition.CenterParent;
					// Any result other than OK leaves the shown values as they were.
					if (dlg.ShowDialog() == DialogResult.OK) _controller.RefreshData();
				}
			}
			else Program.AnalyzeErrorCode(ErrorCode.Unauthorized);
		}
		#endregion

		#region Constructors and Destructor
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this._btnAutoStepCcd		= new System.Windows.Forms.Button();
			this._lblThreshold			= new System.Windows.Forms.Label();
			this._btnDefaults			= new System.Windows.Forms.Button();
			this._btnApply				= new System.Windows.Forms.Button();
			this._numCcd				= new System.Windows.Forms.NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this._numCcd)).BeginInit();
			this.SuspendLayout();
			//
			// _btnAutoStepCcd
			//
			this._btnAutoStepCcd.Font					= new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._btnAutoStepCcd.ImageAlign				= System.Drawing.ContentAlignment.MiddleLeft;
			this._btnAutoStepCcd.Image					= global::WireScan.Properties.Resources.magnifier;
			this._btnAutoStepCcd.Location				= new System.Drawing.Point(7, 43);
			this._btnAutoStepCcd.Name					= "_btnAutoStepCcd";
			this._btnAutoStepCcd.Size					= new System.Drawing.Size(147, 32);
			this._btnAutoStepCcd.TabIndex				= 2;
			this._btnAutoStepCcd.Text					= "Auto Step CCD";
			this._btnAutoStepCcd.TextAlign				= ContentAlignment.MiddleRight;
			this._btnAutoStepCcd.UseVisualStyleBackColor	= true;
			this._btnAutoStepCcd.Click					+= new EventHandler(OnAutoStepCcd);
			//
			// _lblThreshold
			//
			this._lblThreshold.AutoSize					= true;
			this._lblThreshold.Font						= new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._lblThreshold.Location					= new System.Drawing.Point(3, 9);
			this._lblThreshold.Name						= "_lblThreshold";
			this._lblThreshold.Size						= new System.Drawing.Size(115, 22);
			this._lblThreshold.TabIndex					= 0;
			this._lblThreshold.Text						= "CCD Threshold";
			//
			// _btnDefaults
			//
			this._btnDefaults.Font						= new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._btnDefaults.ImageAlign				= System.Drawing.ContentAlignment.MiddleLeft;
			this._btnDefaults.Image						= WireScan.Properties.Resources.table_refresh;
			this._btnDefaults.Location					= new System.Drawing.Point(3, 91);
			this._btnDefaults.Name						= "_btnDefaults";
			this._btnDefaults.Size						= new System.Drawing.Size(116, 32);
			this._btnDefaults.TabIndex					= 3;
			this._btnDefaults.Text						= "Defaults";
			this._btnDefaults.TextAlign					= ContentAlignment.MiddleRight;
			this._btnDefaults.UseVisualStyleBackColor	= true;
			this._btnDefaults.Anchor					= ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
			//
			// _btnApply
			//
			this._btnApply.Font							= new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._btnApply.ImageAlign					= System.Drawing.ContentAlignment.MiddleLeft;
			this._btnApply.Image						= global::WireScan.Properties.Resources.lightning;
			this._btnApply.Location						= new System.Drawing.Point(133, 91);
			this._btnApply.Name							= "_btnApply";
			this._btnApply.Size							= new System.Drawing.Size(90, 32);
			this._btnApply.TabIndex						= 4;
			this._btnApply.Text							= "Apply";
			this._btnApply.TextAlign					= ContentAlignment.MiddleRight;
			this._btnApply.UseVisualStyleBackColor		= true;
			this._btnApply.Anchor						= ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			//
			// _numCcd
			//
			this._numCcd.Anchor							= ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
			this._numCcd.Location						= new System.Drawing.Point(153, 7);
			this._numCcd.Name							= "_numCcd";
			this._numCcd.Size							= new System.Drawing.Size(70, 26);
			this._numCcd.TabIndex						= 1;
			this._numCcd.TextAlign						= HorizontalAlignment.Right;
			//
			// CcdSettingsControl
			//
			this.AutoScaleDimensions					= new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode							= System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this._numCcd);
			this.Controls.Add(this._btnDefaults);
			this.Controls.Add(this._btnApply);
			this.Controls.Add(this._btnAutoStepCcd);
			this.Controls.Add(this._lblThreshold);
			this.Font									= new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name									= "CcdSettingsControl";
			this.Size									= new System.Drawing.Size(226, 126);
			((System.ComponentModel.ISupportInitialize)(this._numCcd)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		protected System.Windows.Forms.Button _btnAutoStepCcd;
		protected System.Windows.Forms.Label _lblThreshold;
		protected System.Windows.Forms.Button _btnDefaults;
		protected System.Windows.Forms.Button _btnApply;
		private System.Windows.Forms.NumericUpDown _numCcd;
		private System.ComponentModel.IContainer components;
		#endregion
	}
}
