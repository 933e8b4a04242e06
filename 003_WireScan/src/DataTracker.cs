using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Talrenix.Communications;

namespace WireScan
{
	public class DataTracker : UserControl
	{
		private Queue<string> _mem;
		private int _shown;
		private IContainer components;
		private TextBox _textBox;

		/// <summary>
		/// Handlers are detached when the handle is destroyed so the connection does not keep this
		/// control alive.
		/// </summary>
		public DataTracker(Connection c)
		{
			_mem = new Queue<string>();

			InitializeComponent();
			c.RawDataReceived += OnDataReceived;
			c.RawDataSent += OnDataSent;
			HandleDestroyed += delegate { c.RawDataReceived -= OnDataReceived; c.RawDataSent -= OnDataSent; };
		}

		private void OnDataSent(object sender, BufferEventArgs e)
		{
			AddLine("S  " + CommOps.GetString(e.Bytes, e.Offset, e.Count));
		}

		private void OnDataReceived(object sender, BufferEventArgs e)
		{
			AddLine("R  " + CommOps.GetString(e.Bytes, e.Offset, e.Count));
		}

		private void AddLine(string s)
		{
			_mem.Enqueue(s);
			// Keeps at most 200 lines; the oldest is dropped once the 201st arrives.
			if (_mem.Count > 200)
			{
				_mem.Dequeue();
			}

			// Events may arrive on a connection thread, so the text box is updated on the UI
			// thread. BeginInvoke throws if the handle does not exist yet. Mono's text box measures
			// every character again when its whole text is set, seconds for 200 lines, so the line
			// is appended and the text is cut back to the last 200 lines only when it holds 400.
			BeginInvoke(new EventHandler(delegate
			{
				if (++_shown <= 400)
				{
					_textBox.AppendText(s + Environment.NewLine);
				}
				else
				{
					_textBox.Lines = _mem.ToArray();
					_shown = _mem.Count;
				}
				_textBox.SelectionStart = _textBox.Text.Length;
				_textBox.ScrollToCaret();
			}));
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			_textBox = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// _textBox
			// 
			_textBox.Dock = System.Windows.Forms.DockStyle.Fill;
			_textBox.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			_textBox.Location = new System.Drawing.Point(0, 0);
			_textBox.Multiline = true;
			_textBox.Name = "_textBox";
			_textBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			_textBox.Size = new System.Drawing.Size(292, 345);
			_textBox.TabIndex = 0;
			_textBox.WordWrap = false;
			// 
			// DataTracker
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(_textBox);
			this.Name = "DataTracker";
			this.Size = new System.Drawing.Size(292, 345);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
