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
		private bool _updatePosted;
		private IContainer components;
		// A list, not a text box: Mono's text box measures each long line character by
		// character, so refilling it with 200 chunks takes seconds and the program stops answering.
		private ListBox _listBox;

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
			// Sent and received data come on different threads at once.
			lock (_mem)
			{
				// One line per chunk: the CRs that end its frames are shown as spaces.
				_mem.Enqueue(s.Replace('\r', ' '));
				// Keeps at most 200 lines; the oldest is dropped once the 201st arrives.
				if (_mem.Count > 200)
				{
					_mem.Dequeue();
				}

				// One update at a time is posted, so frames that come faster than the list is
				// refilled are shown together.
				if (_updatePosted)
				{
					return;
				}
				_updatePosted = true;
			}

			// Events may arrive on a connection thread, so the list is updated on the UI thread.
			// BeginInvoke throws if the handle does not exist yet.
			BeginInvoke(new EventHandler(delegate
			{
				string[] lines;
				lock (_mem)
				{
					_updatePosted = false;
					lines = _mem.ToArray();
				}
				// The last line is brought into view before EndUpdate: set after it, Mono keeps the
				// visible range of the list it cleared and shows nothing once 200 lines are kept.
				_listBox.BeginUpdate();
				_listBox.Items.Clear();
				_listBox.Items.AddRange(lines);
				_listBox.TopIndex = _listBox.Items.Count - 1;
				_listBox.EndUpdate();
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
			_listBox = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// _listBox
			// 
			_listBox.Dock = System.Windows.Forms.DockStyle.Fill;
			_listBox.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			_listBox.HorizontalScrollbar = true;
			_listBox.IntegralHeight = false;
			_listBox.Location = new System.Drawing.Point(0, 0);
			_listBox.Name = "_listBox";
			_listBox.Size = new System.Drawing.Size(292, 345);
			_listBox.TabIndex = 0;
			// 
			// DataTracker
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(_listBox);
			this.Name = "DataTracker";
			this.Size = new System.Drawing.Size(292, 345);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
