/*
 * Records LPA traffic into an SQLite log table. Event handlers on the model and its sets turn each
 * written settings block, measurement or system message into an LpaDbRow and queue it, and a timer
 * flushes the queue every five seconds in one transaction. The Started state opens or creates the
 * database, builds the tables, numbers new rows after the existing ones and logs the model's
 * current settings; Finished stops the timer and does a last flush. Queue access, flushing and
 * disposal all take the lock on _timer, so handlers, ticks and shutdown do not interleave.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using Talrenix.Database;
using Talrenix.Communications;
using Talrenix.Lpa.Protocol;

namespace Talrenix.Lpa.Library
{
	public class LpaDbLogger : Logging, IDisposable
	{
		#region Fields

		/// <summary>
		/// Milliseconds for both the first tick and the period.
		/// </summary>
		private const int TimerTimeout = 5000;
		internal const string TableName = "lpa_log";
		/// <summary>
		/// Parameter names of the insert command; trimmed of @ they are also the column names.
		/// </summary>
		internal const string DateTimeName = "@DateTime";
		internal const string CommentName = "@Comment";
		internal const string DataName = "@Data";
		internal const string WireNumberName = "@WireNumber";
		internal const string IdName = "@ID";

		DbConnection _c;
		DbCommand _cmdInsert;
		/// <summary>
		/// Rows waiting to be inserted at the next flush.
		/// </summary>
		Queue<LpaDbRow> _commands = new Queue<LpaDbRow>();
		/// <summary>
		/// Comment updates run after the inserts in the same flush, so an update aimed at a row
		/// queued in the same batch finds it already written.
		/// </summary>
		Queue<DbCommand> _commentCommands = new Queue<DbCommand>();
		Timer _timer;
		/// <summary>
		/// Last id handed out; starts at the table's row count when logging starts.
		/// </summary>
		int _count;
		DatabaseType _type;
		LpaModel _model;
		/// <summary>
		/// Recomputed on every flush from whether the file at Path exists.
		/// </summary>
		bool _isPathLost;
		/// <summary>
		/// Remembers that the loss was already reported, so the error is raised once per outage and
		/// the connection is reopened once when the file returns.
		/// </summary>
		bool _isPathLostAlert;
		bool _disposed;

		#endregion

		#region Properties

		public string Model
		{
			get { return DbProperties.GetStringFromProperties(_c, 1); }
			set { DbProperties.SetStringInProperties(_c, "model", value); }
		}
		public string Serial
		{
			get { return DbProperties.GetStringFromProperties(_c, 2); }
			set { DbProperties.SetStringInProperties(_c, "serial", value); }
		}
		public string Firmware
		{
			get { return DbProperties.GetStringFromProperties(_c, 3); }
			set { DbProperties.SetStringInProperties(_c, "firmware", value); }
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Without a model, rows come only from AddNewRow calls and no path state is reported.
		/// </summary>
		public LpaDbLogger(string path)
			: base(path)
		{
			_timer = new Timer(TimerTick, null, Timeout.Infinite, Timeout.Infinite);
			StateChanged += OnStateChanged;
		}

		/// <summary>
		/// Only the sets present at construction get a measurements handler.
		/// </summary>
		public LpaDbLogger(string path, LpaModel model)
			: base(path, model.Connection)
		{
			_timer = new Timer(TimerTick, null, Timeout.Infinite, Timeout.Infinite);
			_model = model;
			_model.GlobalSettingsWritten += OnGlobalSettingsWritten;
			_model.OutputSettingsWritten += OnOutputSettingsWritten;
			_model.InputSettingsWritten += OnInputSettingsWritten;
			_model.SystemMessageReceived += OnSystemMessageReceived;
			foreach (LpaSet set in _model.Sets)
				set.MeasurementsWritten += OnMeasurementsWritten;
			StateChanged += OnStateChanged;
		}

		#endregion

		#region Event handlers

		protected override void OnObjectParsed(object sender, object obj)
		{
		}

		/// <summary>
		/// Runs under the timer lock so id numbering and queueing cannot interleave with a flush. A
		/// null comment is stored as empty. Example: with 10 rows in the table at start, the first
		/// call gets id 11.
		/// </summary>
		public LpaDbRow AddNewRow(string comment, int wirenumber, string data)
		{
			lock (_timer)
			{
				if (comment == null)
					comment = "";
				var r = new LpaDbRow(++_count, comment, wirenumber, data);
				_commands.Enqueue(r);
				return r;
			}
		}

		/// <summary>
		/// Rows from these handlers all carry wire number 0.
		/// </summary>
		void OnMeasurementsWritten(object sender, EventArgs e)
		{
			var set = sender as LpaSet;
			if (set.MemoryPeek.Measurements != null)
				AddNewRow("", 0, set.MemoryPeek.Measurements.ToString());
		}

		void OnGlobalSettingsWritten(object sender, EventArgs e)
		{
			if (_model.MemoryPeek.GlobalSettings != null)
				AddNewRow("", 0, _model.MemoryPeek.GlobalSettings.ToString());
		}

		void OnOutputSettingsWritten(object sender, EventArgs e)
		{
			for (var i = 0; i < _model.MemoryPeek.Outputs.Length; i++)
				if (_model.MemoryPeek.Outputs[i] != null)
					AddNewRow("", 0, _model.MemoryPeek.Outputs[i].ToString());
		}

		void OnInputSettingsWritten(object sender, EventArgs e)
		{
			for (var i = 0; i < _model.MemoryPeek.Inputs.Length; i++)
				if (_model.MemoryPeek.Inputs[i] != null)
					AddNewRow("", 0, _model.MemoryPeek.Inputs[i].ToString());
		}

		void OnSystemMessageReceived(object sender, ResponseParsedEventArgs e)
		{
			AddNewRow("", 0, e.Response.ToString());
		}

		/// <summary>
		/// Ticks before Started, or after the connection has closed, do nothing.
		/// </summary>
		void TimerTick(object o)
		{
			if (_c == null || _c.State != ConnectionState.Open)
				return;
			DumpToDatabase();
		}

		/// <summary>
		/// Writes all queued rows, then all queued comment updates, in one transaction. While the
		/// log file is missing nothing is written and queued items wait for a later flush.
		/// </summary>
		void DumpToDatabase()
		{
			Monitor.Enter(_timer);
			_isPathLost = !File.Exists(Path);
			if (!_isPathLost)
			{
				// Reopen the connection once the file is available again.
				if (_isPathLostAlert)
				{
					_isPathLostAlert = false;
					_c.Close();
					_c.Open();
				}
				if (_c.State == ConnectionState.Open)
				{
					using (var trans = _c.BeginTransaction())
					{
						if (_model != null)
							_model.State.IsPathValid = true;
						while (_commands.Count > 0)
							InsertRow(_commands.Dequeue(), trans);
						while (_commentCommands.Count > 0)
							using (var cmd = _commentCommands.Dequeue())
							{
								cmd.Transaction = trans;
								cmd.ExecuteNonQuery();
							}
						trans.Commit();
					}
				}
			}
			else if (!_isPathLostAlert)
			{
				// Only the first flush that finds the file missing reports it.
				_isPathLostAlert = true;
				if (_model != null)
				{
					_model.State.PathError(Path);
					_model.State.IsPathValid = false;
				}
			}
			Monitor.Exit(_timer);
		}

		/// <summary>
		/// A row whose insert throws SQLiteException, such as a duplicate id, is dropped and the
		/// batch goes on. The date text is one that LpaDbLogReader parses with its
		/// invariant-culture attempt.
		/// </summary>
		void InsertRow(LpaDbRow row, DbTransaction trans)
		{
			try
			{
				_cmdInsert.Transaction = trans;
				_cmdInsert.Parameters[IdName].Value = row.Id;
				_cmdInsert.Parameters[DateTimeName].Value = row.DateTime.ToString("yyyy/MM/dd HH:mm:ss");
				_cmdInsert.Parameters[CommentName].Value = row.Comment;
				_cmdInsert.Parameters[WireNumberName].Value = row.WireNumber;
				_cmdInsert.Parameters[DataName].Value = row.Data;
				_cmdInsert.ExecuteNonQuery();
			}
			catch (SQLiteException)
			{
			}
		}

		protected void OnStateChanged(object sender, LogState s)
		{
			switch (s)
			{
				case LogState.Started:
					// Held for the whole setup so a tick cannot flush against a half-built
					// connection; the handlers called below lock it again, which Monitor allows on
					// the same thread.
					Monitor.Enter(_timer);

					// Prepare and open database connection
					if (_type == DatabaseType.SQLite)
					{
						if (!File.Exists(Path))
						{
							SQLiteConnection.CreateFile(Path);
						}
						// Synchronous=OFF lets SQLite skip waiting for disk syncs, trading
						// durability on power loss for write speed.
						_c = new SQLiteConnection("Synchronous=OFF;Data Source=" + Path);
					}
					else
						throw new NotSupportedException("Invalid database type.");
					_c.Open();
					// The log's file is there, so its path is good until a flush finds it gone.
					if (_model != null)
						_model.State.IsPathValid = true;

					using (var cmd = _c.CreateCommand())
					{
						// LPA Log Table
						cmd.CommandText = DbMethods.GetTableCreator(
							_type,
							TableName, new string[]
                        {
                            IdName,
                            DateTimeName,
                            CommentName,
                            WireNumberName,
                            DataName 
                        },
							new string[] 
                        { 
                            "INTEGER PRIMARY KEY", 
                            "TEXT",
                            "TEXT",
                            "INTEGER",
                            "TEXT" 
                        });
						cmd.ExecuteNonQuery();
					}

					// Prepare properties table in Db
					using (var cmd = _c.CreateCommand())
					{
						cmd.CommandText =
							string.Format("CREATE TABLE IF NOT EXISTS properties ( {0}, {1}, {2}, {3} )",
											"id INTEGER PRIMARY KEY",
											"model TEXT",
											"serial TEXT",
											"firmware TEXT");
						cmd.ExecuteNonQuery();
						DbProperties.EnsureHasRow(_c);
					}

					// Find total number of rows in the log table
					using (var cmd = _c.CreateCommand())
					{
						var sb = new StringBuilder();
						sb.Append("SELECT COUNT(");
						sb.Append(IdName.TrimStart('@'));
						sb.Append(") FROM ");
						sb.Append(TableName);
						cmd.CommandText = sb.ToString();
						// New ids continue after this count.
						_count = Convert.ToInt32(cmd.ExecuteScalar());
					}

					// Create the insert command
					_cmdInsert = _c.CreateCommand();
					// Built once and reused by InsertRow, which fills its parameters for each row.
					DbMethods.SetInsertInto(_cmdInsert, TableName,
						new[] { IdName, DateTimeName, CommentName, WireNumberName, DataName }, null);

					// Start the timer
					_timer.Change(TimerTimeout, TimerTimeout);

					// Log existing settings if model was supplied.
					if (_model != null)
					{
						// A null sender suits these three because they ignore it; the measurements
						// handler needs the set as sender.
						OnGlobalSettingsWritten(null, null);
						OnOutputSettingsWritten(null, null);
						OnInputSettingsWritten(null, null);
						foreach (var set in _model.Sets)
							OnMeasurementsWritten(set, null);
					}
					Monitor.Exit(_timer);
					break;

				case Talrenix.Communications.LogState.Finished:
					_timer.Change(Timeout.Infinite, Timeout.Infinite);
					// The last flush and the close run on a pool thread, so the caller returns
					// before the write finishes. They hold the lock that Dispose takes, so a
					// logger disposed meanwhile is closed once, by Dispose.
					ThreadPool.QueueUserWorkItem(_ =>
					{
						lock (_timer)
						{
							if (_disposed)
								return;
							DumpToDatabase();
							_c.Close();
							_c.Dispose();
						}
					});
					break;
			}
		}

		#endregion

		#region IDisposable Implementation

		/// <summary>
		/// Releases the connection and all resources used by the object.
		/// </summary>
		public override void Dispose()
		{
			// Unsubscribe logger from model.
			StateChanged -= OnStateChanged;
			// Setting _disposed under the lock makes a pending Finished flush skip its work, and
			// the lock keeps Dispose from closing the connection mid-flush.
			lock (_timer)
			{
				_disposed = true;
				if (_c != null) _c.Dispose();
				if (_cmdInsert != null) _cmdInsert.Dispose();
				if (_model != null)
				{
					_model.GlobalSettingsWritten -= OnGlobalSettingsWritten;
					_model.OutputSettingsWritten -= OnOutputSettingsWritten;
					_model.InputSettingsWritten -= OnInputSettingsWritten;
					_model.SystemMessageReceived -= OnSystemMessageReceived;
					foreach (var set in _model.Sets)
						set.MeasurementsWritten -= OnMeasurementsWritten;
				}
			}
			_timer.Dispose();
			GC.SuppressFinalize(this);
        }

		#endregion

		#region LPA Specific

		/// <summary>
		/// Builds the update now but runs it at the next flush; comment and id are read at this
		/// call, so later changes to row are not written.
		/// </summary>
		public void QueueUpdateComment(LpaDbRow row)
		{
			var cmd = _c.CreateCommand();
			DbMethods.SetUpdate(cmd, TableName, 
				CommentName.TrimStart('@'), row.Comment,
				IdName.TrimStart('@'), row.Id.ToString());
			lock (_timer)
				_commentCommands.Enqueue(cmd);
		}

		#endregion
	}
}
