namespace WireScan
{
    partial class MiniView
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Button _btnLearn;
        private System.Windows.Forms.Button _btnExpand;
        private System.Windows.Forms.TrackBar _trackbar;
        private System.Windows.Forms.Button _btnshowhide;
        private System.Windows.Forms.SplitContainer _splitcontainer;
        private System.Windows.Forms.Button _btnDisable;
        private System.Windows.Forms.Button _btnReverse;
        private System.Windows.Forms.Button _btnLoad;

        private void InitializeComponent()
        {
            this._trackbar = new System.Windows.Forms.TrackBar();
            this._btnshowhide = new System.Windows.Forms.Button();
            this._splitcontainer = new System.Windows.Forms.SplitContainer();
            this._btnReverse = new System.Windows.Forms.Button();
            this._btnDisable = new System.Windows.Forms.Button();
            this._btnExpand = new System.Windows.Forms.Button();
            this._btnLearn = new System.Windows.Forms.Button();
            this._btnLoad = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this._trackbar)).BeginInit();
            this._splitcontainer.Panel1.SuspendLayout();
            this._splitcontainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // _trackbar
            // 
            this._trackbar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._trackbar.Location = new System.Drawing.Point(0, 0);
            this._trackbar.Maximum = 100;
            this._trackbar.Minimum = 10;
            this._trackbar.Name = "_trackbar";
            this._trackbar.Size = new System.Drawing.Size(144, 45);
            this._trackbar.TabIndex = 0;
            this._trackbar.TickStyle = System.Windows.Forms.TickStyle.None;
            this._trackbar.Value = 100;
            this._trackbar.Scroll += new System.EventHandler(this.OnTrackChanged);
            // 
            // _btnshowhide
            // 
            this._btnshowhide.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnshowhide.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnshowhide.Location = new System.Drawing.Point(150, 0);
            this._btnshowhide.Name = "_btnshowhide";
            this._btnshowhide.Size = new System.Drawing.Size(39, 23);
            this._btnshowhide.TabIndex = 1;
            this._btnshowhide.Text = "S/H";
            this._btnshowhide.UseVisualStyleBackColor = true;
            this._btnshowhide.Click += new System.EventHandler(this.OnShowHide);
            // 
            // _splitcontainer
            // 
            this._splitcontainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._splitcontainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this._splitcontainer.IsSplitterFixed = true;
            this._splitcontainer.Location = new System.Drawing.Point(3, 29);
            this._splitcontainer.Name = "_splitcontainer";
            // 
            // _splitcontainer.Panel1
            // 
            this._splitcontainer.Panel1.Controls.Add(this._btnLoad);
            this._splitcontainer.Panel1.Controls.Add(this._btnReverse);
            this._splitcontainer.Panel1.Controls.Add(this._btnDisable);
            this._splitcontainer.Panel1.Controls.Add(this._btnExpand);
            this._splitcontainer.Panel1.Controls.Add(this._btnLearn);
            this._splitcontainer.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            // 
            // _splitcontainer.Panel2
            // 
            this._splitcontainer.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this._splitcontainer.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this._splitcontainer.Size = new System.Drawing.Size(186, 144);
            this._splitcontainer.SplitterDistance = 40;
            this._splitcontainer.SplitterWidth = 2;
            this._splitcontainer.TabIndex = 2;
            // 
            // _btnReverse
            // 
            this._btnReverse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnReverse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnReverse.Image = global::WireScan.Properties.Resources.arrow_redo;
            this._btnReverse.Location = new System.Drawing.Point(4, 90);
            this._btnReverse.Name = "_btnReverse";
            this._btnReverse.Size = new System.Drawing.Size(33, 23);
            this._btnReverse.TabIndex = 3;
            this._btnReverse.UseVisualStyleBackColor = true;
            this._btnReverse.Click += new System.EventHandler(this._btnReverse_Click);
            // 
            // _btnDisable
            // 
            this._btnDisable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnDisable.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnDisable.Image = global::WireScan.Properties.Resources.cross;
            this._btnDisable.Location = new System.Drawing.Point(4, 119);
            this._btnDisable.Name = "_btnDisable";
            this._btnDisable.Size = new System.Drawing.Size(33, 23);
            this._btnDisable.TabIndex = 2;
            this._btnDisable.UseVisualStyleBackColor = true;
            this._btnDisable.Click += new System.EventHandler(this.OnDisableLPA);
            // 
            // _btnExpand
            // 
            this._btnExpand.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnExpand.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnExpand.Image = global::WireScan.Properties.Resources.magnifier;
            this._btnExpand.Location = new System.Drawing.Point(4, 61);
            this._btnExpand.Name = "_btnExpand";
            this._btnExpand.Size = new System.Drawing.Size(33, 23);
            this._btnExpand.TabIndex = 1;
            this._btnExpand.UseVisualStyleBackColor = true;
            this._btnExpand.Click += new System.EventHandler(this.OnExpand);
            // 
            // _btnLearn
            // 
            this._btnLearn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnLearn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnLearn.Image = global::WireScan.Properties.Resources.lightning;
            this._btnLearn.Location = new System.Drawing.Point(4, 3);
            this._btnLearn.Name = "_btnLearn";
            this._btnLearn.Size = new System.Drawing.Size(33, 23);
            this._btnLearn.TabIndex = 0;
            this._btnLearn.UseVisualStyleBackColor = true;
            this._btnLearn.Click += new System.EventHandler(this.OnLearn);
            // 
            // _btnLoad
            // 
            this._btnLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnLoad.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnLoad.Image = global::WireScan.Properties.Resources.page_green;
            this._btnLoad.Location = new System.Drawing.Point(4, 32);
            this._btnLoad.Name = "_btnLoad";
            this._btnLoad.Size = new System.Drawing.Size(33, 23);
            this._btnLoad.TabIndex = 4;
            this._btnLoad.UseVisualStyleBackColor = true;
            this._btnLoad.Click += new System.EventHandler(this.OnLoadProfile);
            // 
            // MiniView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this._splitcontainer);
            this.Controls.Add(this._btnshowhide);
            this.Controls.Add(this._trackbar);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "MiniView";
            this.Size = new System.Drawing.Size(192, 176);
            ((System.ComponentModel.ISupportInitialize)(this._trackbar)).EndInit();
            this._splitcontainer.Panel1.ResumeLayout(false);
            this._splitcontainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
