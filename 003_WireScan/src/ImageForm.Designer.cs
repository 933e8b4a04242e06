using System;
using System.Windows.Forms;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Controls;
using Talrenix.Utilities;
using System.Collections.Generic;
using Talrenix.Lpa.Protocol;
using System.Threading;
using Talrenix.Lpa.Controller;
using Talrenix.Communications;
using Talrenix.Lpa.Imaging;
using Talrenix.Imaging;
using Talrenix.PcControls;
using System.Net;

namespace WireScan
{
	partial class ImageForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        #region Controls Initialization

        private void InitializeComponent()
        {
            System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
            System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
            System.Windows.Forms.ToolStrip toolStrip2;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageForm));
            this._tabControl = new System.Windows.Forms.TabControl();
            this._toolContainer = new System.Windows.Forms.ToolStripContainer();
            this._toolCommand = new System.Windows.Forms.ToolStrip();
            this._tsLearn = new System.Windows.Forms.ToolStripDropDownButton();
            this._tsLearnImage1 = new System.Windows.Forms.ToolStripMenuItem();
            this._tsLearnImage2 = new System.Windows.Forms.ToolStripMenuItem();
            this._tsLearnBoth = new System.Windows.Forms.ToolStripMenuItem();
            this._tsProfile = new System.Windows.Forms.ToolStripDropDownButton();
            this._tsProfileLoad = new System.Windows.Forms.ToolStripMenuItem();
            this._tsProfileSave = new System.Windows.Forms.ToolStripMenuItem();
            this._tsSetup = new System.Windows.Forms.ToolStripButton();
            this._tsView = new System.Windows.Forms.ToolStripDropDownButton();
            this._tsView1 = new System.Windows.Forms.ToolStripMenuItem();
            this._tsViewSP = new System.Windows.Forms.ToolStripMenuItem();
            this._tsViewWP = new System.Windows.Forms.ToolStripMenuItem();
            this._tsViewWW = new System.Windows.Forms.ToolStripMenuItem();
            this._tsViewSL = new System.Windows.Forms.ToolStripMenuItem();
            this._tsViewWS = new System.Windows.Forms.ToolStripMenuItem();
            this._tsView2 = new System.Windows.Forms.ToolStripMenuItem();
            this._tsViewSP2 = new System.Windows.Forms.ToolStripMenuItem();
            this._tsViewWP2 = new System.Windows.Forms.ToolStripMenuItem();
            this._tsViewWW2 = new System.Windows.Forms.ToolStripMenuItem();
            this._tsViewSL2 = new System.Windows.Forms.ToolStripMenuItem();
            this._tsViewWS2 = new System.Windows.Forms.ToolStripMenuItem();
            this._tsClear = new System.Windows.Forms.ToolStripDropDownButton();
            this._tsClearCounter1 = new System.Windows.Forms.ToolStripMenuItem();
            this._tsClearCounter2 = new System.Windows.Forms.ToolStripMenuItem();
            this._tsClearCounterBoth = new System.Windows.Forms.ToolStripMenuItem();
            this._tsClearTrend1 = new System.Windows.Forms.ToolStripMenuItem();
            this._tsClearTrend2 = new System.Windows.Forms.ToolStripMenuItem();
            this._tsClearTrendBoth = new System.Windows.Forms.ToolStripMenuItem();
            this._tsClearAll = new System.Windows.Forms.ToolStripMenuItem();
            this._tsZoom = new System.Windows.Forms.ToolStripButton();
            this._tsName = new System.Windows.Forms.ToolStripButton();
            this._lblLogging = new System.Windows.Forms.ToolStripLabel();
            this._tsStartLog = new System.Windows.Forms.ToolStripDropDownButton();
            this._tsLogStartNew = new System.Windows.Forms.ToolStripMenuItem();
            this._tsLogStartAppend = new System.Windows.Forms.ToolStripMenuItem();
            this._tsLogStartOpen = new System.Windows.Forms.ToolStripMenuItem();
            this._tsStopLog = new System.Windows.Forms.ToolStripButton();
            this._tsPopup = new System.Windows.Forms.ToolStripButton();
            this._tsDualView = new System.Windows.Forms.ToolStripButton();
            this._tsDisableLPA = new System.Windows.Forms.ToolStripButton();
            this._toolStripBottom = new System.Windows.Forms.ToolStrip();
            this._tsTransmit = new System.Windows.Forms.ToolStripLabel();
            this._tsReceive = new System.Windows.Forms.ToolStripLabel();
            this._tsComm = new System.Windows.Forms.ToolStripDropDownButton();
            this._tsLogStatus = new System.Windows.Forms.ToolStripLabel();
            this._tsCurrentProfile = new System.Windows.Forms.ToolStripLabel();
            this._tsStatus = new System.Windows.Forms.ToolStripLabel();
            this._tsCommClose = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            toolStrip2 = new System.Windows.Forms.ToolStrip();
            toolStrip2.SuspendLayout();
            this._toolContainer.BottomToolStripPanel.SuspendLayout();
            this._toolContainer.ContentPanel.SuspendLayout();
            this._toolContainer.LeftToolStripPanel.SuspendLayout();
            this._toolContainer.SuspendLayout();
            this._toolCommand.SuspendLayout();
            this._toolStripBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripMenuItem1
            // 
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            toolStripMenuItem1.Size = new System.Drawing.Size(177, 6);
            // 
            // toolStripMenuItem2
            // 
            toolStripMenuItem2.Name = "toolStripMenuItem2";
            toolStripMenuItem2.Size = new System.Drawing.Size(177, 6);
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new System.Drawing.Size(86, 6);
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripSeparator5
            // 
            toolStripSeparator5.Name = "toolStripSeparator5";
            toolStripSeparator5.Size = new System.Drawing.Size(86, 6);
            // 
            // toolStrip2
            // 
            toolStrip2.Dock = System.Windows.Forms.DockStyle.None;
            toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsStatus});
            toolStrip2.Location = new System.Drawing.Point(0, 0);
            toolStrip2.Name = "toolStrip2";
            toolStrip2.Size = new System.Drawing.Size(658, 25);
            toolStrip2.Stretch = true;
            toolStrip2.TabIndex = 1;
            // 
            // _tabControl
            // 
            this._tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tabControl.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tabControl.HotTrack = true;
            this._tabControl.Location = new System.Drawing.Point(0, 0);
            this._tabControl.Multiline = true;
            this._tabControl.Name = "_tabControl";
            this._tabControl.Padding = new System.Drawing.Point(20, 3);
            this._tabControl.SelectedIndex = 0;
            this._tabControl.Size = new System.Drawing.Size(570, 426);
            this._tabControl.TabIndex = 0;
            this._tabControl.SelectedIndexChanged += new System.EventHandler(this.OnTabControlChanged);
            // 
            // _toolContainer
            // 
            // 
            // _toolContainer.BottomToolStripPanel
            // 
            this._toolContainer.BottomToolStripPanel.Controls.Add(toolStrip2);
            this._toolContainer.BottomToolStripPanel.Controls.Add(this._toolStripBottom);
            // 
            // _toolContainer.ContentPanel
            // 
            this._toolContainer.ContentPanel.Controls.Add(this._tabControl);
            this._toolContainer.ContentPanel.Size = new System.Drawing.Size(570, 426);
            this._toolContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // _toolContainer.LeftToolStripPanel
            // 
            this._toolContainer.LeftToolStripPanel.Controls.Add(this._toolCommand);
            this._toolContainer.Location = new System.Drawing.Point(0, 0);
            this._toolContainer.Name = "_toolContainer";
            this._toolContainer.Size = new System.Drawing.Size(658, 501);
            this._toolContainer.TabIndex = 0;
            this._toolContainer.Text = "toolStripContainer2";
            // 
            // _toolCommand
            // 
            this._toolCommand.Dock = System.Windows.Forms.DockStyle.None;
            this._toolCommand.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsLearn,
            this._tsProfile,
            this._tsSetup,
            this._tsView,
            this._tsClear,
            this._tsZoom,
            this._tsName,
            toolStripSeparator3,
            this._lblLogging,
            this._tsStartLog,
            this._tsStopLog,
            toolStripSeparator5,
            this._tsPopup,
            this._tsDualView,
            this._tsDisableLPA});
            this._toolCommand.Location = new System.Drawing.Point(0, 0);
            this._toolCommand.Name = "_toolCommand";
            this._toolCommand.Size = new System.Drawing.Size(88, 426);
            this._toolCommand.Stretch = true;
            this._toolCommand.TabIndex = 0;
            this._toolCommand.TabStop = true;
            this._toolCommand.Text = "toolStrip1";
            // 
            // _tsLearn
            // 
            this._tsLearn.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsLearnImage1,
            this._tsLearnImage2,
            this._tsLearnBoth});
            this._tsLearn.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tsLearn.Image = Properties.Resources.lightning;
            this._tsLearn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._tsLearn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsLearn.Name = "_tsLearn";
            this._tsLearn.Size = new System.Drawing.Size(86, 26);
            this._tsLearn.Text = "Learn";
            this._tsLearn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _tsLearnImage1
            // 
            this._tsLearnImage1.Image = Properties.Resources.lightning_go;
            this._tsLearnImage1.Name = "_tsLearnImage1";
            this._tsLearnImage1.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D1)));
            this._tsLearnImage1.Size = new System.Drawing.Size(187, 26);
            this._tsLearnImage1.Text = "Image 1";
            // 
            // _tsLearnImage2
            // 
            this._tsLearnImage2.Image = Properties.Resources.lightning_go;
            this._tsLearnImage2.Name = "_tsLearnImage2";
            this._tsLearnImage2.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D2)));
            this._tsLearnImage2.Size = new System.Drawing.Size(187, 26);
            this._tsLearnImage2.Text = "Image 2";
            // 
            // _tsLearnBoth
            // 
            this._tsLearnBoth.Image = Properties.Resources.lightning_go;
            this._tsLearnBoth.Name = "_tsLearnBoth";
            this._tsLearnBoth.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.F3)));
            this._tsLearnBoth.Size = new System.Drawing.Size(187, 26);
            this._tsLearnBoth.Text = "Both";
            // 
            // _tsProfile
            // 
            this._tsProfile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsProfileLoad,
            this._tsProfileSave});
            this._tsProfile.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tsProfile.Image = Properties.Resources.page_green;
            this._tsProfile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._tsProfile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsProfile.Name = "_tsProfile";
            this._tsProfile.Size = new System.Drawing.Size(86, 26);
            this._tsProfile.Text = "Profile";
            this._tsProfile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _tsProfileLoad
            // 
            this._tsProfileLoad.Image = Properties.Resources.page_go;
            this._tsProfileLoad.Name = "_tsProfileLoad";
            this._tsProfileLoad.Size = new System.Drawing.Size(137, 26);
            this._tsProfileLoad.Text = "Load ...";
            this._tsProfileLoad.Click += new System.EventHandler(this.OnProfileLoad);
            // 
            // _tsProfileSave
            // 
            this._tsProfileSave.Image = Properties.Resources.page_save;
            this._tsProfileSave.Name = "_tsProfileSave";
            this._tsProfileSave.Size = new System.Drawing.Size(137, 26);
            this._tsProfileSave.Text = "Save ...";
            this._tsProfileSave.Click += new System.EventHandler(this.OnProfileSave);
            // 
            // _tsSetup
            // 
            this._tsSetup.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tsSetup.Image = Properties.Resources.wrench_orange;
            this._tsSetup.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._tsSetup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsSetup.Name = "_tsSetup";
            this._tsSetup.Size = new System.Drawing.Size(86, 26);
            this._tsSetup.Text = "Setup";
            this._tsSetup.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _tsView
            // 
            this._tsView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsView1,
            this._tsView2});
            this._tsView.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tsView.Image = Properties.Resources.chart_line_edit;
            this._tsView.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._tsView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsView.Name = "_tsView";
            this._tsView.Size = new System.Drawing.Size(86, 26);
            this._tsView.Text = "View";
            this._tsView.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _tsView1
            // 
            this._tsView1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsViewSP,
            this._tsViewWP,
            this._tsViewWW,
            this._tsViewSL,
            this._tsViewWS});
            this._tsView1.Image = Properties.Resources.chart_line;
            this._tsView1.Name = "_tsView1";
            this._tsView1.Size = new System.Drawing.Size(135, 26);
            this._tsView1.Text = "Image 1";
            // 
            // _tsViewSP
            // 
            this._tsViewSP.Checked = true;
            this._tsViewSP.CheckOnClick = true;
            this._tsViewSP.CheckState = System.Windows.Forms.CheckState.Checked;
            this._tsViewSP.Name = "_tsViewSP";
            this._tsViewSP.Size = new System.Drawing.Size(223, 26);
            this._tsViewSP.Text = "Seal position";
            // 
            // _tsViewWP
            // 
            this._tsViewWP.Checked = true;
            this._tsViewWP.CheckOnClick = true;
            this._tsViewWP.CheckState = System.Windows.Forms.CheckState.Checked;
            this._tsViewWP.Name = "_tsViewWP";
            this._tsViewWP.Size = new System.Drawing.Size(223, 26);
            this._tsViewWP.Text = "Wire position";
            // 
            // _tsViewWW
            // 
            this._tsViewWW.Checked = true;
            this._tsViewWW.CheckOnClick = true;
            this._tsViewWW.CheckState = System.Windows.Forms.CheckState.Checked;
            this._tsViewWW.Name = "_tsViewWW";
            this._tsViewWW.Size = new System.Drawing.Size(223, 26);
            this._tsViewWW.Text = "Conductor diameter";
            // 
            // _tsViewSL
            // 
            this._tsViewSL.Checked = true;
            this._tsViewSL.CheckOnClick = true;
            this._tsViewSL.CheckState = System.Windows.Forms.CheckState.Checked;
            this._tsViewSL.Name = "_tsViewSL";
            this._tsViewSL.Size = new System.Drawing.Size(223, 26);
            this._tsViewSL.Text = "Strip length";
            // 
            // _tsViewWS
            // 
            this._tsViewWS.Checked = true;
            this._tsViewWS.CheckOnClick = true;
            this._tsViewWS.CheckState = System.Windows.Forms.CheckState.Checked;
            this._tsViewWS.Name = "_tsViewWS";
            this._tsViewWS.Size = new System.Drawing.Size(223, 26);
            this._tsViewWS.Text = "Wire splay";
            // 
            // _tsView2
            // 
            this._tsView2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsViewSP2,
            this._tsViewWP2,
            this._tsViewWW2,
            this._tsViewSL2,
            this._tsViewWS2});
            this._tsView2.Image = Properties.Resources.chart_line;
            this._tsView2.Name = "_tsView2";
            this._tsView2.Size = new System.Drawing.Size(135, 26);
            this._tsView2.Text = "Image 2";
            // 
            // _tsViewSP2
            // 
            this._tsViewSP2.Checked = true;
            this._tsViewSP2.CheckOnClick = true;
            this._tsViewSP2.CheckState = System.Windows.Forms.CheckState.Checked;
            this._tsViewSP2.Name = "_tsViewSP2";
            this._tsViewSP2.Size = new System.Drawing.Size(223, 26);
            this._tsViewSP2.Text = "Seal position";
            // 
            // _tsViewWP2
            // 
            this._tsViewWP2.Checked = true;
            this._tsViewWP2.CheckOnClick = true;
            this._tsViewWP2.CheckState = System.Windows.Forms.CheckState.Checked;
            this._tsViewWP2.Name = "_tsViewWP2";
            this._tsViewWP2.Size = new System.Drawing.Size(223, 26);
            this._tsViewWP2.Text = "Wire position";
            // 
            // _tsViewWW2
            // 
            this._tsViewWW2.Checked = true;
            this._tsViewWW2.CheckOnClick = true;
            this._tsViewWW2.CheckState = System.Windows.Forms.CheckState.Checked;
            this._tsViewWW2.Name = "_tsViewWW2";
            this._tsViewWW2.Size = new System.Drawing.Size(223, 26);
            this._tsViewWW2.Text = "Conductor diameter";
            // 
            // _tsViewSL2
            // 
            this._tsViewSL2.Checked = true;
            this._tsViewSL2.CheckOnClick = true;
            this._tsViewSL2.CheckState = System.Windows.Forms.CheckState.Checked;
            this._tsViewSL2.Name = "_tsViewSL2";
            this._tsViewSL2.Size = new System.Drawing.Size(223, 26);
            this._tsViewSL2.Text = "Strip length";
            // 
            // _tsViewWS2
            // 
            this._tsViewWS2.Checked = true;
            this._tsViewWS2.CheckOnClick = true;
            this._tsViewWS2.CheckState = System.Windows.Forms.CheckState.Checked;
            this._tsViewWS2.Name = "_tsViewWS2";
            this._tsViewWS2.Size = new System.Drawing.Size(223, 26);
            this._tsViewWS2.Text = "Wire splay";
            // 
            // _tsClear
            // 
            this._tsClear.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsClearCounter1,
            this._tsClearCounter2,
            this._tsClearCounterBoth,
            toolStripMenuItem1,
            this._tsClearTrend1,
            this._tsClearTrend2,
            this._tsClearTrendBoth,
            toolStripMenuItem2,
            this._tsClearAll});
            this._tsClear.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tsClear.Image = Properties.Resources.chart_bar;
            this._tsClear.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._tsClear.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsClear.Name = "_tsClear";
            this._tsClear.Size = new System.Drawing.Size(86, 26);
            this._tsClear.Text = "Clear";
            this._tsClear.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _tsClearCounter1
            // 
            this._tsClearCounter1.Image = Properties.Resources.chart_bar_delete;
            this._tsClearCounter1.Name = "_tsClearCounter1";
            this._tsClearCounter1.Size = new System.Drawing.Size(180, 26);
            this._tsClearCounter1.Text = "Counters 1";
            // 
            // _tsClearCounter2
            // 
            this._tsClearCounter2.Image = Properties.Resources.chart_bar_delete;
            this._tsClearCounter2.Name = "_tsClearCounter2";
            this._tsClearCounter2.Size = new System.Drawing.Size(180, 26);
            this._tsClearCounter2.Text = "Counters 2";
            // 
            // _tsClearCounterBoth
            // 
            this._tsClearCounterBoth.Image = Properties.Resources.chart_bar_delete;
            this._tsClearCounterBoth.Name = "_tsClearCounterBoth";
            this._tsClearCounterBoth.Size = new System.Drawing.Size(180, 26);
            this._tsClearCounterBoth.Text = "Both Counters";
            // 
            // _tsClearTrend1
            // 
            this._tsClearTrend1.Image = Properties.Resources.chart_curve;
            this._tsClearTrend1.Name = "_tsClearTrend1";
            this._tsClearTrend1.Size = new System.Drawing.Size(180, 26);
            this._tsClearTrend1.Text = "Trends 1";
            // 
            // _tsClearTrend2
            // 
            this._tsClearTrend2.Image = Properties.Resources.chart_curve;
            this._tsClearTrend2.Name = "_tsClearTrend2";
            this._tsClearTrend2.Size = new System.Drawing.Size(180, 26);
            this._tsClearTrend2.Text = "Trends 2";
            // 
            // _tsClearTrendBoth
            // 
            this._tsClearTrendBoth.Image = Properties.Resources.chart_curve;
            this._tsClearTrendBoth.Name = "_tsClearTrendBoth";
            this._tsClearTrendBoth.Size = new System.Drawing.Size(180, 26);
            this._tsClearTrendBoth.Text = "Both Trends";
            // 
            // _tsClearAll
            // 
            this._tsClearAll.Image = Properties.Resources.bomb;
            this._tsClearAll.Name = "_tsClearAll";
            this._tsClearAll.Size = new System.Drawing.Size(180, 26);
            this._tsClearAll.Text = "All";
            // 
            // _tsZoom
            // 
            this._tsZoom.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tsZoom.Image = Properties.Resources.magnifier;
            this._tsZoom.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._tsZoom.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsZoom.Name = "_tsZoom";
            this._tsZoom.Size = new System.Drawing.Size(86, 26);
            this._tsZoom.Text = "Zoom";
            this._tsZoom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _tsName
            // 
            this._tsName.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tsName.Image = Properties.Resources.font;
            this._tsName.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._tsName.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsName.Name = "_tsName";
            this._tsName.Size = new System.Drawing.Size(86, 26);
            this._tsName.Text = "Name";
            this._tsName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _lblLogging
            // 
            this._lblLogging.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblLogging.Name = "_lblLogging";
            this._lblLogging.Size = new System.Drawing.Size(86, 22);
            this._lblLogging.Text = "Logging";
            this._lblLogging.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _tsStartLog
            // 
            this._tsStartLog.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsLogStartNew,
            this._tsLogStartAppend,
            this._tsLogStartOpen});
            this._tsStartLog.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tsStartLog.Image = Properties.Resources.control_play_blue;
            this._tsStartLog.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._tsStartLog.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsStartLog.Name = "_tsStartLog";
            this._tsStartLog.Size = new System.Drawing.Size(86, 26);
            this._tsStartLog.Text = "Start";
            this._tsStartLog.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _tsLogStartNew
            // 
            this._tsLogStartNew.Image = Properties.Resources.book_add;
            this._tsLogStartNew.Name = "_tsLogStartNew";
            this._tsLogStartNew.Size = new System.Drawing.Size(156, 26);
            this._tsLogStartNew.Text = "New ...";
            this._tsLogStartNew.Click += new System.EventHandler(this.OnLogNew);
            // 
            // _tsLogStartAppend
            // 
            this._tsLogStartAppend.Image = Properties.Resources.book_link;
            this._tsLogStartAppend.Name = "_tsLogStartAppend";
            this._tsLogStartAppend.Size = new System.Drawing.Size(156, 26);
            this._tsLogStartAppend.Text = "Append ...";
            this._tsLogStartAppend.Click += new System.EventHandler(this.OnLogAppend);
            // 
            // _tsLogStartOpen
            // 
            this._tsLogStartOpen.Image = Properties.Resources.book_open;
            this._tsLogStartOpen.Name = "_tsLogStartOpen";
            this._tsLogStartOpen.Size = new System.Drawing.Size(156, 26);
            this._tsLogStartOpen.Text = "Open ...";
            this._tsLogStartOpen.Click += new System.EventHandler(this.OnLogOpen);
            // 
            // _tsStopLog
            // 
            this._tsStopLog.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tsStopLog.Image = Properties.Resources.control_stop_blue;
            this._tsStopLog.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._tsStopLog.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsStopLog.Name = "_tsStopLog";
            this._tsStopLog.Size = new System.Drawing.Size(86, 26);
            this._tsStopLog.Text = "Stop";
            this._tsStopLog.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._tsStopLog.Click += new System.EventHandler(this.OnLogStop);
            // 
            // _tsPopup
            // 
            this._tsPopup.Enabled = false;
            this._tsPopup.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._tsPopup.Image = Properties.Resources.application_cascade;
            this._tsPopup.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._tsPopup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsPopup.Name = "_tsPopup";
            this._tsPopup.Size = new System.Drawing.Size(86, 26);
            this._tsPopup.Text = "Popup";
            this._tsPopup.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._tsPopup.Click += new System.EventHandler(this.OnPopup);
            // 
            // _tsDualView
            // 
            this._tsDualView.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular);
            this._tsDualView.Image = Properties.Resources.application_tile_horizontal;
            this._tsDualView.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._tsDualView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsDualView.Name = "_tsDualView";
            this._tsDualView.Size = new System.Drawing.Size(86, 26);
            this._tsDualView.Text = "H/V";
            this._tsDualView.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _tsDisableLPA
            // 
            this._tsDisableLPA.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tsDisableLPA.Image = Properties.Resources.cross;
            this._tsDisableLPA.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._tsDisableLPA.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsDisableLPA.Name = "_tsDisableLPA";
            this._tsDisableLPA.Size = new System.Drawing.Size(86, 26);
            this._tsDisableLPA.Text = "Disable";
            this._tsDisableLPA.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._tsDisableLPA.ToolTipText = "Disable/Enable Toggle";
            this._tsDisableLPA.Click += new System.EventHandler(this._tsDisableLPA_Click);
            // 
            // _toolStripBottom
            // 
            this._toolStripBottom.Dock = System.Windows.Forms.DockStyle.None;
            this._toolStripBottom.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this._toolStripBottom.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsTransmit,
            this._tsReceive,
            toolStripSeparator4,
            this._tsComm,
            toolStripSeparator2,
            this._tsLogStatus,
            toolStripSeparator1,
            this._tsCurrentProfile});
            this._toolStripBottom.Location = new System.Drawing.Point(0, 25);
            this._toolStripBottom.Name = "_toolStripBottom";
            this._toolStripBottom.Size = new System.Drawing.Size(658, 25);
            this._toolStripBottom.Stretch = true;
            this._toolStripBottom.TabIndex = 0;
            this._toolStripBottom.DoubleClick += new System.EventHandler(this.OnSecretOptions);
            // 
            // _tsTransmit
            // 
            this._tsTransmit.Name = "_tsTransmit";
            this._tsTransmit.Size = new System.Drawing.Size(54, 22);
            this._tsTransmit.Text = "Transmit";
            // 
            // _tsReceive
            // 
            this._tsReceive.Name = "_tsReceive";
            this._tsReceive.Size = new System.Drawing.Size(47, 22);
            this._tsReceive.Text = "Receive";
            // 
            // _tsComm
            // 
            this._tsComm.Image = Properties.Resources.disconnect;
            this._tsComm.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsComm.Name = "_tsComm";
            this._tsComm.Size = new System.Drawing.Size(98, 22);
            this._tsComm.Text = "Connection";
            // 
            // _tsLogStatus
            // 
            this._tsLogStatus.Image = Properties.Resources.book_go;
            this._tsLogStatus.Name = "_tsLogStatus";
            this._tsLogStatus.Size = new System.Drawing.Size(90, 22);
            this._tsLogStatus.Text = "Logging: Off";
            // 
            // _tsCurrentProfile
            // 
            this._tsCurrentProfile.Image = Properties.Resources.page_green;
            this._tsCurrentProfile.Name = "_tsCurrentProfile";
            this._tsCurrentProfile.Size = new System.Drawing.Size(135, 22);
            this._tsCurrentProfile.Text = "Current Profile: None";
            // 
            // _tsStatus
            // 
            this._tsStatus.Name = "_tsStatus";
            this._tsStatus.Size = new System.Drawing.Size(0, 22);
            // 
            // _tsCommClose
            // 
            this._tsCommClose.Image = Properties.Resources.disconnect;
            this._tsCommClose.Name = "_tsCommClose";
            this._tsCommClose.Size = new System.Drawing.Size(111, 22);
            this._tsCommClose.Text = "Disconnect";
            // 
            // ImageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(658, 501);
            this.Controls.Add(this._toolContainer);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(320, 240);
            this.Name = "ImageForm";
            toolStrip2.ResumeLayout(false);
            toolStrip2.PerformLayout();
            this._toolContainer.BottomToolStripPanel.ResumeLayout(false);
            this._toolContainer.BottomToolStripPanel.PerformLayout();
            this._toolContainer.ContentPanel.ResumeLayout(false);
            this._toolContainer.LeftToolStripPanel.ResumeLayout(false);
            this._toolContainer.LeftToolStripPanel.PerformLayout();
            this._toolContainer.ResumeLayout(false);
            this._toolContainer.PerformLayout();
            this._toolCommand.ResumeLayout(false);
            this._toolCommand.PerformLayout();
            this._toolStripBottom.ResumeLayout(false);
            this._toolStripBottom.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region Control Declarations

        private TabControl _tabControl;
        private ToolStripButton _tsZoom;
        private ToolStripDropDownButton _tsView;
        private ToolStripButton _tsStopLog;
        private ToolStripLabel _lblLogging;
        private ToolStripLabel _tsLogStatus;
        private ToolStripDropDownButton _tsProfile;
        private ToolStripMenuItem _tsProfileLoad;
        private ToolStripMenuItem _tsProfileSave;
        private ToolStripDropDownButton _tsComm;
        private ToolStripMenuItem _tsCommClose;
        private ToolStripDropDownButton _tsClear;
        private ToolStripMenuItem _tsClearCounter1;
        private ToolStripMenuItem _tsClearCounter2;
        private ToolStripMenuItem _tsClearCounterBoth;
        private ToolStripMenuItem _tsClearTrend1;
        private ToolStripMenuItem _tsClearTrend2;
        private ToolStripMenuItem _tsClearTrendBoth;
        private ToolStripMenuItem _tsClearAll;
        private ToolStripDropDownButton _tsLearn;
        private ToolStripLabel _tsTransmit;
        private ToolStripLabel _tsReceive;
        private ToolStripContainer _toolContainer;
        private ToolStripDropDownButton _tsStartLog;
        private ToolStripMenuItem _tsLogStartNew;
        private ToolStripMenuItem _tsLogStartAppend;
        private ToolStripMenuItem _tsLogStartOpen;
        private ToolStripLabel _tsCurrentProfile;
        private ToolStripLabel _tsStatus;
        private ToolStripMenuItem _tsView2;
        private ToolStripMenuItem _tsView1;
        private ToolStripMenuItem _tsViewSL;
        private ToolStripMenuItem _tsViewWS;
        private ToolStripMenuItem _tsViewWP;
        private ToolStripMenuItem _tsViewSP;
        private ToolStripMenuItem _tsViewWW;
        private ToolStripMenuItem _tsViewSL2;
        private ToolStripMenuItem _tsViewWW2;
        private ToolStripMenuItem _tsViewWP2;
        private ToolStripMenuItem _tsViewSP2;
        private ToolStripMenuItem _tsViewWS2;
        private ToolStrip _toolCommand;
        private ToolStripButton _tsPopup;
        private ToolStripButton _tsSetup;
        private ToolStripButton _tsDualView;
        private ToolStripButton _tsName;
        private ToolStripMenuItem _tsLearnBoth;
        private ToolStripMenuItem _tsLearnImage1;
        private ToolStripMenuItem _tsLearnImage2;
        private System.Windows.Forms.Timer _statusTimer = new System.Windows.Forms.Timer();
        private ToolStripButton _tsDisableLPA;
        private ToolStrip _toolStripBottom;

        #endregion

        private string _currentlogpath;
	    private bool _setviewignore;

        public void OnLogNew(object sender, EventArgs e)
        {
            if (!Program.CurrentUser.LogCreate)
            {
                Program.AnalyzeErrorCode(ErrorCode.Unauthorized);
                return;
            }

            if (_model.State.Logging)
            {
                Program.AnalyzeErrorCode(ErrorCode.LogMode);
                return;
            }

            Program.ModifyDialog(Program.SaveFileDialog, DialogType.Logs, "LPA Database Log|*.lpadb", ".lpadb");

            if (Program.SaveFileDialog.ShowDialog() == DialogResult.OK)
            {
                string logFilePath = Program.SaveFileDialog.FileName;
                if (System.IO.File.Exists(logFilePath))
                {
                    System.IO.File.Delete(logFilePath);
                }
                SetToLogging(logFilePath);
                UpdateLogStatus(true, logFilePath);

            }
        }

        public void OnLogStop(object sender, EventArgs e)
        {
            // If sender is null, don't unbind shift log file.  This is so the
            // auto log feature will still have the log to close down at the
            // end of the shift
            _model.LogStop(!(sender == null));

            _model.Registry.LogStartDate = DateTime.MinValue;
            _model.Registry.LogEndDate = DateTime.MinValue;
            _tsLogStatus.ToolTipText = "";
            Program.Paths.Remove(_currentlogpath);
        }

        public void OnLogAppend(object sender, EventArgs e)
        {
            if (!Program.CurrentUser.LogAppend)
            {
                Program.AnalyzeErrorCode(ErrorCode.Unauthorized);
                return;
            }

            if (_model.State.Logging)
            {
                Program.AnalyzeErrorCode(ErrorCode.LogMode);
                return;
            }

            Program.ModifyDialog(Program.OpenFileDialog, DialogType.Logs, "LPA Database Log|*.lpadb", ".lpadb");

            if (Program.OpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                AppendLog(Program.OpenFileDialog.FileName);
                if (_model.State.Logging)
                    UpdateLogStatus(true, Program.OpenFileDialog.FileName);
            }
        }

        public void AppendLog(string path)
        {
            if (LpaOps.CanAppend(_model, path))
            {
                SetToLogging(path);
            }
            else
            {
                _model.LogStop(true);
                Messages.CannotAppend();
            }
        }

        public void SetToLogging(string path)
        {
            LpaDbLogger logger = new LpaDbLogger(path, _model);
            _model.LogStart(logger);

            _currentlogpath = path;
            if (!Program.Paths.Contains(path))
            {
                Program.Paths.Add(path);
            }
        }

        public void OnLogOpen(object sender, EventArgs e)
        {
            Program.LogOpen();
        }

        public void OnAutoLogging(object sender, EventArgs e)
        {
            if (!Program.CurrentUser.LogConfig)
            {
                Program.AnalyzeErrorCode(ErrorCode.Unauthorized);
                return;
            }

            using (Forms.LogConfigForm form = new Forms.LogConfigForm())
            {
                form.Text = "Configure Auto Logging for " + this.Text;
                form.MachineName = _model.Registry.MachineName;
                form.AutoLogginEnabled = _model.Registry.AutoLogEnabled;
                form.MachineSideID = _model.Registry.MachineSideID;

                if (string.IsNullOrEmpty(_model.Registry.DefaultPath))
                {
                    form.DefaultPath = Program._autoLogPath;
                }
                else
                {
                    form.DefaultPath = _model.Registry.DefaultPath;
                }

                form.ShiftStartTime = Program.Settings.ShiftStartTime;
                form.ShiftEndTime = Program.Settings.ShiftEndTime;

                if (form.ShowDialog() == DialogResult.OK)
                {
                    _model.Registry.MachineName = form.MachineName;
                    _model.Registry.AutoLogEnabled = form.AutoLogginEnabled;
                    _model.Registry.MachineSideID = form.MachineSideID;
                    _model.Registry.DefaultPath = form.DefaultPath;
                    ShiftStartTime = form.ShiftStartTime;
                    ShiftEndTime = form.ShiftEndTime;

                    Program.Settings.ShiftStartTime = ShiftStartTime;
                    Program.Settings.ShiftEndTime = ShiftEndTime;

                    _model.Registry.LogStartDate = DateTime.MinValue;
                    _model.Registry.LogEndDate = DateTime.MinValue;

                    bool autoLogEnabled = _model.Registry.AutoLogEnabled;
                    EnableAutoLogTimer(autoLogEnabled);

                    if (autoLogEnabled)
                    {
                        StartNewAutoLogFile();
                    }
                }
            }
        }

        private void OnLogStateChanged(object sender, EventArgs e)
        {
            if (!_model.State.Logging)
            {
                _tsLogStatus.Text = Program.RM.GetString("status_Logging") + ": " + Program.RM.GetString("status_LoggingOff");
            }

            _tsLogStartAppend.Enabled = !_model.State.Logging;
            _tsLogStartNew.Enabled = !_model.State.Logging;
            _tsStopLog.Enabled = _model.State.Logging;
        }

        internal void LoadGlobalSettings()
        {
            SetToleranceDisplay(Program.Settings.ToleranceDisplayStyle);
            Program.ShowFailMessage = Program.Settings.ShowFailMessage;
            LpaSet.ShowFailMessage = Program.ShowFailMessage;
            OnTabControlChanged(null, null);

            foreach (LpaSet lpaset in _model.Sets)
            {
                foreach (TrendGraph graph in lpaset.Trends)
                {
                    graph.TrendGraphType = Program.Settings.TrendGraphType;
                }
            }
        }

        private void NotifyStatusBar(string message, int period)
        {
            if (InvokeRequired)
            {
                Invoke(new NotifyStatusBarHandler(NotifyStatusBar), new Object[] { message, period });
                return;
            }
            _tsStatus.Text = message;
            _statusTimer.Enabled = false;
            _statusTimer.Enabled = (period > 0);
            if (_statusTimer.Enabled)
            {
                _statusTimer.Interval = period;
            }
        }

        private void NotifyStatusBar(string message)
        {
            NotifyStatusBar(message, 5000);
        }

        private void CommOffline()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(CommOffline));
                return;
            }

            _previoustatus = PollStatus.None;
            _tsPopup.Enabled = false;
            OnLogStop(null, null);
            ShowPopup((int)ImageSel.LPA1, false, false);
            ShowPopup((int)ImageSel.LPA2, false, false);
            this.Text = _model.ToString();            
            CurrentUser = Program.CurrentUser;
            RefreshCommOptions();
        }

        internal void RefreshCommOptions()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(RefreshCommOptions));
                return;
            }
                        
            _tsComm.Text = Program.RM.GetString("status_Connection");
            _tsComm.Image = Properties.Resources.disconnect;

            _tsComm.DropDownItems.Remove(_tsCommClose);
            while (_tsComm.DropDownItems.Count > 0)
            {
                _tsComm.DropDownItems[0].Dispose();
            }

            ToolStripMenuItem tsEthernet = new ToolStripMenuItem(Program.RM.GetString("status_ConnectionEthernet"));
            tsEthernet.Image = Properties.Resources.bullet_toggle_plus;
            tsEthernet.Click += OnCommEthernet;
            _tsComm.DropDownItems.Add(tsEthernet);

            IList<FT_DeviceInfo> usbs = Program._usbports;
            if (usbs != null && usbs.Count > 0)
            {
                _tsComm.DropDownItems.Add(new ToolStripSeparator());
                ToolStripMenuItem tsItem;
                foreach (FT_DeviceInfo item in usbs)
                {                    
                    tsItem = new ToolStripMenuItem(item.ToString());
                    tsItem.Tag = item;
                    tsItem.Image = Properties.Resources.bullet_toggle_plus;
                    tsItem.Click += OnCommUsb;
                    _tsComm.DropDownItems.Add(tsItem);
                }
            }

            IList<String> ports = Program._comports;
            if (ports != null && ports.Count > 0)
            {
                _tsComm.DropDownItems.Add(new ToolStripSeparator());
                ToolStripMenuItem tsItem;
                foreach (String item in ports)
                {
                    tsItem = new ToolStripMenuItem(item);
                    tsItem.Image = Properties.Resources.bullet_toggle_plus;
                    tsItem.Click += OnCommSerial;
                    _tsComm.DropDownItems.Add(tsItem);
                }
            }

            lock (_tsComm.DropDownItems)
            {
                _registrylist = LpaSettings.GetDeviceIds();
            }
        }

        private void OnAnalysisChanged(object o, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler(OnAnalysisChanged), new Object[] { o, e });
                return;
            }

            LpaSet set = o as LpaSet;

            if(set != null)
            {
                WaitCallback enableViewItems = delegate(Object dropcollection)
                {
                    ToolStripItemCollection col = dropcollection as ToolStripItemCollection;

                    if (set.AnalysisMode == AnalysisMode.StripSlug)
                    {
                        col[0].Enabled = true;
                        col[1].Enabled = true;
                        col[2].Enabled = true;
                        col[3].Enabled = true;
                    }
                    else
                    {
                        col[0].Enabled = set.AnalysisMode != AnalysisMode.Strip;
                        col[1].Enabled = set.AnalysisMode == AnalysisMode.SealStrip;
                        col[2].Enabled = set.AnalysisMode != AnalysisMode.Seal;
                        col[3].Enabled = set.AnalysisMode != AnalysisMode.Seal;
                    }
                };

                if (_tsView.DropDownItems.Count > 2)
                {
                    enableViewItems(_tsView.DropDownItems);
                }
                else
                {
                    ToolStripMenuItem viewmenu = _tsView.DropDownItems[set.WireNumber - 1] as ToolStripMenuItem;
                    enableViewItems(viewmenu.DropDownItems);
                }

                Translate(Program.RM, ResourceManager.CultureInfo);
                set.Translate(LpaOps.RM, ResourceManager.CultureInfo);
                bool[] enabled = set.GetEnabledTolerances();
                set.SetTolerancesEnabled(enabled);
            }
        }

        private void UpdateViews(LpaSet set)
        {
            _setviewignore = false;
            if(set.WireNumber == 1)
            {
                _tsViewSP.Checked = set.Syncer.SealPosition;
                _tsViewWP.Checked = set.Syncer.WirePosition;
                _tsViewSL.Checked = set.Syncer.StripLength;
                if(set.AnalysisMode != AnalysisMode.StripSlug)
                {
                    _tsViewWS.Checked = set.Syncer.WireSplay;
                }
                else
                {
                    _tsViewWS.Checked = false;
                }
            }
            else
            {
                _tsViewSP2.Checked = set.Syncer.SealPosition;
                _tsViewWP2.Checked = set.Syncer.WirePosition;
                _tsViewSL2.Checked = set.Syncer.StripLength;
                _tsViewWS2.Checked = set.Syncer.WireSplay;
                if (set.AnalysisMode != AnalysisMode.StripSlug)
                {
                    _tsViewWS2.Checked = set.Syncer.WireSplay;
                }
                else
                {
                    _tsViewWS2.Checked = false;
                }
            }
            _setviewignore = true;
        }

        public void LearnInitiate()
        {
            if (_model.Sets.Count > 0)
            {
                if(_model.Sets[0] != null && _model.Sets[0].Connected)
                {
                    _tsLearnImage1.PerformClick();
                }

                if (_model.Sets.Count > 1 && _model.Sets[1] != null && _model.Sets[1].Connected)
                {
                    _tsLearnImage2.PerformClick();
                }
            }
        }

        private void InitAnonDelegates()
        {
            #region OnLoad Delegates
            
            _statusTimer.Tick += delegate(Object sender, EventArgs e)
            {
                _tsStatus.Text = "";
            };

            this.Shown += delegate(Object sender, EventArgs e)
            {
                if (_model.Registry.AC.Enabled)
                {
                    ConnectionType type = (ConnectionType)_model.Registry.AC.ConnectionType;
                    ConnectionInfo info;
                    switch (type)
                    {
                        case ConnectionType.Serial:
                            info = new ConnectionInfo(_model.Registry.AC.ComPort, SerialBaudRate.Baud115200);
                            break;
                        case ConnectionType.Tcp:
                        case ConnectionType.Tunnel:
                            info = new ConnectionInfo(IPAddress.Parse(_model.Registry.AC.IPAddress), _model.Registry.AC.TcpPort);
                            info.DeviceNumber = _model.Registry.AC.DeviceNumber;
                            break;
                        case ConnectionType.Usb:
                            info = new ConnectionInfo();
                            info.UsbSerialNumber = _model.Registry.AC.UsbSerialNumber;
                            info.UsbBaudRate = 460800;
                            break;
                        default:
                            info = new ConnectionInfo();
                            break;
                    }
                    SetConnectionArgs(new ConnectEventArgs(type, info, true), true);
                }
                else
                {
                    CommOffline();
                }
            };
            #endregion
            #region View

            Action<ViewIndicatorInfo> viewhandler = new Action<ViewIndicatorInfo>(delegate(ViewIndicatorInfo info)
                                                                    {
                                                                        info.LpaSet.Syncer[info.Index] = info.Enabled;
                                                                        if (_setviewignore)
                                                                        {
                                                                            info.LpaSet.IgnoreSync = true;
                                                                        }
                                                                    });
            _tsViewSP.CheckStateChanged += delegate(Object sender, EventArgs e)
                                           {
                                               viewhandler(new ViewIndicatorInfo(_model.Sets[0], (int)Tolerance.SealPosition, _tsViewSP.Checked));
                                           };
            _tsViewWP.CheckStateChanged += delegate(Object sender, EventArgs e)
                                           {
                                               viewhandler(new ViewIndicatorInfo(_model.Sets[0], (int)Tolerance.WirePosition, _tsViewWP.Checked));
                                           };
            _tsViewSL.CheckStateChanged += delegate(Object sender, EventArgs e)
                                           {
                                               viewhandler(new ViewIndicatorInfo(_model.Sets[0], (int)Tolerance.StripLength, _tsViewSL.Checked));
                                           };
            _tsViewWS.CheckStateChanged += delegate(Object sender, EventArgs e)
                                           {
                                               viewhandler(new ViewIndicatorInfo(_model.Sets[0], (int)Tolerance.WireSplay, _tsViewWS.Checked));
                                           };
            _tsViewSP2.CheckStateChanged += delegate(Object sender, EventArgs e)
                                           {
                                               viewhandler(new ViewIndicatorInfo(_model.Sets[1], (int)Tolerance.SealPosition, _tsViewSP2.Checked));
                                           };
            _tsViewWP2.CheckStateChanged += delegate(Object sender, EventArgs e)
                                           {
                                               viewhandler(new ViewIndicatorInfo(_model.Sets[1], (int)Tolerance.WirePosition, _tsViewWP2.Checked));
                                           };
            _tsViewSL2.CheckStateChanged += delegate(Object sender, EventArgs e)
                                           {
                                               viewhandler(new ViewIndicatorInfo(_model.Sets[1], (int)Tolerance.StripLength, _tsViewSL2.Checked));
                                           };
            _tsViewWS2.CheckStateChanged += delegate(Object sender, EventArgs e)
                                           {
                                               viewhandler(new ViewIndicatorInfo(_model.Sets[1], (int)Tolerance.WireSplay, _tsViewWS2.Checked));
                                           };
            #endregion

            #region Learn

            _tsLearnImage1.Click += delegate(Object sender, EventArgs e)
            {
                QueueThread(Comm.Learn, _model.Sets[0]);
            };
            _tsLearnImage2.Click += delegate(Object sender, EventArgs e)
            {
                QueueThread(Comm.Learn, _model.Sets[1]);
            };
            _tsLearnBoth.Click += delegate(Object sender, EventArgs e)
            {
                if (_model.Sets.Count > 1)
                {
                    QueueThread(Comm.Learn, _model.Sets[0], _model.Sets[1]);
                }
                else
                {
                    QueueThread(Comm.Learn, _model.Sets[0]);
                }
            };

            _tsSetup.Click += delegate(Object sender, EventArgs e)
            {
                _tsSetup.Enabled = false;
                QueueThread(Comm.Setup, null);
            };
            #endregion
            #region Other

            
            _tsZoom.Click += delegate(Object sender, EventArgs e)
            {
                foreach (LpaControl lpa in _lpas)
                {
                    lpa.SetDoubleClickZoom(false);
                }
                               
                Zoomer.OnMouseDown(this, _model.GetAllControls(), delegate(Object o, EventArgs ebase)
                {          
                    foreach (LpaControl lpa in _lpas)
                    { 
                        lpa.SetDoubleClickZoom(true);
                    }
                });
            };
            _tsName.Click += delegate(Object sender, EventArgs e)
            {
                using (NameForm form = new NameForm(_model.Registry.Name))
                {
                    form.StartPosition = FormStartPosition.CenterParent;
                    form.ShowDialog();
                    _model.Registry.Name = form.TheName;
                    this.Text = _model.ToString();
                }
            };

            _tsCommClose.Click += delegate(Object o, EventArgs evargs)
            {
                if (Program.CurrentUser.ChangeConnection)
                {
                    _model.ConnectionArgs = null;
                }
                else
                {
                    Messages.Unauthorized();
                }
            };

            _tsClearAll.Click += delegate(Object sender, EventArgs e)
            {
                if (Program.CurrentUser.ClearCountersAndTrends)
                {
                    foreach (LpaControl lpa in _lpas)
                    {
                        lpa.ClearCounters();
                    }
                    foreach (LpaSet lpaset in _model.Sets)
                    {
                        lpaset.ClearTrends();
                    }
                }
                else
                {
                    Messages.Unauthorized();
                }
            };

            _tsClearCounter1.Click += delegate(Object sender, EventArgs e)
            {
                if (!_lpas[0].ClearCounters())
                {
                    Program.AnalyzeErrorCode(ErrorCode.Unauthorized);
                }
            };

            _tsClearCounter2.Click += delegate(Object sender, EventArgs e)
            {
                if (!_lpas[1].ClearCounters())
                {
                    Program.AnalyzeErrorCode(ErrorCode.Unauthorized);
                }
            };

            _tsClearCounterBoth.Click += delegate(Object sender, EventArgs e)
            {
                ErrorCode error = ErrorCode.None;
                for (int i = 0; i < _lpas.Count; ++i)
                {
                    if (!_lpas[i].ClearCounters())
                    {
                        error = ErrorCode.Unauthorized;
                    }
                }

                Program.AnalyzeErrorCode(error);
            };

            _tsClearTrend1.Click += delegate(Object sender, EventArgs e)
            {
                if (!_model.Sets[0].ClearTrends())
                {
                    Program.AnalyzeErrorCode(ErrorCode.Unauthorized);
                }
            };

            _tsClearTrend2.Click += delegate(Object sender, EventArgs e)
            {
                if (!_model.Sets[1].ClearTrends())
                {
                    Program.AnalyzeErrorCode(ErrorCode.Unauthorized);
                }
            };

            _tsClearTrendBoth.Click += delegate(Object sender, EventArgs e)
            {
                ErrorCode error = ErrorCode.None;
                for (int i = 0; i < _model.Sets.Count; ++i)
                {
                    if (!_model.Sets[i].ClearTrends())
                    {
                        error = ErrorCode.Unauthorized;
                    }
                }

                Program.AnalyzeErrorCode(error);
            };

            #endregion
        }

        private void LoadSettings()
        {
            // Mono's tool strip panels don't turn a strip to their orientation or size, so the
            // strip's layout follows the panel it is put in.
            EventHandler orient = delegate(Object sender, EventArgs e)
            {
                bool vertical = _toolCommand.Parent == _toolContainer.LeftToolStripPanel || _toolCommand.Parent == _toolContainer.RightToolStripPanel;
                _toolCommand.LayoutStyle = vertical ? ToolStripLayoutStyle.VerticalStackWithOverflow : ToolStripLayoutStyle.HorizontalStackWithOverflow;
                if (!vertical)
                {
                    int height = 0;
                    foreach (ToolStripItem item in _toolCommand.Items)
                        height = Math.Max(height, item.GetPreferredSize(System.Drawing.Size.Empty).Height + item.Margin.Vertical);
                    _toolCommand.Height = height + _toolCommand.Padding.Vertical;
                }
            };
            _toolCommand.ParentChanged += orient;
            switch (_model.Registry.ToolLocation)
            {
                case AnchorStyles.None:
                case AnchorStyles.Left:
                    _toolCommand.Parent = _toolContainer.LeftToolStripPanel;
                    break;
                case AnchorStyles.Right:
                    _toolCommand.Parent = _toolContainer.RightToolStripPanel;
                    break;
                case AnchorStyles.Top:
                    _toolCommand.Parent = _toolContainer.TopToolStripPanel;
                    break;
                case AnchorStyles.Bottom:
                    _toolCommand.Parent = _toolContainer.BottomToolStripPanel;
                    break;
            }
            orient(null, null);

            this.Shown += delegate(Object sender, EventArgs e)
                          {
                              this.WindowState = _model.Registry.WindowState;
                              if (this.WindowState == FormWindowState.Normal)
                              {
                                  this.Width = _model.Registry.Width;
                                  this.Height = _model.Registry.Height;
                                  this.Location = _model.Registry.WindowLocation;
                              }
                          };
            LoadGlobalSettings();
        }

        private void SaveSettings()
        {
            Control parent = _toolCommand.Parent;

            if (parent == _toolContainer.TopToolStripPanel)
            {
                _model.Registry.ToolLocation = AnchorStyles.Top;
            }
            else if (parent == _toolContainer.BottomToolStripPanel)
            {
                _model.Registry.ToolLocation = AnchorStyles.Bottom;
            }
            else if (parent == _toolContainer.RightToolStripPanel)
            {
                _model.Registry.ToolLocation = AnchorStyles.Right;
            }
            else
            {
                _model.Registry.ToolLocation = AnchorStyles.Left;
            }

            _model.Registry.Width = this.Width;
            _model.Registry.Height = this.Height;
            _model.Registry.WindowLocation = this.Location;
            _model.Registry.WindowState = this.WindowState;
            _model.Registry.SelectedTabIndex = _tabControl.SelectedIndex;
        }

        private void ReloadPopups()
        {
            if (_model.Connected)
            {
                bool enable = (_model.Sets.Count > 1) && ((_model.Registry.Sets.Count > 1) ? _model.Registry.Sets[(int)ImageSel.LPA2].UsePopup : false);
                ShowPopup((int)ImageSel.LPA2, enable, false);
                if (_model.Registry.Sets.Count > 0)
                {
                    ShowPopup((int)ImageSel.LPA1, _model.Registry.Sets[(int)ImageSel.LPA1].UsePopup, false);
                }
            }
        }

        private void OnSecretOptions(object sender, EventArgs e)
        {
            ToolStrip toolstrip = sender as ToolStrip;
            if (toolstrip.ContextMenuStrip == null && Program.CheckSecretCounter())
            {
                toolstrip.ContextMenuStrip = new ContextMenuStrip();

                ToolStripMenuItem menu = new ToolStripMenuItem("Memory Reader ...");
                menu.Image = Properties.Resources.magnifier;
                menu.Click += delegate(Object o, EventArgs evargs)
                {
                    Program.GenerateMemoryReader(_model).Show();
                };
                toolstrip.ContextMenuStrip.Items.Add(menu);

                menu = new ToolStripMenuItem("Dynamic Memory Reader ...");
                menu.Image = Properties.Resources.magnifier;
                menu.Click += delegate(Object o, EventArgs evargs)
                {
                    MemoryViewerForm form = new MemoryViewerForm();
                    form.StartPosition = FormStartPosition.CenterParent;
                    form.TopMost = true;
                    form.Show();
                };
                toolstrip.ContextMenuStrip.Items.Add(menu);

                menu = new ToolStripMenuItem("Width Window");
                menu.DropDownItems.Add("128").Click += delegate(Object o, EventArgs evargs)
                {
                    foreach (LpaSet lpaset in _model.Sets)
                    {
                        (lpaset.ScanImage.State as ScanImageState).ScanUnits.ProfilePoints = 128;
                        lpaset.ScanImage.Invalidate();
                    }
                };
                menu.DropDownItems.Add("256").Click += delegate(Object o, EventArgs evargs)
                {
                    foreach (LpaSet lpaset in _model.Sets)
                    {
                        (lpaset.ScanImage.State as ScanImageState).ScanUnits.ProfilePoints = 256;
                        lpaset.ScanImage.Invalidate();
                    }
                };
                toolstrip.ContextMenuStrip.Items.Add(menu);

                menu = new ToolStripMenuItem("Color conductor");
                menu.CheckOnClick = true;
                menu.Click += delegate(Object o, EventArgs ee)
                {
                    ToolStripMenuItem mclick = o as ToolStripMenuItem;
                    foreach (LpaSet lpaset in _model.Sets)
                    {
                        lpaset.ScanImage.ColorConductor = mclick.Checked;
                    }
                };
                toolstrip.ContextMenuStrip.Items.Add(menu);

                toolstrip.DoubleClick -= OnSecretOptions;
            }
        }

        #region ITranslatable Members

		public void Translate(Talrenix.Utilities.ResourceManager resources, System.Globalization.CultureInfo culture)
        {
			foreach (LpaControl lpa in _lpas)
			{
				lpa.Translate(resources, culture);
			}

            _tsTransmit.Text = resources.GetString("status_Transmit");
            _tsReceive.Text = resources.GetString("status_Receive");

            if (!_model.Connected)
            {
                _tsComm.Text = resources.GetString("status_Connection");
            }
                        
            for (int i = 0; i < _tabControl.TabCount; ++i)
            {
                if (i == (int)ImageSel.DUALVIEW)
                {
                    _tabControl.TabPages[i].Text = resources.GetString("image_DualView").ToUpper();
                }
                else
                {
                    _tabControl.TabPages[i].Text = resources.GetString("image_").ToUpper() + " " + (i + 1);
                }
            }

            _tsLearn.Text = resources.GetString("command_Learn");
            _tsLearnBoth.Text = resources.GetString("command_LearnBoth");
            _tsLearnImage1.Text = resources.GetString("image_") + " 1";
            _tsLearnImage2.Text = resources.GetString("image_") + " 2";
            _tsProfile.Text = resources.GetString("command_Profile");
            _tsProfileLoad.Text = resources.GetString("command_ProfileLoad");
            _tsProfileSave.Text = resources.GetString("command_ProfileSave");
            _tsView.Text = resources.GetString("command_View");
            _tsView1.Text = resources.GetString("image_") + " 1";
            _tsView2.Text = resources.GetString("image_") + " 2";

            _tsViewSL.Text = resources.GetString("i_SL");
            _tsViewSP.Text = resources.GetString("i_SP");
            _tsViewWP.Text = resources.GetString("i_WP");
            _tsViewWS.Text = resources.GetString("i_WS");
            _tsViewWW.Text = resources.GetString("i_WW");
            _tsViewSL2.Text = resources.GetString("i_SL");
            _tsViewSP2.Text = resources.GetString("i_SP");
            _tsViewWP2.Text = resources.GetString("i_WP");
            _tsViewWS2.Text = resources.GetString("i_WS");
            _tsViewWW2.Text = resources.GetString("i_WW");
            
            LpaControl control1 = _tabControl.TabPages[0].Controls[0] as LpaControl;            
            LpaSet set1 = control1.GetLPASet();
            if (set1.AnalysisMode == AnalysisMode.StripSlug)
            {
                _tsViewSL.Text = resources.GetString("i_PSL");
                _tsViewSP.Text = resources.GetString("i_PSP");
                _tsViewWP.Text = resources.GetString("i_PEP");
            }

            if (_tabControl.TabCount > 1)
            {
                LpaControl control2 = _tabControl.TabPages[1].Controls[0] as LpaControl;
                LpaSet set2 = control2.GetLPASet();
                if (set2.AnalysisMode == AnalysisMode.StripSlug)
                {
                    _tsViewSL2.Text = resources.GetString("i_PSL");
                    _tsViewSP2.Text = resources.GetString("i_PSP");
                    _tsViewWP2.Text = resources.GetString("i_PEP");
                }
            }

            _tsSetup.Text = resources.GetString("command_Setup");
            _tsClear.Text = resources.GetString("command_Clear");
            _tsClearAll.Text = resources.GetString("command_ClearAll");
            _tsClearCounter1.Text = resources.GetString("command_ClearCounters") + " 1";
            _tsClearCounter2.Text = resources.GetString("command_ClearCounters") + " 2";
            _tsClearCounterBoth.Text = resources.GetString("command_ClearBothCounters");
            _tsClearTrend1.Text = resources.GetString("command_ClearTrends") + " 1";
            _tsClearTrend2.Text = resources.GetString("command_ClearTrends") + " 2";
            _tsClearTrendBoth.Text = resources.GetString("command_ClearBothTrends");
            _tsZoom.Text = resources.GetString("command_Zoom");
            _lblLogging.Text = resources.GetString("command_Logging");

            _tsLogStartAppend.Text = resources.GetString("command_LoggingStartAppend");
            _tsLogStartNew.Text = resources.GetString("command_LoggingStartNew");
            _tsLogStartOpen.Text = resources.GetString("command_LoggingStartOpen");
            _tsStartLog.Text = resources.GetString("command_LoggingStart");
            _tsStopLog.Text = resources.GetString("command_LoggingStop");
            _tsPopup.Text = resources.GetString("command_Popup");

            _tsName.Text = resources.GetString("command_Name");
            _tsCommClose.Text = resources.GetString("statis_ConnectionDisconnect");
                                   
            if (!string.IsNullOrEmpty(_tsCurrentProfile.Text))
            {
                string[] curProf = _tsCurrentProfile.Text.Split(':');
                _tsCurrentProfile.Text = Program.RM.GetString("status_CurrentProfile") + ": " + curProf[1];
            }
            else
            {
                _tsCurrentProfile.Text = Program.RM.GetString("status_CurrentProfile") + ": " + Program.RM.GetString("status_CurrentProfileNone");
            }

            if (_tsLogStatus.Text.IndexOf(".lpadb") > -1)
            {
                string[] logPath = _tsLogStatus.Text.Split(':');
                _tsLogStatus.Text = Program.RM.GetString("status_Logging") + ": " + logPath[1];
            }
            else
            {
                _tsLogStatus.Text = Program.RM.GetString("status_Logging") + ": " + Program.RM.GetString("status_LoggingOff");
            }
        }

		#endregion
    }
}
