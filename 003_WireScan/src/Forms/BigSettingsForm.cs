/*
 * Builds one scrolling window that stacks every settings editor ControlGenerator produces for one
 * LpaModel and runs bulk actions over them. OnReload disposes the current editors and regenerates
 * the groups into _info and the flow panel. Refresh All, Defaults All and Apply All then walk that
 * same _info array and call the matching method on each editor's Controller. The constructor must
 * run OnReload before OnRefresh, because _info stays null until the first reload.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Talrenix.Lpa.Library;
using Talrenix.Lpa.Controller;
using WireScan.Settings;

namespace WireScan.Forms
{
    public class BigSettingsForm : Form
    {
        /// <summary>
        /// Settings groups from the last reload; each group's Controls are the editors that the
        /// bulk handlers iterate.
        /// </summary>
        SettingsControlInfo[] _info;
        LpaModel _model;

        private IContainer components = null;
        private FlowLayoutPanel _flowPanel;
        private Button _btnRefresh;
        private Button _btnDefaultsAll;
        private Button _btnApply;
        private Button _btnReload;

        public BigSettingsForm(LpaModel model)
        {
            InitializeComponent();
            Program.SetIcon(this, Properties.Resources.cog);
            _model = model;
            // Order matters: OnReload fills _info, which OnRefresh then enumerates.
            OnReload(null, null);
            OnRefresh(null, null);
        }

        private void OnRefresh(object sender, EventArgs e)
        {
            foreach (SettingsControlInfo info in _info)
            {
                foreach (ILpaController controller in info.Controls)
                {
                    controller.Controller.RefreshData();
                }
            }
        }

        private void OnDefaultsAll(object sender, EventArgs e)
        {
            foreach (SettingsControlInfo info in _info)
            {
                foreach (ILpaController controller in info.Controls)
                {
                    controller.Controller.ResetDefaults();
                }
            }
        }

        private void OnApplyAll(object sender, EventArgs e)
        {
            _btnApply.Enabled = false;
            foreach (SettingsControlInfo info in _info)
            {
                foreach (ILpaController controller in info.Controls)
                {
                    controller.Controller.Apply(false, false);
                }
            }
            _btnApply.Enabled = true;
        }

        private void OnReload(object sender, EventArgs e)
        {
            // Disposing a control removes it from its parent's collection, so the editors are
            // copied to an array first rather than disposed while enumerating _flowPanel.Controls.
            Control[] oldControls = new Control[_flowPanel.Controls.Count];
            _flowPanel.Controls.CopyTo(oldControls, 0);
            foreach (Control control in oldControls)
            {
                control.Dispose();
            }

            // Seven groups, added to the top-down panel in this order, which is the order they
            // appear on screen.
            _info = new SettingsControlInfo[]
                {
                    ControlGenerator.Tolerances(_model),
                    ControlGenerator.MachineType(_model),
                    ControlGenerator.Ccd(_model),
                    ControlGenerator.LearnSettings(_model),
                    ControlGenerator.InspectionMode(_model),
                    ControlGenerator.Outputs(_model),
                    ControlGenerator.Inputs(_model),
                };

            foreach (var i in _info)
            {
                foreach (ILpaController lpaController in i.Controls)
                {
                    // Each editor shows its own buttons, keeps its natural size instead of
                    // docking, and gets a sunken border within the flowing layout.
                    lpaController.Controller.ShowButtons = true;
                    lpaController.Controller.Control.Dock = DockStyle.None;
                    (lpaController.Controller.Control as UserControl).BorderStyle =
                        BorderStyle.Fixed3D;

                    _flowPanel.Controls.Add(lpaController.Controller.Control);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The buttons sit in a 30-pixel strip at y 4, and the panel starts at y 40, anchored on
        /// all sides to follow resizes; Reload is anchored right, the other buttons left.
        /// </summary>
        private void InitializeComponent()
        {
            this._flowPanel = new FlowLayoutPanel();
            this._btnRefresh = new Button();
            this._btnDefaultsAll = new Button();
            this._btnApply = new Button();
            this._btnReload = new Button();
            this.SuspendLayout();
            // 
            // _flowPanel
            // 
            this._flowPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this._flowPanel.AutoScroll = true;
            this._flowPanel.BackColor = SystemColors.Control;
            this._flowPanel.FlowDirection = FlowDirection.TopDown;
            this._flowPanel.Location = new Point(0, 40);
            this._flowPanel.Name = "_flowPanel";
            this._flowPanel.Size = new Size(874, 572);
            this._flowPanel.TabIndex = 0;
            // 
            // _btnRefresh
            // 
            this._btnRefresh.AutoSize = true;
            this._btnRefresh.FlatStyle = FlatStyle.Flat;
            this._btnRefresh.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._btnRefresh.Image = Properties.Resources.table_refresh;
            this._btnRefresh.ImageAlign = ContentAlignment.MiddleLeft;
            this._btnRefresh.Location = new Point(4, 4);
            this._btnRefresh.Name = "_btnRefresh";
            this._btnRefresh.Size = new Size(114, 30);
            this._btnRefresh.TabIndex = 1;
            this._btnRefresh.Text = "Refresh All";
            this._btnRefresh.TextAlign = ContentAlignment.MiddleRight;
            this._btnRefresh.UseVisualStyleBackColor = true;
            this._btnRefresh.Click += new EventHandler(this.OnRefresh);
            // 
            // _btnDefaultsAll
            // 
            this._btnDefaultsAll.AutoSize = true;
            this._btnDefaultsAll.FlatStyle = FlatStyle.Flat;
            this._btnDefaultsAll.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._btnDefaultsAll.Image = Properties.Resources.application_view_icons;
            this._btnDefaultsAll.ImageAlign = ContentAlignment.MiddleLeft;
            this._btnDefaultsAll.Location = new Point(124, 4);
            this._btnDefaultsAll.Name = "_btnDefaultsAll";
            this._btnDefaultsAll.Size = new Size(114, 30);
            this._btnDefaultsAll.TabIndex = 2;
            this._btnDefaultsAll.Text = "Defaults All";
            this._btnDefaultsAll.TextAlign = ContentAlignment.MiddleRight;
            this._btnDefaultsAll.UseVisualStyleBackColor = true;
            this._btnDefaultsAll.Click += new EventHandler(this.OnDefaultsAll);
            // 
            // _btnApply
            // 
            this._btnApply.AutoSize = true;
            this._btnApply.FlatStyle = FlatStyle.Flat;
            this._btnApply.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._btnApply.Image = Properties.Resources.bomb;
            this._btnApply.ImageAlign = ContentAlignment.MiddleLeft;
            this._btnApply.Location = new Point(244, 4);
            this._btnApply.Name = "_btnApply";
            this._btnApply.Size = new Size(114, 30);
            this._btnApply.TabIndex = 3;
            this._btnApply.Text = "Apply All";
            this._btnApply.TextAlign = ContentAlignment.MiddleRight;
            this._btnApply.UseVisualStyleBackColor = true;
            this._btnApply.Click += new EventHandler(this.OnApplyAll);
            // 
            // _btnReload
            // 
            this._btnReload.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this._btnReload.AutoSize = true;
            this._btnReload.FlatStyle = FlatStyle.Flat;
            this._btnReload.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._btnReload.Image = Properties.Resources.brick;
            this._btnReload.ImageAlign = ContentAlignment.MiddleLeft;
            this._btnReload.Location = new Point(756, 4);
            this._btnReload.Name = "_btnReload";
            this._btnReload.Size = new Size(114, 30);
            this._btnReload.TabIndex = 4;
            this._btnReload.Text = "Reload";
            this._btnReload.TextAlign = ContentAlignment.MiddleRight;
            this._btnReload.UseVisualStyleBackColor = true;
            this._btnReload.Click += new EventHandler(this.OnReload);
            // 
            // BigSettingsForm
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = SystemColors.ControlDark;
            this.ClientSize = new Size(874, 612);
            this.Controls.Add(this._btnReload);
            this.Controls.Add(this._btnApply);
            this.Controls.Add(this._btnDefaultsAll);
            this.Controls.Add(this._btnRefresh);
            this.Controls.Add(this._flowPanel);
            this.Name = "BigSettingsForm";
            this.Text = "The Mother Of All Settings Window";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
