/*
 * Runs the realtime capture screen: it fills the screen's control fields from the parent, puts the
 * device into realtime mode, and shows incoming data in a main view and a preview strip. Point
 * responses are batched into a rolling live preview, while sample responses are collected in
 * _samples as the full capture and drawn on the UI thread; the last chunk switches both views into
 * drag mode. Dragging on the preview reloads the main view with that range, and dragging on the
 * main view moves the preview's highlight. Save and load round-trip _samples through
 * RealtimeFileData, and disposing the parent sends Exit and unhooks the connection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;

using Talrenix.Communications;
using Talrenix.Utilities;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;

namespace Talrenix.Lpa.Realtime
{
	public class RealtimeController
	{
		#region Public members

		public RealtimeController(Control parent, Connection connection)
		{
			// The control fields below are not assigned anywhere else in this class, so this call
			// has to come before the first of them (_btnStart) is used.
			ReflectionCache.SetFields(this, parent);

			_parent = parent;
			_btnStart.Enabled = true;
			_btnStop.Enabled = false;

			// The trigger list holds every RTType value except Retrigger, with Input1 selected by
			// default.
			FieldInfo[] fields = ReflectionCache.GetEnumFields(typeof(RTType));
			foreach (FieldInfo field in fields)
				_cmbTrigger.Items.Add(field.GetValue(null));
			_cmbTrigger.Items.Remove(RTType.Retrigger);
			_cmbTrigger.SelectedItem = RTType.Input1;

			// While the screen is open, the serial port's DataReceived event waits for 2 bytes
			// instead of 1; the teardown handler below sets it back to 1.
			SerialConnection serial = connection as SerialConnection;
			if (serial != null)
				serial.BasePort.ReceivedBytesThreshold = 2;

			_c = connection;
			if (_c != null)
			{
				_c.ConnectionClosed += new EventHandler(OnConnectionClosed);
				_c.ObjectParsed += new TypedEventHandler<object>(OnObjectParsed);

				// Enter is sent only when there is a connection; without one, Start stays disabled
				// and only loading saved files is possible.
				SendRealtimeControl(RTControl.Enter);
			}
			else
			{
				_btnStart.Enabled = false;
			}

			_btnStart.Click += new EventHandler(OnStart);
			_btnStop.Click += new EventHandler(OnStop);

			_view.Decorators += RealtimeViewDecorators.DrawFiringPulseText;
			_view.Decorators += RealtimeViewDecorators.DrawLearnPulseText;
			_view.Decorators += RealtimeViewDecorators.DrawMaskText;

			_view.Dragged += new EventHandler<RealtimeDraggedEventArgs>(OnViewDragged);
			_preview.Dragged += new EventHandler<RealtimeDraggedEventArgs>(OnPreviewDragged);
			_preview.LockPosition = true;

			_cms = new ContextMenuStrip();
			_cms.Items.Add(LpaOps.RM.GetString("RT_ShowAll") + " ...");
			// "Show all" reloads the main view with every sample it holds and highlights the full
			// width of the preview.
			_cms.Items[0].Click += delegate
				{
					_view.LoadAll();
					_preview.HighlightAll();
				};
			_view.ContextMenuStrip = _cms;
			_preview.ContextMenuStrip = _cms;

			// Teardown runs when the parent is disposed. Removing handlers with new delegate
			// instances still works because delegates compare equal by target and method.
			_parent.Disposed += delegate
			{
				SerialConnection serial2 = _c as SerialConnection;
				if (serial2 != null)
					serial2.BasePort.ReceivedBytesThreshold = 1;

				if (_c != null)
				{
					SendRealtimeControl(RTControl.Exit);
					_c.ObjectParsed -= new TypedEventHandler<object>(OnObjectParsed);
					_c.ConnectionClosed -= new EventHandler(OnConnectionClosed);
				}
			};
		}

		void OnConnectionClosed(object sender, EventArgs e)
		{
			// Raised on the connection's thread, so the message and the close run on the window's.
			// The window is closed after the user confirms, and the caller's dispose runs the
			// teardown handler above; Mono leaves the other windows disabled when a modal window
			// is disposed instead.
			_parent.BeginInvoke(new MethodInvoker(delegate
			{
				MessageBox.Show(LpaOps.RM.GetString("msg_DialogAutoCloseConnection"), "WireScan.NET", MessageBoxButtons.OK, MessageBoxIcon.Information);	
				_parent.FindForm().Close();
			}));
		}

		#endregion

		/// <summary>
		/// A drag on the main view marks the same sample range on the preview.
		/// </summary>
		void OnViewDragged(object sender, RealtimeDraggedEventArgs e)
		{
			_preview.SetHighlight(e);
		}

		/// <summary>
		/// A drag on the preview loads that range of the preview's own sample list into the main
		/// view.
		/// </summary>
		void OnPreviewDragged(object sender, RealtimeDraggedEventArgs e)
		{
			_view.LoadComplete(e.Samples, e.Index, e.Count);
		}

		/// <summary>
		/// _points holds live points until the next batched redraw. _samples holds the received
		/// capture chunks in order and is what gets saved and rebuilt on load.
		/// </summary>
		Queue<RealtimeSample> _points = new Queue<RealtimeSample>();
		List<RealtimeSamplesResponse> _samples = new List<RealtimeSamplesResponse>();
		/// <summary>
		/// Flattens the chunks into one list, keeping chunk order and then sample order within each
		/// chunk.
		/// </summary>
		static List<RealtimeSample> GenerateSamples(ICollection<RealtimeSamplesResponse> samples)
		{
			List<RealtimeSample> tmp = new List<RealtimeSample>(); 
			foreach (RealtimeSamplesResponse rtsr in samples)
				tmp.AddRange(rtsr.Samples);
			return tmp;
		}

		/// <summary>
		/// Handles both live points and capture chunks. In the point branch only the redraw goes
		/// through BeginInvoke, so the queue and AddSamplePreview run on the thread that raised the
		/// event.
		/// </summary>
		void OnObjectParsed(object sender, object obj)
		{
			RealtimePointResponse response = obj as RealtimePointResponse;
			if (response != null)
			{
				// The first point flagged as triggered removes the "waiting for trigger" text,
				// which OnStart added.
				if (response.Sample.RealtimeTrigger)
					_view.Decorators -= RealtimeViewDecorators.DrawWaitingForTriggerText;

				_points.Enqueue(response.Sample);
				// Batch size grows with view height: at a height of 650 it is 100 points per
				// redraw. A height under 7 still gives a batch size of one.
				int threshold = Math.Max(1, 1000 * _view.Height / 6500);
				// The queue is emptied on every flush, so this fires each time it refills to
				// threshold points.
				if ((_points.Count % threshold) == 0)
				{
					while (_points.Count > 0)
						_view.AddSamplePreview(_points.Dequeue());

					_view.BeginInvoke(new EventHandler(delegate(object o, EventArgs args)
						{
							_view.RefreshLines();
						})
					);
				}
			}

			RealtimeSamplesResponse rtsr = obj as RealtimeSamplesResponse;
			if (rtsr != null)
			{
				// The whole chunk branch is marshalled, so _samples, the progress bar and both
				// views change only on the UI thread.
				_view.BeginInvoke(new EventHandler(delegate(object o, EventArgs args)
					{
						// OnStart clears _samples, so an empty list means this is the first chunk
						// of a new capture and the "retrieving" text is shown.
						if (_samples.Count == 0)
							_view.Decorators += RealtimeViewDecorators.DrawRetrievingText;

						_samples.Add(rtsr);

						// Progress is the percentage received through the end of this chunk:
						// position 200, count 100, max 1000 gives 30.
						_progress.Value = 100 * (rtsr.SamplePosition + rtsr.SampleCount) / rtsr.SampleMaxCount;

						// A chunk at position 0 starts the data over, which clears the live
						// preview points from both views.
						if (rtsr.SamplePosition == 0)
						{
							_view.ClearSamples();
							_preview.ClearSamples();
						}

						foreach (RealtimeSample s in rtsr.Samples)
						{
							_view.AddSample(s);
							_preview.AddSample(s);
						}

						// The chunk that ends exactly at SampleMaxCount finishes the capture:
						// buttons reset and the views become draggable.
						if ((rtsr.SamplePosition + rtsr.SampleCount) == rtsr.SampleMaxCount)
						{
							_progress.Value = 0;
							_btnStart.Enabled = true;
							_btnStop.Enabled = false;

							SetViewMode();
						}

						_view.RefreshLines();
						_preview.RefreshLines();

					})
				);
			}
		}

		/// <summary>
		/// Needs _c to be set. The constructor and teardown check for it, and Start and Stop can
		/// only be enabled when a connection was given.
		/// </summary>
		void SendRealtimeControl(RTControl control)
		{
			Instruction inst = InstructionGenerator.CreateWriteRealtimeControl(control);
			_c.SendPacket(inst.Command);
		}

		void SendRealtimeTrigger(RTType type, int maxDuration, int ccdlowrange, int ccdhighrange)
		{
			Instruction inst = InstructionGenerator.CreateWriteRealtimeTrigger(type, maxDuration,
				ccdlowrange, ccdhighrange);

			_c.SendPacket(inst.Command);
		}

		/// <summary>
		/// Halt is sent and the UI resets at once without waiting for a reply. SetViewMode is not
		/// called, so dragging stays off.
		/// </summary>
		void OnStop(object sender, EventArgs e)
		{
			_view.Decorators -= RealtimeViewDecorators.DrawRetrievingText;
			_progress.Value = 0;
			_btnStart.Enabled = true;
			_btnStop.Enabled = false;
			SendRealtimeControl(RTControl.Halt);
		}

		/// <summary>
		/// Turns off dragging, clears the last capture, and sends the trigger settings before
		/// Begin. The trigger comes from the combo box and the duration from the numeric box; the
		/// last two arguments are fixed at 1 and 100.
		/// </summary>
		void OnStart(object sender, System.EventArgs e)
		{
			_view.CanDrag = false;
			_preview.CanDrag = false;
			_view.Decorators -= RealtimeViewDecorators.DrawSampleCount;
			_btnStart.Enabled = false;
			_btnStop.Enabled = true;
			_samples.Clear();
			_view.ClearSamples();
			_preview.ClearSamples();

			SendRealtimeTrigger((RTType)_cmbTrigger.SelectedItem, (int)_numDuration.Value, 1, 100);
			SendRealtimeControl(RTControl.Begin);

			_view.Decorators += RealtimeViewDecorators.DrawWaitingForTriggerText;
		}

		/// <summary>
		/// Saves the received chunks together with the four description text boxes. With nothing
		/// received, it only shows a warning.
		/// </summary>
		public void OnSaveData(object sender, EventArgs e)
		{
			if (_samples.Count == 0)
			{
				MessageBox.Show(LpaOps.RM.GetString("RT_MsgNoDataToSave"), "WireScan.NET", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			using (SaveFileDialog sfd = new SaveFileDialog())
			{
				sfd.Filter = RealtimeFileData.FileFilter;
				if (sfd.ShowDialog() == DialogResult.OK)
				{
					RealtimeFileData.Description d = new RealtimeFileData.Description(_txtLearnInput.Text,
						_txtFiringPulse.Text, _txtWire12.Text, _txtComment.Text);

					RealtimeFileData.SaveData(sfd.FileName, d, _samples);
				}
			}
		}

		public void OnLoadData(object sender, EventArgs e)
		{
			IList<Response> responses = null;
			// If the file lacks some description elements, LoadData leaves those fields at their
			// defaults.
			RealtimeFileData.Description d = new RealtimeFileData.Description("", "", "", "");
			using (OpenFileDialog ofd = new OpenFileDialog())
			{
				ofd.Filter = RealtimeFileData.FileFilter;
				if (ofd.ShowDialog() == DialogResult.OK)
					RealtimeFileData.LoadData(ofd.FileName, out responses, out d);
			}
			if (responses == null)
			{
				MessageBox.Show(LpaOps.RM.GetString("RT_MsgInvalidData"), "WireScan.NET", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			// Only Yes replaces the current data; No and Cancel both keep it.
			if (MessageBox.Show(LpaOps.RM.GetString("RT_MsgLoseChangesOnLoad"), "WireScan.NET", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				_samples.Clear();
				// Parsed responses that are not sample chunks are dropped.
				foreach (Response response in responses)
				{
					RealtimeSamplesResponse rtsr = response as RealtimeSamplesResponse;
					if (rtsr != null)
						_samples.Add(rtsr);
				}

				// The main view and the preview are given the same list instance, because
				// LoadComplete keeps the reference it receives.
				List<RealtimeSample> samples = GenerateSamples(_samples);
				_view.LoadComplete(samples);
				_view.RefreshLines();
				_view.CanDrag = true;

				_preview.LoadComplete(samples);
				_preview.RefreshLines();

				_txtComment.Text = d.Generic;
				_txtFiringPulse.Text = d.FiringPulse;
				_txtLearnInput.Text = d.Learn;
				_txtWire12.Text = d.Wire;

				SetViewMode();
			}
		}

		/// <summary>
		/// Removing DrawSampleCount and then adding it keeps exactly one subscription, since
		/// removing a handler that is not attached does nothing. Also highlights the whole preview
		/// and enables dragging on both views.
		/// </summary>
		void SetViewMode()
		{
			_view.Decorators -= RealtimeViewDecorators.DrawSampleCount;
			_view.Decorators += RealtimeViewDecorators.DrawSampleCount;
			_view.Decorators -= RealtimeViewDecorators.DrawRetrievingText;
			_preview.HighlightAll();
			_preview.CanDrag = true;
			_view.CanDrag = true;
		}
		#region Member variables

		/// <summary>
		/// Filled through ReflectionCache.SetFields in the constructor.
		/// </summary>
		ComboBox _cmbTrigger;
		NumericUpDown _numDuration;
		Button _btnStart;
		Button _btnStop;
		ProgressBar _progress;
		TextBox _txtFiringPulse;
		TextBox _txtLearnInput;
		TextBox _txtWire12;
		TextBox _txtComment;

		/// <summary>
		/// _preview is the full-length strip (its position is locked); _view shows the selected
		/// range.
		/// </summary>
		RealtimeViewControl _view;
		RealtimeViewControl _preview;
		#endregion

		Control _parent;
		Connection _c;
		ContextMenuStrip _cms;
	}
}
