/*
 * Implements a fixed-size dialog for advanced wire settings on an LpaSet, with Save, Cancel and
 * Defaults buttons and four numeric fields. The constructor builds the controls, then hands the
 * form to an AdvancedWireController, routes that controller's apply errors to a static ImageForm
 * handler, and loads the current values. Dispose removes that handler again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Controller;
using Talrenix.Lpa.Interface;


namespace WireScan.Settings
{
  public class AdvancedWireSettingsForm : Form
  {
    private AdvancedWireController _c;
    public Controller Controller
    {
      get { return _c; }
    }

    public Control    Control
    {
      get { return this; }
    }

    public AdvancedWireSettingsForm( LpaSet set )
    {
      InitializeComponent();

      Text = Program.RM.GetString( "dialog_AdvancedWireSettings" );
      _btnApply.Click += new EventHandler( OnApply );

      // The controller is created after InitializeComponent, so every control already exists when
      // it receives this form.
      _c = new AdvancedWireController( set, this );
      _c.ErrorCodeOnApply += ImageForm._onControllerErrorCodeOnApply;

      // Data is loaded only after the error handler is attached.
      _c.RefreshData();
    }

    private void OnApply( object sender, EventArgs e )
    {
      // On a modal dialog, setting DialogResult closes the form and returns OK from ShowDialog.
      DialogResult = DialogResult.OK;
    }

    protected override void Dispose(bool disposing)
    {
      // Runs whether or not disposing is true, so the subscription is always undone.
      _c.ErrorCodeOnApply -= ImageForm._onControllerErrorCodeOnApply;

      if( disposing && (components != null) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Forms code
    private IContainer components;

    protected RadioButton _rdoAutoManual;
    protected RadioButton _rdoAutoVariation;

    protected Label  _lblVariationLimitSeal;
    protected Label  _lblVariationLimitStrip;
    protected Label  _lblVariationFilter;
    private Button _btnDefaults;
    private Button _btnApply;
    private Button _btnCancel;
    protected Label _lblSealWidthThreshold;
    private NumericUpDown _numVF;
    private NumericUpDown _numSealWidthThreshold;
    private NumericUpDown _numSealVL;
    private NumericUpDown _numStripVL;

    private void InitializeComponent()
    {
      _rdoAutoManual = new System.Windows.Forms.RadioButton();
      _rdoAutoVariation = new System.Windows.Forms.RadioButton();
      _lblVariationLimitSeal = new System.Windows.Forms.Label();
      _lblVariationLimitStrip = new System.Windows.Forms.Label();
      _lblVariationFilter = new System.Windows.Forms.Label();
      _btnDefaults = new System.Windows.Forms.Button();
      _btnApply = new System.Windows.Forms.Button();
      _btnCancel = new System.Windows.Forms.Button();
      _lblSealWidthThreshold = new System.Windows.Forms.Label();
      _numVF = new System.Windows.Forms.NumericUpDown();
      _numSealWidthThreshold = new System.Windows.Forms.NumericUpDown();
      _numSealVL = new System.Windows.Forms.NumericUpDown();
      _numStripVL = new System.Windows.Forms.NumericUpDown();
      ((System.ComponentModel.ISupportInitialize)(_numVF)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(_numSealWidthThreshold)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(_numSealVL)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(_numStripVL)).BeginInit();
      this.SuspendLayout();
      // 
      // _rdoAutoManual
      // 
      _rdoAutoManual.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      _rdoAutoManual.AutoSize = true;
      _rdoAutoManual.Font = new System.Drawing.Font("Trebuchet MS", 9.75F);
      _rdoAutoManual.Location = new System.Drawing.Point(231, 12);
      _rdoAutoManual.Name = "_rdoAutoManual";
      _rdoAutoManual.Size = new System.Drawing.Size(67, 22);
      _rdoAutoManual.TabIndex = 1;
      _rdoAutoManual.Text = "Manual";
      // 
      // _rdoAutoVariation
      // 
      _rdoAutoVariation.AutoSize = true;
      _rdoAutoVariation.Checked = true;
      _rdoAutoVariation.Font = new System.Drawing.Font("Trebuchet MS", 9.75F);
      _rdoAutoVariation.Location = new System.Drawing.Point(12, 12);
      _rdoAutoVariation.Name = "_rdoAutoVariation";
      _rdoAutoVariation.Size = new System.Drawing.Size(141, 22);
      _rdoAutoVariation.TabIndex = 0;
      _rdoAutoVariation.TabStop = true;
      _rdoAutoVariation.Text = "Seal/strip variation";
      // 
      // _lblVariationLimitSeal
      // 
      _lblVariationLimitSeal.AutoSize = true;
      _lblVariationLimitSeal.Font = new System.Drawing.Font("Trebuchet MS", 12F);
      _lblVariationLimitSeal.Location = new System.Drawing.Point(12, 116);
      _lblVariationLimitSeal.Name = "_lblVariationLimitSeal";
      _lblVariationLimitSeal.Size = new System.Drawing.Size(146, 22);
      _lblVariationLimitSeal.TabIndex = 6;
      _lblVariationLimitSeal.Text = "Seal variation limit";
      // 
      // _lblVariationLimitStrip
      // 
      _lblVariationLimitStrip.AutoSize = true;
      _lblVariationLimitStrip.Font = new System.Drawing.Font("Trebuchet MS", 12F);
      _lblVariationLimitStrip.Location = new System.Drawing.Point(12, 148);
      _lblVariationLimitStrip.Name = "_lblVariationLimitStrip";
      _lblVariationLimitStrip.Size = new System.Drawing.Size(151, 22);
      _lblVariationLimitStrip.TabIndex = 8;
      _lblVariationLimitStrip.Text = "Strip variation limit";
      // 
      // _lblVariationFilter
      // 
      _lblVariationFilter.AutoSize = true;
      _lblVariationFilter.Font = new System.Drawing.Font("Trebuchet MS", 12F);
      _lblVariationFilter.Location = new System.Drawing.Point(12, 52);
      _lblVariationFilter.Name = "_lblVariationFilter";
      _lblVariationFilter.Size = new System.Drawing.Size(115, 22);
      _lblVariationFilter.TabIndex = 2;
      _lblVariationFilter.Text = "Variation filter";
      // 
      // _btnDefaults
      // 
      _btnDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      _btnDefaults.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold);
      _btnDefaults.Image = global::WireScan.Properties.Resources.table_refresh;
      _btnDefaults.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      _btnDefaults.Location = new System.Drawing.Point(12, 195);
      _btnDefaults.Name = "_btnDefaults";
      _btnDefaults.Size = new System.Drawing.Size(138, 32);
      _btnDefaults.TabIndex = 10;
      _btnDefaults.Text = "Defaults";
      _btnDefaults.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      _btnDefaults.UseVisualStyleBackColor = true;
      // 
      // _btnApply
      // 
      _btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      _btnApply.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold);
      _btnApply.Image = global::WireScan.Properties.Resources.tick;
      _btnApply.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      _btnApply.Location = new System.Drawing.Point(160, 195);
      _btnApply.Name = "_btnApply";
      _btnApply.Size = new System.Drawing.Size(138, 32);
      _btnApply.TabIndex = 11;
      _btnApply.Text = "Save";
      _btnApply.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      _btnApply.UseVisualStyleBackColor = true;
      // 
      // _btnCancel
      // 
      _btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      _btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      _btnCancel.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold);
      _btnCancel.Image = global::WireScan.Properties.Resources.cross;
      _btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      _btnCancel.Location = new System.Drawing.Point(304, 195);
      _btnCancel.Name = "_btnCancel";
      _btnCancel.Size = new System.Drawing.Size(138, 32);
      _btnCancel.TabIndex = 12;
      _btnCancel.Text = "Cancel";
      _btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      _btnCancel.UseVisualStyleBackColor = true;
      // 
      // _lblSealWidthThreshold
      // 
      _lblSealWidthThreshold.AutoSize = true;
      _lblSealWidthThreshold.Font = new System.Drawing.Font("Trebuchet MS", 12F);
      _lblSealWidthThreshold.Location = new System.Drawing.Point(12, 84);
      _lblSealWidthThreshold.Name = "_lblSealWidthThreshold";
      _lblSealWidthThreshold.Size = new System.Drawing.Size(161, 22);
      _lblSealWidthThreshold.TabIndex = 4;
      _lblSealWidthThreshold.Text = "Seal orientation limit";
      // 
      // _numVF
      // 
      _numVF.Location = new System.Drawing.Point(364, 50);
      _numVF.Name = "_numVF";
      _numVF.Size = new System.Drawing.Size(78, 26);
      _numVF.TabIndex = 3;
      _numVF.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // _numSealWidthThreshold
      // 
      _numSealWidthThreshold.Location = new System.Drawing.Point(364, 82);
      _numSealWidthThreshold.Name = "_numSealWidthThreshold";
      _numSealWidthThreshold.Size = new System.Drawing.Size(78, 26);
      _numSealWidthThreshold.TabIndex = 5;
      _numSealWidthThreshold.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // _numSealVL
      // 
      _numSealVL.Location = new System.Drawing.Point(364, 114);
      _numSealVL.Name = "_numSealVL";
      _numSealVL.Size = new System.Drawing.Size(78, 26);
      _numSealVL.TabIndex = 7;
      _numSealVL.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // _numStripVL
      // 
      _numStripVL.Location = new System.Drawing.Point(364, 146);
      _numStripVL.Name = "_numStripVL";
      _numStripVL.Size = new System.Drawing.Size(78, 26);
      _numStripVL.TabIndex = 9;
      _numStripVL.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // AdvancedWireSettingsForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.CancelButton = _btnCancel;
      this.ClientSize = new System.Drawing.Size(454, 239);
      this.Controls.Add(_numStripVL);
      this.Controls.Add(_numSealVL);
      this.Controls.Add(_numSealWidthThreshold);
      this.Controls.Add(_numVF);
      this.Controls.Add(_lblSealWidthThreshold);
      this.Controls.Add(_btnDefaults);
      this.Controls.Add(_btnApply);
      this.Controls.Add(_btnCancel);
      this.Controls.Add(_rdoAutoManual);
      this.Controls.Add(_rdoAutoVariation);
      this.Controls.Add(_lblVariationLimitSeal);
      this.Controls.Add(_lblVariationLimitStrip);
      this.Controls.Add(_lblVariationFilter);
      this.Font = new System.Drawing.Font("Trebuchet MS", 12F);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.Name = "AdvancedWireSettingsForm";
      ((System.ComponentModel.ISupportInitialize)(_numVF)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(_numSealWidthThreshold)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(_numSealVL)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(_numStripVL)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }
}
