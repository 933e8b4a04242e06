namespace WireScan {
    partial class LpaControl {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            _toolTip.RemoveAll();
            _toolTip.Dispose();
            if (_model.ReadOnly) _reader.ExecuteCommentUpdate();
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.Windows.Forms.TableLayoutPanel _tlpMain;
            _trendGraph1 = new Talrenix.Imaging.TrendGraph();
            _trendGraph2 = new Talrenix.Imaging.TrendGraph();
            _trendGraph3 = new Talrenix.Imaging.TrendGraph();
            _trendGraph4 = new Talrenix.Imaging.TrendGraph();
            _trendGraph5 = new Talrenix.Imaging.TrendGraph();
            _splitContainer = new System.Windows.Forms.SplitContainer();
            _panelImage = new System.Windows.Forms.Panel();
            _txtComment = new System.Windows.Forms.TextBox();
            _scanImage = new Talrenix.Lpa.Imaging.ScanImage();
            _lblLogCount = new System.Windows.Forms.Label();
            _chkHold = new System.Windows.Forms.CheckBox();
            _btnSet = new System.Windows.Forms.Button();
            _lblComment = new System.Windows.Forms.Label();
            _hScrollMemory = new System.Windows.Forms.HScrollBar();
            _panelCounters = new System.Windows.Forms.Panel();
            Talrenix.Imaging.TrendGraphState trendGraphState1 = new Talrenix.Imaging.TrendGraphState();
            Talrenix.Imaging.TrendGraphColors trendGraphColors1 = new Talrenix.Imaging.TrendGraphColors();
            Talrenix.Imaging.TrendGraphState trendGraphState2 = new Talrenix.Imaging.TrendGraphState();
            Talrenix.Imaging.TrendGraphColors trendGraphColors2 = new Talrenix.Imaging.TrendGraphColors();
            Talrenix.Imaging.TrendGraphState trendGraphState3 = new Talrenix.Imaging.TrendGraphState();
            Talrenix.Imaging.TrendGraphColors trendGraphColors3 = new Talrenix.Imaging.TrendGraphColors();
            Talrenix.Imaging.TrendGraphState trendGraphState4 = new Talrenix.Imaging.TrendGraphState();
            Talrenix.Imaging.TrendGraphColors trendGraphColors4 = new Talrenix.Imaging.TrendGraphColors();
            Talrenix.Imaging.TrendGraphState trendGraphState5 = new Talrenix.Imaging.TrendGraphState();
            Talrenix.Imaging.TrendGraphColors trendGraphColors5 = new Talrenix.Imaging.TrendGraphColors();
            _tlpMain = new System.Windows.Forms.TableLayoutPanel();
            _tlpMain.SuspendLayout();
            _splitContainer.Panel1.SuspendLayout();
            _splitContainer.Panel2.SuspendLayout();
            _splitContainer.SuspendLayout();
            _panelImage.SuspendLayout();
            SuspendLayout();
            // 
            // _tlpMain
            // 
            _tlpMain.ColumnCount = 2;
            _tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            _tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            _tlpMain.Controls.Add(_trendGraph1, 1, 0);
            _tlpMain.Controls.Add(_trendGraph2, 1, 1);
            _tlpMain.Controls.Add(_trendGraph3, 1, 2);
            _tlpMain.Controls.Add(_trendGraph4, 1, 3);
            _tlpMain.Controls.Add(_trendGraph5, 1, 4);
            _tlpMain.Controls.Add(_splitContainer, 0, 0);
            _tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            _tlpMain.Location = new System.Drawing.Point(0, 0);
            _tlpMain.Name = "tableLayoutPanel1";
            _tlpMain.RowCount = 5;
            _tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            _tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            _tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            _tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            _tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            _tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            _tlpMain.Size = new System.Drawing.Size(805, 599);
            _tlpMain.TabIndex = 0;
            // 
            // _trendGraph1
            // 
            _trendGraph1.AutoFontSizeFactor = 70F;
            _trendGraph1.BasicMode = false;
            _trendGraph1.CanDrag = false;
            _trendGraph1.Dock = System.Windows.Forms.DockStyle.Fill;
            _trendGraph1.DragAlwaysUpper = false;
            _trendGraph1.DragInterval = 5;
            _trendGraph1.GrossChgLimit = 0;
            _trendGraph1.IsDataNormalised = false;
            _trendGraph1.IsDragging = false;
            _trendGraph1.IsDraggingCommitted = false;
            _trendGraph1.IsPeakTrend = false;
            _trendGraph1.Location = new System.Drawing.Point(405, 3);
            _trendGraph1.Name = "_trendGraph1";
            _trendGraph1.PeakTarget = 0;
            _trendGraph1.RangeUnits = null;
            _trendGraph1.Size = new System.Drawing.Size(397, 113);
            trendGraphState1.Colors = trendGraphColors1;
            trendGraphState1.DataClassification = null;
            trendGraphState1.HoldThumbClicked = false;
            trendGraphState1.IsHolding = false;
            trendGraphState1.IsLogAnalysis = false;
            trendGraphState1.IsLogViewMode = false;
            trendGraphState1.LineMarkerIndex = 0;
            trendGraphState1.NewCurveData = false;
            trendGraphState1.ScrollMemoryChanged = false;
            trendGraphState1.TitleBackgroundColour = System.Drawing.Color.Empty;
            trendGraphState1.TrendDisabled = false;
            _trendGraph1.State = trendGraphState1;
            _trendGraph1.Stretch = false;
            _trendGraph1.TabIndex = 0;
            _trendGraph1.Title = "";
            _trendGraph1.UseGrossChgLimit = false;
            // 
            // _trendGraph2
            // 
            _trendGraph2.AutoFontSizeFactor = 70F;
            _trendGraph2.BasicMode = false;
            _trendGraph2.CanDrag = false;
            _trendGraph2.Dock = System.Windows.Forms.DockStyle.Fill;
            _trendGraph2.DragAlwaysUpper = false;
            _trendGraph2.DragInterval = 5;
            _trendGraph2.GrossChgLimit = 0;
            _trendGraph2.IsDataNormalised = false;
            _trendGraph2.IsDragging = false;
            _trendGraph2.IsDraggingCommitted = false;
            _trendGraph2.IsPeakTrend = false;
            _trendGraph2.Location = new System.Drawing.Point(405, 122);
            _trendGraph2.Name = "_trendGraph2";
            _trendGraph2.PeakTarget = 0;
            _trendGraph2.RangeUnits = null;
            _trendGraph2.Size = new System.Drawing.Size(397, 113);
            trendGraphState2.Colors = trendGraphColors2;
            trendGraphState2.DataClassification = null;
            trendGraphState2.HoldThumbClicked = false;
            trendGraphState2.IsHolding = false;
            trendGraphState2.IsLogAnalysis = false;
            trendGraphState2.IsLogViewMode = false;
            trendGraphState2.LineMarkerIndex = 0;
            trendGraphState2.NewCurveData = false;
            trendGraphState2.ScrollMemoryChanged = false;
            trendGraphState2.TitleBackgroundColour = System.Drawing.Color.Empty;
            trendGraphState2.TrendDisabled = false;
            _trendGraph2.State = trendGraphState2;
            _trendGraph2.Stretch = false;
            _trendGraph2.TabIndex = 1;
            _trendGraph2.Title = "";
            _trendGraph2.UseGrossChgLimit = false;
            // 
            // _trendGraph3
            // 
            _trendGraph3.AutoFontSizeFactor = 70F;
            _trendGraph3.BasicMode = false;
            _trendGraph3.CanDrag = false;
            _trendGraph3.Dock = System.Windows.Forms.DockStyle.Fill;
            _trendGraph3.DragAlwaysUpper = false;
            _trendGraph3.DragInterval = 5;
            _trendGraph3.GrossChgLimit = 0;
            _trendGraph3.IsDataNormalised = false;
            _trendGraph3.IsDragging = false;
            _trendGraph3.IsDraggingCommitted = false;
            _trendGraph3.IsPeakTrend = false;
            _trendGraph3.Location = new System.Drawing.Point(405, 241);
            _trendGraph3.Name = "_trendGraph3";
            _trendGraph3.PeakTarget = 0;
            _trendGraph3.RangeUnits = null;
            _trendGraph3.Size = new System.Drawing.Size(397, 113);
            trendGraphState3.Colors = trendGraphColors3;
            trendGraphState3.DataClassification = null;
            trendGraphState3.HoldThumbClicked = false;
            trendGraphState3.IsHolding = false;
            trendGraphState3.IsLogAnalysis = false;
            trendGraphState3.IsLogViewMode = false;
            trendGraphState3.LineMarkerIndex = 0;
            trendGraphState3.NewCurveData = false;
            trendGraphState3.ScrollMemoryChanged = false;
            trendGraphState3.TitleBackgroundColour = System.Drawing.Color.Empty;
            trendGraphState3.TrendDisabled = false;
            _trendGraph3.State = trendGraphState3;
            _trendGraph3.Stretch = false;
            _trendGraph3.TabIndex = 2;
            _trendGraph3.Title = "";
            _trendGraph3.UseGrossChgLimit = false;
            // 
            // _trendGraph4
            // 
            _trendGraph4.AutoFontSizeFactor = 70F;
            _trendGraph4.BasicMode = false;
            _trendGraph4.CanDrag = false;
            _trendGraph4.Dock = System.Windows.Forms.DockStyle.Fill;
            _trendGraph4.DragAlwaysUpper = false;
            _trendGraph4.DragInterval = 5;
            _trendGraph4.GrossChgLimit = 0;
            _trendGraph4.IsDataNormalised = false;
            _trendGraph4.IsDragging = false;
            _trendGraph4.IsDraggingCommitted = false;
            _trendGraph4.IsPeakTrend = false;
            _trendGraph4.Location = new System.Drawing.Point(405, 360);
            _trendGraph4.Name = "_trendGraph4";
            _trendGraph4.PeakTarget = 0;
            _trendGraph4.RangeUnits = null;
            _trendGraph4.Size = new System.Drawing.Size(397, 113);
            trendGraphState4.Colors = trendGraphColors4;
            trendGraphState4.DataClassification = null;
            trendGraphState4.HoldThumbClicked = false;
            trendGraphState4.IsHolding = false;
            trendGraphState4.IsLogAnalysis = false;
            trendGraphState4.IsLogViewMode = false;
            trendGraphState4.LineMarkerIndex = 0;
            trendGraphState4.NewCurveData = false;
            trendGraphState4.ScrollMemoryChanged = false;
            trendGraphState4.TitleBackgroundColour = System.Drawing.Color.Empty;
            trendGraphState4.TrendDisabled = false;
            _trendGraph4.State = trendGraphState4;
            _trendGraph4.Stretch = false;
            _trendGraph4.TabIndex = 3;
            _trendGraph4.Title = "";
            _trendGraph4.UseGrossChgLimit = false;
            // 
            // _trendGraph5
            // 
            _trendGraph5.AutoFontSizeFactor = 70F;
            _trendGraph5.BasicMode = false;
            _trendGraph5.CanDrag = false;
            _trendGraph5.Dock = System.Windows.Forms.DockStyle.Fill;
            _trendGraph5.DragAlwaysUpper = false;
            _trendGraph5.DragInterval = 5;
            _trendGraph5.GrossChgLimit = 0;
            _trendGraph5.IsDataNormalised = false;
            _trendGraph5.IsDragging = false;
            _trendGraph5.IsDraggingCommitted = false;
            _trendGraph5.IsPeakTrend = false;
            _trendGraph5.Location = new System.Drawing.Point(405, 479);
            _trendGraph5.Name = "_trendGraph5";
            _trendGraph5.PeakTarget = 0;
            _trendGraph5.RangeUnits = null;
            _trendGraph5.Size = new System.Drawing.Size(397, 117);
            trendGraphState5.Colors = trendGraphColors5;
            trendGraphState5.DataClassification = null;
            trendGraphState5.HoldThumbClicked = false;
            trendGraphState5.IsHolding = false;
            trendGraphState5.IsLogAnalysis = false;
            trendGraphState5.IsLogViewMode = false;
            trendGraphState5.LineMarkerIndex = 0;
            trendGraphState5.NewCurveData = false;
            trendGraphState5.ScrollMemoryChanged = false;
            trendGraphState5.TitleBackgroundColour = System.Drawing.Color.Empty;
            trendGraphState5.TrendDisabled = false;
            _trendGraph5.State = trendGraphState5;
            _trendGraph5.Stretch = false;
            _trendGraph5.TabIndex = 4;
            _trendGraph5.Title = "";
            _trendGraph5.UseGrossChgLimit = false;
            // 
            // _splitContainer
            // 
            _splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            _splitContainer.IsSplitterFixed = true;
            _splitContainer.Location = new System.Drawing.Point(0, 0);
            _splitContainer.Margin = new System.Windows.Forms.Padding(0);
            _splitContainer.Name = "_splitContainer";
            _splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // _splitContainer.Panel1
            // 
            _splitContainer.Panel1.Controls.Add(_panelImage);
            _splitContainer.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            // 
            // _splitContainer.Panel2
            // 
            _splitContainer.Panel2.Controls.Add(_panelCounters);
            _splitContainer.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            _tlpMain.SetRowSpan(_splitContainer, 5);
            _splitContainer.Size = new System.Drawing.Size(402, 599);
            _splitContainer.SplitterDistance = 350;
            _splitContainer.SplitterWidth = 1;
            _splitContainer.TabIndex = 5;
            // 
            // _panelImage
            // 
            _panelImage.Controls.Add(_txtComment);
            _panelImage.Controls.Add(_scanImage);
            _panelImage.Controls.Add(_lblLogCount);
            _panelImage.Controls.Add(_chkHold);
            _panelImage.Controls.Add(_btnSet);
            _panelImage.Controls.Add(_lblComment);
            _panelImage.Controls.Add(_hScrollMemory);
            _panelImage.Dock = System.Windows.Forms.DockStyle.Fill;
            _panelImage.Location = new System.Drawing.Point(0, 0);
            _panelImage.Name = "_panelImage";
            _panelImage.Size = new System.Drawing.Size(402, 350);
            _panelImage.TabIndex = 1;
            // 
            // _txtComment
            // 
            _txtComment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            _txtComment.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _txtComment.Location = new System.Drawing.Point(78, 302);
            _txtComment.Name = "_txtComment";
            _txtComment.Size = new System.Drawing.Size(265, 23);
            _txtComment.TabIndex = 6;
            // 
            // _scanImage
            // 
            _scanImage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            _scanImage.Blank = false;
            _scanImage.ColorConductor = false;
            _scanImage.Location = new System.Drawing.Point(0, 0);
            _scanImage.Message = "";
            _scanImage.Name = "_scanImage";
            _scanImage.ReversePlot = false;
            _scanImage.Size = new System.Drawing.Size(402, 296);
            _scanImage.Stretch = false;
            _scanImage.TabIndex = 0;
            _scanImage.UseStartData = false;
            // 
            // _lblLogCount
            // 
            _lblLogCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            _lblLogCount.AutoSize = true;
            _lblLogCount.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _lblLogCount.Location = new System.Drawing.Point(3, 329);
            _lblLogCount.Name = "_lblLogCount";
            _lblLogCount.Size = new System.Drawing.Size(77, 18);
            _lblLogCount.TabIndex = 5;
            _lblLogCount.Text = "0000/0000";
            // 
            // _chkHold
            // 
            _chkHold.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            _chkHold.AutoSize = true;
            _chkHold.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _chkHold.Location = new System.Drawing.Point(3, 328);
            _chkHold.Name = "_chkHold";
            _chkHold.Size = new System.Drawing.Size(55, 22);
            _chkHold.TabIndex = 2;
            _chkHold.Text = "Hold";
            _chkHold.UseVisualStyleBackColor = true;
            _chkHold.CheckStateChanged += OnHoldChanged;
            // 
            // _btnSet
            // 
            _btnSet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            _btnSet.Font = new System.Drawing.Font("Trebuchet MS", 9F);
            _btnSet.Image = Properties.Resources.comment_edit;
            _btnSet.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            _btnSet.Location = new System.Drawing.Point(349, 302);
            _btnSet.Name = "_btnSet";
            _btnSet.Size = new System.Drawing.Size(53, 23);
            _btnSet.TabIndex = 4;
            _btnSet.Text = "Set";
            _btnSet.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            _btnSet.UseVisualStyleBackColor = true;
            _btnSet.Click += OnSetComment;
            // 
            // _lblComment
            // 
            _lblComment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            _lblComment.AutoSize = true;
            _lblComment.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _lblComment.Location = new System.Drawing.Point(3, 305);
            _lblComment.Name = "_lblComment";
            _lblComment.Size = new System.Drawing.Size(69, 18);
            _lblComment.TabIndex = 0;
            _lblComment.Text = "Comment:";
            // 
            // _hScrollMemory
            // 
            _hScrollMemory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            _hScrollMemory.Location = new System.Drawing.Point(83, 328);
            _hScrollMemory.Name = "_hScrollMemory";
            _hScrollMemory.Size = new System.Drawing.Size(319, 22);
            _hScrollMemory.TabIndex = 3;
            _hScrollMemory.ValueChanged += OnScrollValueChanged;
            // 
            // _panelCounters
            // 
            // Not auto-scrolled: Mono's ScrollableControl sets its scroll bars out of range when the
            // panel's counters are swapped, which breaks the panel's layout.
            _panelCounters.AutoScroll = false;
            _panelCounters.Dock = System.Windows.Forms.DockStyle.Fill;
            _panelCounters.Location = new System.Drawing.Point(0, 0);
            _panelCounters.Name = "_panelCounters";
            _panelCounters.Size = new System.Drawing.Size(402, 248);
            _panelCounters.TabIndex = 0;
            // 
            // LpaControl
            // 
            Controls.Add(_tlpMain);
            Name = "LpaControl";
            Size = new System.Drawing.Size(805, 599);
            _tlpMain.ResumeLayout(false);
            _splitContainer.Panel1.ResumeLayout(false);
            _splitContainer.Panel2.ResumeLayout(false);
            _splitContainer.ResumeLayout(false);
            _panelImage.ResumeLayout(false);
            _panelImage.PerformLayout();
            ResumeLayout(false);
        }
        #endregion

        private Talrenix.Imaging.TrendGraph _trendGraph1;
        private Talrenix.Imaging.TrendGraph _trendGraph2;
        private Talrenix.Imaging.TrendGraph _trendGraph3;
        private Talrenix.Imaging.TrendGraph _trendGraph4;
        private Talrenix.Imaging.TrendGraph _trendGraph5;
        private System.Windows.Forms.SplitContainer _splitContainer;
        private System.Windows.Forms.Panel _panelImage;
        private System.Windows.Forms.TextBox _txtComment;
        private Talrenix.Lpa.Imaging.ScanImage _scanImage;
        private System.Windows.Forms.Label _lblLogCount;
        private System.Windows.Forms.CheckBox _chkHold;
        private System.Windows.Forms.Button _btnSet;
        private System.Windows.Forms.Label _lblComment;
        private System.Windows.Forms.HScrollBar _hScrollMemory;
        private System.Windows.Forms.Panel _panelCounters;
    }
}
