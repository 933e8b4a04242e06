/*
 * Provides a panel for editing seal tolerances on an LpaSet through a SealToleranceController. It
 * lays out two checkbox rows, each with a minus and a plus numeric field under "(–)" and "(+)"
 * headers. The Advanced button opens the advanced wire settings dialog on the controller's set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Controller;
using Talrenix.Lpa.Interface;


namespace WireScan.Settings
{
  public class SealToleranceControl : UserControl, ILpaController
  {
    private SealToleranceController _c;
    public Controller Controller
    {
      get { return _c; }
    }

    public SealToleranceControl( LpaSet set )
    {
      InitializeComponent();

      // The controller is created after InitializeComponent, so the controls exist when it
      // receives this panel.
      _c = new SealToleranceController( set, this );
    }

    private void OnAdvanced( object sender, EventArgs e )
    {
      // The using block disposes the dialog once it closes, which also removes the dialog's error
      // handler.
      using( AdvancedWireSettingsForm form = new AdvancedWireSettingsForm( _c.LpaSet ) )
      {
        form.StartPosition = FormStartPosition.CenterParent;
        form.ShowDialog();
      }
    }

    private void OnHelp( object sender, EventArgs e )
    {
    }

    protected override void Dispose(bool disposing)
    {
      if( disposing && (components != null) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Forms code
    private IContainer components;

    private CheckBox  _chkSW;
    private CheckBox  _chkSP;
    private Button    _btnDefaults;
    private Button    _btnApply;
    private Button    _btnAdvanced;
    private NumericUpDown _numSP2;
    private NumericUpDown _numSP1;
    private NumericUpDown _numSW1;
    private NumericUpDown _numSW2;

    /// <summary>
    /// The two header labels are locals because nothing refers to them after layout.
    /// </summary>
    protected void InitializeComponent()
    {
      System.Windows.Forms.Label _lblMinus;
      System.Windows.Forms.Label _lblPlus;

      _lblMinus           = new System.Windows.Forms.Label();
      _lblPlus            = new System.Windows.Forms.Label();
      _chkSW              = new System.Windows.Forms.CheckBox();
      _chkSP              = new System.Windows.Forms.CheckBox();
      _btnDefaults        = new System.Windows.Forms.Button();
      _btnApply           = new System.Windows.Forms.Button();
      _btnAdvanced        = new System.Windows.Forms.Button();
      _numSP2             = new System.Windows.Forms.NumericUpDown();
      _numSP1             = new System.Windows.Forms.NumericUpDown();
      _numSW1             = new System.Windows.Forms.NumericUpDown();
      _numSW2             = new System.Windows.Forms.NumericUpDown();
      ((System.ComponentModel.ISupportInitialize)(_numSP2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(_numSP1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(_numSW1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(_numSW2)).BeginInit();
      this.SuspendLayout();
      // 
      // _lblMinus
      // 
      _lblMinus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      _lblMinus.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold);
      _lblMinus.Location = new System.Drawing.Point(194, 5);
      _lblMinus.Name = "_lblMinus";
      _lblMinus.Size = new System.Drawing.Size(123, 20);
      _lblMinus.TabIndex = 0;
      _lblMinus.Text = "(" + ((char)(160)) + "– )";
      _lblMinus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // _lblPlus
      // 
      _lblPlus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      _lblPlus.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold);
      _lblPlus.Location = new System.Drawing.Point(323, 5);
      _lblPlus.Name = "_lblPlus";
      _lblPlus.Size = new System.Drawing.Size(123, 20);
      _lblPlus.TabIndex = 1;
      _lblPlus.Text = "( + )";
      _lblPlus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // _chkSW
      // 
      _chkSW.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      _chkSW.AutoSize = true;
      _chkSW.Checked = true;
      _chkSW.CheckState = System.Windows.Forms.CheckState.Checked;
      _chkSW.Font = new System.Drawing.Font("Trebuchet MS", 12F);
      _chkSW.Location = new System.Drawing.Point(8, 71);
      _chkSW.Name = "_chkSW";
      _chkSW.Size = new System.Drawing.Size(15, 14);
      _chkSW.TabIndex = 5;
      // 
      // _chkSP
      // 
      _chkSP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      _chkSP.AutoSize = true;
      _chkSP.Checked = true;
      _chkSP.CheckState = System.Windows.Forms.CheckState.Checked;
      _chkSP.Font = new System.Drawing.Font("Trebuchet MS", 12F);
      _chkSP.Location = new System.Drawing.Point(8, 35);
      _chkSP.Name = "_chkSP";
      _chkSP.Size = new System.Drawing.Size(15, 14);
      _chkSP.TabIndex = 2;
      // 
      // _btnDefaults
      // 
      _btnDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      _btnDefaults.Font = new System.Drawing.Font("Trebuchet MS", 12F);
      _btnDefaults.Image = global::WireScan.Properties.Resources.table_refresh;
      _btnDefaults.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      _btnDefaults.Location = new System.Drawing.Point(3, 118);
      _btnDefaults.Name = "_btnDefaults";
      _btnDefaults.Size = new System.Drawing.Size(116, 32);
      _btnDefaults.TabIndex = 8;
      _btnDefaults.Text = "Defaults";
      _btnDefaults.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      _btnDefaults.UseVisualStyleBackColor = true;
      // 
      // _btnApply
      // 
      _btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      _btnApply.Font = new System.Drawing.Font("Trebuchet MS", 12F);
      _btnApply.Image = global::WireScan.Properties.Resources.lightning;
      _btnApply.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      _btnApply.Location = new System.Drawing.Point(361, 118);
      _btnApply.Name = "_btnApply";
      _btnApply.Size = new System.Drawing.Size(90, 32);
      _btnApply.TabIndex = 10;
      _btnApply.Text = "Apply";
      _btnApply.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      _btnApply.UseVisualStyleBackColor = true;
      // 
      // _btnAdvanced
      // 
      _btnAdvanced.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      _btnAdvanced.Font = new System.Drawing.Font("Trebuchet MS", 12F);
      _btnAdvanced.Image = global::WireScan.Properties.Resources.wrench_orange;
      _btnAdvanced.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      _btnAdvanced.Location = new System.Drawing.Point(125, 118);
      _btnAdvanced.Name = "_btnAdvanced";
      _btnAdvanced.Size = new System.Drawing.Size(116, 32);
      _btnAdvanced.TabIndex = 9;
      _btnAdvanced.Text = "Advanced";
      _btnAdvanced.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      _btnAdvanced.UseVisualStyleBackColor = true;
      _btnAdvanced.Click += new EventHandler(OnAdvanced);
      // 
      // _numSP2
      // 
      _numSP2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      _numSP2.Location = new System.Drawing.Point(323, 34);
      _numSP2.Name = "_numSP2";
      _numSP2.Size = new System.Drawing.Size(123, 26);
      _numSP2.TabIndex = 4;
      _numSP2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // _numSP1
      // 
      _numSP1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      _numSP1.Location = new System.Drawing.Point(194, 34);
      _numSP1.Name = "_numSP1";
      _numSP1.Size = new System.Drawing.Size(123, 26);
      _numSP1.TabIndex = 3;
      _numSP1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // _numSW1
      // 
      _numSW1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      _numSW1.Location = new System.Drawing.Point(194, 70);
      _numSW1.Name = "_numSW1";
      _numSW1.Size = new System.Drawing.Size(123, 26);
      _numSW1.TabIndex = 6;
      _numSW1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // _numSW2
      // 
      _numSW2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      _numSW2.Location = new System.Drawing.Point(323, 70);
      _numSW2.Name = "_numSW2";
      _numSW2.Size = new System.Drawing.Size(123, 26);
      _numSW2.TabIndex = 7;
      _numSW2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // SealToleranceControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.Controls.Add(_numSW2);
      this.Controls.Add(_numSW1);
      this.Controls.Add(_numSP1);
      this.Controls.Add(_numSP2);
      this.Controls.Add(_btnAdvanced);
      this.Controls.Add(_btnDefaults);
      this.Controls.Add(_btnApply);
      this.Controls.Add(_lblMinus);
      this.Controls.Add(_lblPlus);
      this.Controls.Add(_chkSW);
      this.Controls.Add(_chkSP);
      this.Font = new System.Drawing.Font("Trebuchet MS", 12F);
      this.Name = "SealToleranceControl";
      this.Size = new System.Drawing.Size(454, 153);
      ((System.ComponentModel.ISupportInitialize)(_numSP2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(_numSP1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(_numSW1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(_numSW2)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }
}
