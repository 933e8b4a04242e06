/*
 * Shows a borderless, topmost splash screen that extends a "Loading" label with dots. Once
 * started, a timer fades the form out and then disposes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace WireScan
{
  public class SplashForm : Form
  {
    /// <summary>
    /// This timer is not in components, so it is released by the tick handler rather than by
    /// Dispose.
    /// </summary>
    private Timer _timer = new Timer();

    public SplashForm()
    {
      InitializeComponent();

      _timer.Enabled = false;
      _timer.Interval = 50;
      _timer.Tick += new EventHandler( OnTimerTick );
    }

    private void OnTimerTick( object sender, EventArgs e )
    {
      Opacity -= .1;
      if( Opacity == 0 )
      {
        // The timer is disposed before the form, so no further ticks fire against a disposed form.
        _timer.Dispose();
        base.Dispose();
      }
    }

    public void Append()
    {
      _lblLoading.Text += " .";
      // Refresh repaints the label at once instead of waiting for the next paint message.
      _lblLoading.Refresh();
    }

    public void StartTimerToDestruction()
    {
      _timer.Start();
    }

    #region Form Code
    private IContainer components;

    protected override void Dispose(bool disposing)
    {
      if( disposing && (components != null) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    private Label _lblLoading;
    private Label _lblTitle;

    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(SplashForm));
      this._lblLoading = new Label();
      this._lblTitle = new Label();
      this.SuspendLayout();
      // 
      // _lblLoading
      // 
      this._lblLoading.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
      this._lblLoading.AutoSize = true;
      this._lblLoading.BackColor = Color.Transparent;
      this._lblLoading.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Bold);
      this._lblLoading.ForeColor = Color.DarkOrange;
      this._lblLoading.Location = new Point(12, 342);
      this._lblLoading.Name = "_lblLoading";
      this._lblLoading.Size = new Size(60, 18);
      this._lblLoading.TabIndex = 0;
      this._lblLoading.Text = "Loading ";
      // 
      // _lblTitle
      // 
      this._lblTitle.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
      this._lblTitle.AutoSize = true;
      this._lblTitle.BackColor = Color.Transparent;
      this._lblTitle.Font = new Font("Impact", 27.75F);
      this._lblTitle.ForeColor = Color.FromArgb(192, 255, 255);
      this._lblTitle.Location = new Point(314, 9);
      this._lblTitle.Name = "_lblTitle";
      this._lblTitle.Size = new Size(225, 45);
      this._lblTitle.TabIndex = 1;
      this._lblTitle.Text = "WireScan.NET";
      // 
      // SplashForm
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.BackgroundImage = ((Image)(resources.GetObject("$this.BackgroundImage")));
      this.BackgroundImageLayout = ImageLayout.Stretch;
      this.ClientSize = new Size(542, 369);
      this.Controls.Add(this._lblTitle);
      this.Controls.Add(this._lblLoading);
      this.FormBorderStyle = FormBorderStyle.None;
      this.Name = "SplashForm";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = "SplashForm";
      this.TopMost = true;
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion
  }
}
