/*
 * Shows a BaseColorChooser subclass in a fixed tool window sized to it, and passes Translate
 * through to it. In the control, each "..." button opens one shared ColorDialog. On OK, the picked
 * color fills that button's panel and is written by reflection into the color field named by the
 * selected combo item, and Save stores both color sets.
 */
using System;
using System.Windows.Forms;
using Talrenix.Lpa.Controls;
using Talrenix.Lpa.Library;
using Talrenix.Utilities;
using System.Globalization;

namespace WireScan
{
	public class ColorChooserForm : Form, ITranslatable
	{
		private TheControl _theControl;

		public ColorChooserForm()
		{
			SuspendLayout();

			_theControl = new TheControl();
			Controls.Add(_theControl);
			AutoScaleMode = AutoScaleMode.Inherit;
			ClientSize = _theControl.Size;
			FormBorderStyle = FormBorderStyle.FixedToolWindow;

			// b is not added to Controls; it exists only as CancelButton and sets DialogResult to
			// Cancel.
			Button b = new Button();
			b.Click += delegate { DialogResult = DialogResult.Cancel; };
			CancelButton = b;

			ResumeLayout();
		}

		public void Translate(ResourceManager resources, CultureInfo culture)
		{
			_theControl.Translate(resources, culture);
		}

		private class TheControl : BaseColorChooser
		{
			private ColorDialog _colorDialog;

			protected override void InitializeComponent()
			{
				_cbImageProperty = new ComboBox();
				_pnlImageColor = new Panel();
				_btnChoose1 = new Button();
				_lblImageProperty = new Label();
				_lblTrendProperty = new Label();
				_cbTrendProperty = new ComboBox();
				_pnlTrendColor = new Panel();
				_btnChoose2 = new Button();
				_btnDefaults = new Button();
				_btnSave = new Button();
				_btnCancel = new Button();
				_colorDialog = new ColorDialog();
				_pnlImageColor.SuspendLayout();
				_pnlTrendColor.SuspendLayout();
				SuspendLayout();
				// 
				// _cbImageProperty
				// 
				_cbImageProperty.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
				_cbImageProperty.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				_cbImageProperty.Location = new System.Drawing.Point(12, 32);
				_cbImageProperty.Name = "_cbImageProperty";
				_cbImageProperty.DropDownStyle = ComboBoxStyle.DropDownList;
				_cbImageProperty.Size = new System.Drawing.Size(341, 30);
				_cbImageProperty.TabIndex = 7;
				//
				// _pnlImageColor
				//
				_pnlImageColor.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
				_pnlImageColor.Controls.Add(_btnChoose1);
				_pnlImageColor.Location = new System.Drawing.Point(12, 68);
				_pnlImageColor.Name = "_pnlImageColor";
				_pnlImageColor.Size = new System.Drawing.Size(341, 50);
				_pnlImageColor.TabIndex = 8;
				// 
				// _btnChoose1
				// 
				_btnChoose1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
				_btnChoose1.Font = new System.Drawing.Font("Tahoma", 10F);
				_btnChoose1.Location = new System.Drawing.Point(307, 22);
				_btnChoose1.Name = "_btnChoose1";
				_btnChoose1.Size = new System.Drawing.Size(34, 28);
				_btnChoose1.TabIndex = 0;
				_btnChoose1.Text = "...";
				_btnChoose1.Click += OnChoose1Click;
				//
				// _lblImageProperty
				//
				_lblImageProperty.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
				_lblImageProperty.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				_lblImageProperty.Location = new System.Drawing.Point(12, 9);
				_lblImageProperty.Name = "_lblImageProperty";
				_lblImageProperty.Size = new System.Drawing.Size(341, 20);
				_lblImageProperty.TabIndex = 11;
				_lblImageProperty.Text = "Image property";
				//
				// _lblTrendProperty
				//
				_lblTrendProperty.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
				_lblTrendProperty.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				_lblTrendProperty.Location = new System.Drawing.Point(12, 143);
				_lblTrendProperty.Name = "_lblTrendProperty";
				_lblTrendProperty.Size = new System.Drawing.Size(303, 20);
				_lblTrendProperty.TabIndex = 10;
				_lblTrendProperty.Text = "Trend property";
				//
				// _cbTrendProperty
				//
				_cbTrendProperty.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
				_cbTrendProperty.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				_cbTrendProperty.Location = new System.Drawing.Point(12, 166);
				_cbTrendProperty.Name = "_cbTrendProperty";
				_cbTrendProperty.DropDownStyle = ComboBoxStyle.DropDownList;
				_cbTrendProperty.Size = new System.Drawing.Size(341, 30);
				_cbTrendProperty.TabIndex = 6;
				//  
				// _pnlTrendColor
				//
				_pnlTrendColor.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
				_pnlTrendColor.Controls.Add(_btnChoose2);
				_pnlTrendColor.Location = new System.Drawing.Point(12, 202);
				_pnlTrendColor.Name = "_pnlTrendColor";
				_pnlTrendColor.Size = new System.Drawing.Size(341, 50);
				_pnlTrendColor.TabIndex = 9;
				//
				// _btnChoose2
				//
				_btnChoose2.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
				_btnChoose2.Font = new System.Drawing.Font("Tahoma", 10F);
				_btnChoose2.Location = new System.Drawing.Point(307, 22);
				_btnChoose2.Name = "_btnChoose2";
				_btnChoose2.Size = new System.Drawing.Size(34, 28);
				_btnChoose2.TabIndex = 1;
				_btnChoose2.Text = "...";
				_btnChoose2.Click += OnChoose2Click;
				//
				// _btnDefaults
				//
				_btnDefaults.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
				_btnDefaults.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				_btnDefaults.Image = global::WireScan.Properties.Resources.table_refresh;
				_btnDefaults.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
				_btnDefaults.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
				_btnDefaults.Location = new System.Drawing.Point(12, 285);
				_btnDefaults.Name = "_btnDefaults";
				_btnDefaults.Size = new System.Drawing.Size(125, 30);
				_btnDefaults.TabIndex = 15;
				_btnDefaults.Text = "Defaults";
				_btnDefaults.Click += base.OnDefaults;
				//
				// _btnSave
				//
				_btnSave.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
				_btnSave.DialogResult = DialogResult.OK;
				_btnSave.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				_btnSave.Image = global::WireScan.Properties.Resources.tick;
				_btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
				_btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
				_btnSave.Location = new System.Drawing.Point(143, 285);
				_btnSave.Name = "_btnSave";
				_btnSave.Size = new System.Drawing.Size(102, 30);
				_btnSave.TabIndex = 13;
				_btnSave.Text = "Save";
				_btnSave.Click += OnSave;
				//
				// _btnCancel
				//
				_btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
				_btnCancel.DialogResult = DialogResult.Cancel;
				_btnCancel.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				_btnCancel.Image = global::WireScan.Properties.Resources.cross;
				_btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
				_btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
				_btnCancel.Location = new System.Drawing.Point(251, 285);
				_btnCancel.Name = "_btnCancel";
				_btnCancel.Size = new System.Drawing.Size(102, 30);
				_btnCancel.TabIndex = 14;
				_btnCancel.Text = "Cancel";
				//
				// ColorChooserForm
				//
				AutoScaleMode = AutoScaleMode.Inherit;
				ClientSize = new System.Drawing.Size(365, 327);
				Controls.Add(_btnDefaults);
				Controls.Add(_btnSave);
				Controls.Add(_btnCancel);
				Controls.Add(_cbTrendProperty);
				Controls.Add(_cbImageProperty);
				Controls.Add(_pnlImageColor);
				Controls.Add(_pnlTrendColor);
				Controls.Add(_lblTrendProperty);
				Controls.Add(_lblImageProperty);
				Name = "ColorChooser";
				_pnlImageColor.ResumeLayout(false);
				_pnlTrendColor.ResumeLayout(false);
				ResumeLayout(false);
			}

			public TheControl() { }

			protected override void InheritedInitializeComponent()
			{
				Translate(Program.RM, ResourceManager.CultureInfo);
			}

			private void OnSave(object sender, EventArgs e)
			{
				LpaModel.SaveColors(_imageColors, _trendColors);
				MessageBox.Show(Program.RM.GetString("CC_Saved"), "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}

			private void OnChoose2Click(object sender, EventArgs e)
			{
				if (_colorDialog.ShowDialog() == DialogResult.OK)
				{
					_pnlTrendColor.BackColor = _colorDialog.Color;
					// The selected item must name a public field of _trendType; with no selection
					// GetField throws, and with any other name it returns null.
					_trendType.GetField((string)_cbTrendProperty.SelectedItem).SetValue(_trendColors, _colorDialog.Color);
				}
			}

			private void OnChoose1Click(object sender, EventArgs e)
			{
				if (_colorDialog.ShowDialog() == DialogResult.OK)
				{
					_pnlImageColor.BackColor = _colorDialog.Color;
					_imageType.GetField((string)_cbImageProperty.SelectedItem).SetValue(_imageColors, _colorDialog.Color);
				}
			}
		}
	}
}
