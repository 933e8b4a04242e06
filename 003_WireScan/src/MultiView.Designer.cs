using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WireScan
{
	public class MultiView : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel _table;

        public MultiView()
		{
			InitializeComponent();
		}

        public void SetControls(System.Windows.Forms.Control imagepanel, System.Windows.Forms.Control counters,
            System.Windows.Forms.Control imagepanel2, System.Windows.Forms.Control counters2)
        {
            if (WireScan.Program.Settings.DualViewTopDown)
            {
                _table.Controls.Add(imagepanel, 0, 0);
                _table.Controls.Add(counters, 1, 0);
                _table.Controls.Add(imagepanel2, 0, 1);
                _table.Controls.Add(counters2, 1, 1);
            }
            else
            {
                _table.Controls.Add(imagepanel, 0, 0);
                _table.Controls.Add(imagepanel2, 1, 0);
                _table.Controls.Add(counters, 0, 1);
                _table.Controls.Add(counters2, 1, 1);
            }
        }

		#region Component Designer generated code

		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this._table = new System.Windows.Forms.TableLayoutPanel();
            this.SuspendLayout();
            // 
            // _table
            // 
            this._table.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this._table.ColumnCount = 2;
            this._table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._table.Dock = System.Windows.Forms.DockStyle.Fill;
            this._table.Location = new System.Drawing.Point(0, 0);
            this._table.Name = "_table";
            this._table.RowCount = 2;
            this._table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._table.Size = new System.Drawing.Size(713, 283);
            this._table.TabIndex = 0;
            // 
            // MultiView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._table);
            this.Name = "MultiView";
            this.Size = new System.Drawing.Size(713, 283);
            this.ResumeLayout(false);

		}

		#endregion
	}
}
