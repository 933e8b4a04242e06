/*
 * Reads an LPA log database written by LpaDbLogger back into memory and queues comment edits to
 * its rows. Read scans the whole log table once and parses each row's stored text into protocol
 * responses. Rows that parse to a single response become configs, and rows carrying both
 * measurements and width data become packages grouped per wire, with Rows and Entries kept
 * index-aligned. QueueUpdateComment picks a row from those lists, so Read must run first;
 * ExecuteCommentUpdate then writes the queued comments in one transaction. GetResponses is a
 * separate static scan that needs no instance.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using Talrenix.Database;
using Talrenix.Lpa.Protocol;

namespace Talrenix.Lpa.Library
{
	public class LpaDbLogReader : ILpaLogReader, IDisposable
	{
		#region Fields

		/// <summary>
		/// Opened and closed around each Read or ExecuteCommentUpdate call instead of being held
		/// open.
		/// </summary>
		DbConnection _c;
		/// <summary>
		/// Edited row copies from QueueUpdateComment, waiting for ExecuteCommentUpdate.
		/// </summary>
		Queue<LpaDbRow> _queue = new Queue<LpaDbRow>();
		/// <summary>
		/// Outer index is wire number minus one; Rows[i][j] is the database row that Entries[i][j]
		/// was built from, because both lists are appended together.
		/// </summary>
		List<List<LpaDbRow>> _rows;
		string _path;
		List<List<ConvertedPackage>> _entries;
		List<Response> _configs;
		
		#endregion

		#region Properties

		public List<List<LpaDbRow>> Rows
		{
			get { return _rows; }
		}
		public List<List<ConvertedPackage>> Entries
		{
			get { return _entries; }
		}
		public List<Response> Configs
		{
			get { return _configs; }
		}
		public string Model
		{
			// Column indexes 1 to 3 follow the properties table created by LpaDbLogger (id, model,
			// serial, firmware); the setter addresses the same column by name.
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
		public string Path
		{
			get { return _path; }
		}

		#endregion

		#region Constructors and de-constructors

		public LpaDbLogReader(string path)
		{
			_c = DbMethods.GetConnection(DatabaseType.SQLite, path);
			_path = path;
		}

		#endregion

		#region Methods

		public void Read()
		{
			var sb = new StringBuilder(2000);

			// Start reading
			_entries = new List<List<ConvertedPackage>>();
			_configs = new List<Response>();
			_rows = new List<List<LpaDbRow>>();
			_c.Open();
			using (var cmd = _c.CreateCommand())
			{
				// Read data
				cmd.CommandText = "SELECT * FROM " + LpaDbLogger.TableName;
				using (var reader = cmd.ExecuteReader())
				using (reader.GetSchemaTable())
					while (reader.Read())
					{
						// Read the next row 
						var r = ReadRow(reader);

						// Get responses in row
						IList<Response> rs = new List<Response>();
						CommHandlers.FindResponses(ref rs, sb, r.Data, true);

						// A row whose data parses to exactly one response is taken as a settings
						// or system record; any other count, zero included, goes down the package
						// path.
						if (rs.Count == 1)
							_configs.Add(rs[0]);
						else
						{
							// Local variables
							var p = new ConvertedPackage();
							p.Comment = r.Comment;
							p.DateTime = r.DateTime;

							// Loop through the received objects
							foreach (var res in rs)
							{
								MeasurementsResponse m = res as MeasurementsResponse;
								if (m != null)
									p.Measurements = m;
								WidthDataResponse w = res as WidthDataResponse;
								if (w != null)
								{
									w.WireNumber = r.WireNumber;
									// Only CV and CS commands are kept; width data with any other
									// command is ignored.
									switch (w.Command)
									{
										case "CV":
											p.WidthData = w;
											break;
										case "CS":
											p.StartData = w;
											break;
									}
								}
							}

							// Done reading the row of wire data.
							if (p.Measurements != null && (p.WidthData != null))
							{
								// A package is kept only with both measurements and CV width data;
								// start data is optional. Both lists grow to cover the wire
								// number, so a first row for wire 3 adds lists for wires 1 to 3
								// and lands at index 2.
								while (_entries.Count < r.WireNumber)
								{
									_entries.Add(new List<ConvertedPackage>());
									_rows.Add(new List<LpaDbRow>());
								}
								_entries[r.WireNumber - 1].Add(p);
								_rows[r.WireNumber - 1].Add(r);
							}
						}
					}
				_c.Close();
			}
		}

		/// <summary>
		/// Tries invariant-culture parsing first, then the dd.MM.yyyy HH:mm:ss layout; text
		/// matching neither gets the current time instead of failing the whole read.
		/// </summary>
		static DateTime ParseDate(string s)
		{
			try
			{
				return DateTime.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
			}
			catch (FormatException)
			{
				try
				{
					return DateTime.ParseExact(s, "dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
				}
				catch
				{
					return DateTime.Now;
				}
			}
		}

		/// <summary>
		/// Column order is fixed as id, date text, comment, wire number, data, matching the table
		/// LpaDbLogger creates.
		/// </summary>
		static LpaDbRow ReadRow(IDataReader reader)
		{
			return new LpaDbRow(
				reader.GetInt32(0),
				ParseDate(reader.GetString(1)),
				reader.GetString(2),
				reader.GetInt32(3),
				reader.GetString(4));
		}

		#endregion

		#region IDisposable Implementation

		public void Dispose()
		{
			if (_c != null) _c.Dispose();
			GC.SuppressFinalize(this);
		}

		#endregion

		#region LPA Specific

		public void QueueUpdateComment(string comment, int wirenumber, int goback)
		{
			// goback counts back from the newest row of that wire: 0 picks the last, 1 the one
			// before. wirenumber must be 1 or more and goback below that wire's row count. The
			// clone keeps the in-memory row's old comment.
			LpaDbRow row = _rows[wirenumber - 1][_rows[wirenumber - 1].Count - 1 - goback].Clone() as LpaDbRow;
			row.Comment = comment;
			_queue.Enqueue(row);
		}
		public void ExecuteCommentUpdate()
		{
			_c.Open();
			using (var trans = _c.BeginTransaction())
			{
				while (_queue.Count > 0)
				{
					LpaDbRow r = _queue.Dequeue();
					using (var cmd = _c.CreateCommand())
					{
						// Each queued row updates its comment by id; the @ is trimmed because the
						// constants are parameter names.
						DbMethods.SetUpdate(cmd, LpaDbLogger.TableName,
							LpaDbLogger.CommentName.TrimStart('@'), r.Comment,
							LpaDbLogger.IdName.TrimStart('@'), r.Id.ToString());

						cmd.ExecuteNonQuery();
					}
				}
				trans.Commit();
			}
			_c.Close();
		}
		/// <summary>
		/// Scans log rows in order, keeping the latest global settings and the latest measurements
		/// per wire, and stops early once enough is found. Measurements for wire 1 go to mr1, any
		/// other wire number to mr2.
		/// </summary>
		public static void GetResponses(string path, out GlobalSettingsResponse gsr, out MeasurementsResponse mr1, out MeasurementsResponse mr2)
		{
			// Initialize results to null.
			gsr = null;
			mr1 = null;
			mr2 = null;

			// Local Declarations
			var sb = new StringBuilder();
			IList<Response> logs = new List<Response>();

			// Open connection
			using (var c = DbMethods.GetConnection(DatabaseType.SQLite, path))
			{
				// Start reading
				c.Open();
				using (var cmd = c.CreateCommand())
				{
					// Read data
					cmd.CommandText = string.Format("SELECT * FROM {0}", LpaDbLogger.TableName);
					using (var reader = cmd.ExecuteReader())
						while (reader.Read())
						{
							// Read the next row 
							var r = ReadRow(reader);

							// Get responses in row
							logs.Clear();
							// The list is cleared per row so only this row's responses are
							// examined.
							CommHandlers.FindResponses(ref logs, sb, r.Data, true);

							// Loop through the results.
							foreach (var res in logs)
							{
								GlobalSettingsResponse globals = res as GlobalSettingsResponse;
								if (globals != null)
									gsr = globals;
								MeasurementsResponse measurements = res as MeasurementsResponse;
								if (measurements != null)
								{
									if (measurements.Settings.WireNumber == 1)
										mr1 = measurements;
									else
										mr2 = measurements;
								}
							}

							// If no more objects to find end loop.
							if (gsr != null)
							{
								// With double inspection both wires' measurements are needed;
								// otherwise wire 1 alone ends the scan. Without global settings
								// the scan runs to the last row.
								if (gsr.Settings.DoubleInspection)
								{
									if (mr1 != null && mr2 != null)
										break;
								}
								else if (mr1 != null)
									break;
							}
						}
				}
				c.Close();
			}
		}

		#endregion
	}
}
