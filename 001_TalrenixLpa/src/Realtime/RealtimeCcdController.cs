/*
 * Runs a live CCD view of a device over a connection. The constructor wires the form's controls,
 * sets up the plot control and sends the command to enter CCD mode; closing the form sends the
 * exit command. Collect takes either one immediate snapshot or starts continuous retriggered
 * collection, which Halt stops. Frames held by the plot control can be frozen and scrolled, saved
 * to a snapshots file with BinaryFormatter, and later reloaded into a view mode that hides the
 * live controls. _memory is the shared frame list that both scroll bars index and that Capture
 * saves.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Globalization;
using System.Text;

using Talrenix.Communications;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Talrenix.Utilities;

namespace Talrenix.Lpa.Realtime
{
	public class RealtimeCcdController : ITranslatable
	{
		/// <summary>
		/// Written as "description|pattern"; the save and open dialogs both use it, so captures and
		/// loads see the same extension.
		/// </summary>
		public const string FileFilter = "CCD Snapshots File|*.snapshots";

		private Form _parent;
		#region Component Designer Generated Code

		private Label _lblSamplesToCapture;
		private Button _btnCollect;
		private Button _btnCapture;
		private RadioButton _rdoSnapshot;
		private RadioButton _rdoContinuous;
		private CheckBox _chkHold;
		private HScrollBar _scrollBar;
		private HScrollBar _scrollView;
		private NumericUpDown _numCaptureCount;
		private ToolStripButton _tsLoadSnapList;
		private ToolStripButton _tsBackToOnline;
		private ToolStripComboBox _tsGridCombo;
		#endregion

		/// <summary>
		/// True only while continuous collection runs; a single snapshot never sets it.
		/// </summary>
		public bool IsCollecting
		{
			get { return _collecting; }
		}

		Connection _c;
		RealtimeCcdControl _ccd;
		bool _collecting;
		/// <summary>
		/// Each entry is one frame of responses. It is filled either from the plot control when
		/// Hold is ticked or from a loaded file.
		/// </summary>
		List<RealtimePlotResponse[]> _memory;

		/// <summary>
		/// The binder is set here, so every Deserialize call goes through SnapshotsBinder.
		/// </summary>
		static readonly BinaryFormatter _binFormatter = new BinaryFormatter { Binder = new SnapshotsBinder() };
		/// <summary>
		/// Listed in ascending order here and reversed once in the static constructor, so the plot
		/// control gets them from 3.3 down to .1.
		/// </summary>
		static readonly double[] Voltages = new double[] { .1, .18, .25, .31, .37, .42, .46, .50, .54, .57,
															 .6, .63, .66, .68, .71, .73, .75, .77, .79, .8,
															 .82, .84, .85, .87, .88, .90, .91, .92, .94, .95,
															 .96, .97, .98, 1, 1.01, 1.02, 1.03, 1.04, 1.05, 1.06,
															 1.07, 1.08, 1.09, 1.11, 1.12, 1.13, 1.14, 1.15, 1.16, 1.17,
															 1.18, 1.2, 1.21, 1.22, 1.23, 1.24, 1.26, 1.27, 1.28, 1.30,
															 1.31, 1.32, 1.34, 1.35, 1.37, 1.38, 1.40, 1.42, 1.44, 1.46,
															 1.47, 1.49, 1.52, 1.54, 1.56, 1.59, 1.61, 1.64, 1.67, 1.70,
															 1.73, 1.76, 1.80, 1.84, 1.88, 1.92, 1.97, 2.02, 2.08, 2.14,
															 2.20, 2.28, 2.36, 2.45, 2.55, 2.66, 2.79, 2.93, 3.10, 3.3 };

		static RealtimeCcdController()
		{
			// With the simple style, an assembly name is written and matched without its full
			// version details.
			_binFormatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
			Array.Reverse( Voltages );
		}

		public RealtimeCcdController( Form parent )
		{
			// No other code in this class assigns _c, _ccd or the control fields, so everything
			// below depends on this call setting them; _c may still be null, which is why it is
			// checked.
			ReflectionCache.SetFields( this, parent );

			_parent = parent;

			if( _c != null )
			{
				{
					SerialConnection sc = _c as SerialConnection;
					if( sc != null )
					{
						// Sets the threshold to 2 bytes while in CCD mode; the closing handler
						// puts it back to 1.
						sc.BasePort.ReceivedBytesThreshold = sizeof( int ) / 2;
					}
				}

				{
					_c.ConnectionClosed += OnConnectionClosed;
				}
			}

			_btnCollect.Click += OnCollect;
			_btnCapture.Click += OnCapture;
			_chkHold.CheckedChanged += OnHoldCheckChanged;
			_scrollBar.ValueChanged += OnScrollChanged;
			_scrollView.ValueChanged += OnScrollChanged;
			_tsLoadSnapList.Click += OnLoadSnapList;
			_tsBackToOnline.Click += OnBackToOnline;
			// On closing, Exit is sent first, then the close handler is detached and the serial
			// threshold is restored.
			_parent.FormClosing += delegate( object sender, FormClosingEventArgs e )
			{
				Send( RTControl.Exit );

				if( _c != null )
				{
					_c.ConnectionClosed -= OnConnectionClosed;
				}

				{
					SerialConnection sc = _c as SerialConnection;
					if( sc != null )
					{
						sc.BasePort.ReceivedBytesThreshold = sizeof( byte );
					}
				}
			};
			{
				_tsGridCombo.Items.Add( LpaOps.RM.GetString( "SCM_ShowGrid" ) );
				_tsGridCombo.Items.Add( LpaOps.RM.GetString( "SCM_HideGrid" ) );
				_tsGridCombo.SelectedIndexChanged += OnGridOptionChanged;
				// The handler is attached first, so this change from no selection raises it and
				// sets DrawGrid to true at startup.
				_tsGridCombo.SelectedIndex = 0;
			}

			_ccd.Initialize( 128, Voltages );

			_ccd.SampleCollected += OnSampleCollected;

			// Paired with the Exit sent on form closing.
			Send( RTControl.EnterCcd );
		}

		void Send( RTControl control )
		{
			// With no connection, nothing is sent, so a loaded snapshots file can still be viewed
			// offline.
			if( _c != null )
			{
				_c.BeginProcess( null, InstructionGenerator.CreateWriteRealtimeControl( control ) );
			}
		}

		void Send( RTType type )
		{
			if( _c != null )
			{
				// Each trigger goes out with its three further arguments set to zero.
				_c.BeginProcess( null, InstructionGenerator.CreateWriteRealtimeTrigger( type, 0, 0, 0 ) );
			}
		}

		void OnGridOptionChanged( object sender, EventArgs e )
		{
			_ccd.DrawGrid = ( _tsGridCombo.SelectedIndex == 0 );
		}
		void OnBackToOnline( object sender, EventArgs e )
		{
			ViewMode = false;
		}
		void OnScrollChanged( object sender, EventArgs e )
		{
			// Both scroll bars run from 1 to Count, hence the -1. For example, with 5 frames a
			// value of 5 draws _memory[4], the newest frame.
			_ccd.Draw( _memory[( ( ScrollBar )sender ).Value - 1] );
		}

		void OnHoldCheckChanged( object sender, EventArgs e )
		{
			_ccd.Freeze = _chkHold.Checked;
			// The frame list is taken again on every toggle, including unticking. The scroll bar
			// is updated only when the list is non-empty.
			_memory = _ccd.GenerateMemory();
			if( _memory.Count > 0 )
			{
				_scrollBar.Enabled = _chkHold.Checked;
				_scrollBar.Minimum = 1;					// Should be the minimum of _Scrollbar Actually == 1
				_scrollBar.Maximum = _memory.Count;
				_scrollBar.Value = _scrollBar.Maximum;
			}
		}

		void OnCapture( object sender, EventArgs e )
		{
			using( SaveFileDialog dialog = new SaveFileDialog() )
			{
				dialog.Filter = FileFilter;
				if( dialog.ShowDialog() == DialogResult.OK )
				{
					List<RealtimePlotResponse[]> mem;

					// The newest frames are saved. For example, with 10 frames and a count of 4,
					// firstSample is 6 and GetRange(6, 4) keeps the last 4. A count above 10 makes
					// firstSample negative and saves all frames.
					int sampleCount = ( int )_numCaptureCount.Value;

					if( _chkHold.Checked )
					{
						mem = _memory;
					}
					else
					{
						mem = _ccd.GenerateMemory();
					}

					int firstSample = mem.Count - sampleCount;

					if( firstSample < 0 )
					{
						Serialize( mem, dialog.FileName );
					}
					else
					{
						Serialize( mem.GetRange( firstSample, sampleCount ), dialog.FileName );
					}
				}
			}
		}
		void OnLoadSnapList( object sender, EventArgs e )
		{
			using( OpenFileDialog dialog = new OpenFileDialog() )
			{
				dialog.Filter = FileFilter;
				if( dialog.ShowDialog() == DialogResult.OK )
				{
					try
					{
						// A null result from Deserialize throws at Count and ends in the catch
						// below, just as the empty case does.
						_memory = Deserialize( dialog.FileName );
						if( _memory.Count > 0 )
						{
							_scrollView.Minimum = 1;
							_scrollView.Maximum = _memory.Count;
							_scrollView.Value = _scrollView.Maximum;

							OnScrollChanged( _scrollView, null );
							ViewMode = true;
						}
						else
						{
							throw new InvalidDataException();
						}
					}
					catch
					{
						// Any failure reaches this one message: an unreadable file, a type the
						// binder refuses, or a null or empty list.
						MessageBox.Show( LpaOps.RM.GetString( "SCM_MsgInvalidFile" ), "WireScan.NET", MessageBoxButtons.OK, MessageBoxIcon.Error );
					}
				}
			}
		}

		bool ViewMode
		{
			get { return _chkHold.Visible; }
			// Shows or hides the live controls as one group; only _scrollView and Back to Online
			// work the other way.
			set
			{
				_rdoContinuous.Visible = !value;
				_rdoSnapshot.Visible = !value;
				_btnCollect.Visible = !value;
				_btnCapture.Visible = !value;
				_chkHold.Visible = !value;
				_numCaptureCount.Visible = !value;
				_scrollBar.Visible = !value;
				_lblSamplesToCapture.Visible = !value;

				_scrollView.Visible = value;
				_tsBackToOnline.Enabled = value;

				// If we are going to to ViewMode and we are collecting samples...
				if( value & _collecting )
				{
					// Entering view mode while collecting continuously goes through OnCollect,
					// which sends Halt and clears _collecting.
					OnCollect( null, null );
				}
			}
		}

		void OnSampleCollected( object sender, EventArgs e )
		{
			// Snapshot mode disables Collect and leaves _collecting false, so the first sample
			// re-enables the button. In continuous mode the button stays enabled as Stop.
			if( !_collecting )
			{
				_btnCollect.Enabled = true; // Only in the snapshot mode this button gets disabled.
			}
		}

		string _sCollect;
		string _sStop;

		/// <summary>
		/// Toggles between starting and stopping. The trigger type is always sent before Begin, and
		/// only the continuous path changes the caption and _collecting.
		/// </summary>
		void OnCollect( object sender, EventArgs e )
		{
			if( _collecting )
			{
				Send( RTControl.Halt );

				_collecting = false;
				_btnCollect.Text = _sCollect;
			}
			else
			{
				if( _rdoSnapshot.Checked )
				{
					_btnCollect.Enabled = false;
					Send( RTType.Immediate );
				}
				else
				{
					Send( RTType.Retrigger );

					_btnCollect.Text = _sStop;
					_collecting = true;
				}
				// This blocks the calling UI thread for 250 ms between the trigger write and
				// Begin.
				System.Threading.Thread.Sleep( 250 );
				Send( RTControl.Begin );
			}
		}

		void OnConnectionClosed( object sender, EventArgs e )
		{
			// Raised on the connection's thread; the window is closed on its own thread, as Mono
			// leaves the other windows disabled when a modal window is disposed instead.
			_parent.BeginInvoke( ( MethodInvoker )delegate
			{
				MessageBox.Show( LpaOps.RM.GetString( "msg_DialogAutoCloseConnection" ), "WireScan.NET", MessageBoxButtons.OK, MessageBoxIcon.Information );
				_parent.Close();
			} );
		}

		static void Serialize( List<RealtimePlotResponse[]> list, string path )
		{
			// FileMode.Create overwrites any existing file at the chosen path.
			using( FileStream fs = new FileStream( path, FileMode.Create ) )
			{
				_binFormatter.Serialize( fs, list );
			}
		}
		static List<RealtimePlotResponse[]> Deserialize( string path )
		{
			using( FileStream fs = new FileStream( path, FileMode.Open ) )
			{
				object obj = _binFormatter.Deserialize( fs );
				// A file whose root object is another allowed type, such as a single
				// RealtimePlotResponse[], passes the binder but gives null here.
				return obj as List<RealtimePlotResponse[]>;
			}
		}

		/// <summary>
		/// A snapshots file holds only the captured frames; any other type in it is refused before
		/// it is made.
		/// </summary>
		sealed class SnapshotsBinder : SerializationBinder
		{
			static readonly Type[] SnapshotTypes = { typeof( List<RealtimePlotResponse[]> ), typeof( RealtimePlotResponse[] ), typeof( RealtimePlotResponse ),
													 typeof( RealtimePlotData ), typeof( StringBuilder ) };

			public override Type BindToType( string assemblyName, string typeName )
			{
				// If the name can't be resolved, the result is null, which is not in the list, so
				// the binder throws as well.
				Type type = Type.GetType( typeName + ", " + assemblyName );
				if( Array.IndexOf( SnapshotTypes, type ) < 0 )
				{
					throw new SerializationException( typeName );
				}
				return type;
			}
		}

		#region ITranslatable Members

		/// <summary>
		/// Only the title lookup passes culture; the other lookups use the resource manager's
		/// current UI culture.
		/// </summary>
		public void Translate( ResourceManager resources, CultureInfo culture )
		{
			_parent.Text = resources.GetString( "SCM_Title", culture );
			_lblSamplesToCapture.Text = resources.GetString( "SCM_SamplesToCapture" );
			_btnCapture.Text = resources.GetString( "SCM_Capture" );
			_rdoSnapshot.Text = resources.GetString( "SCM_Snapshot" );
			_rdoContinuous.Text = resources.GetString( "SCM_Continous" );
			_chkHold.Text = resources.GetString( "SCM_Hold" );
			_tsLoadSnapList.Text = resources.GetString( "SCM_LoadSnapshotsFile" );
			_tsBackToOnline.Text = resources.GetString( "SCM_BackToOnline" );

			// Kept so OnCollect can swap the caption. The button is reset to the Collect text
			// whatever the collecting state is.
			_sCollect = resources.GetString( "SCM_Collect" );
			_sStop = resources.GetString( "SCM_Stop" );
			_btnCollect.Text = _sCollect;
		}
		#endregion
	}
}
