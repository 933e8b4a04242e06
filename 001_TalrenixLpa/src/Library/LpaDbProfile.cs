/*
 * Stores a complete LPA device profile as one row of an SQLite table and reads it back. Save
 * rebuilds the file from scratch with one column per settings block: global, each output, each
 * input, then a tolerance and an image column per set. Load reads the first row and sorts the
 * columns back into settings by name, giving arrays in column order. A loaded profile owns its
 * bitmaps and releases them in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.Common;
using System.IO;
using Talrenix.Database;
using Talrenix.Lpa.Protocol;
using System.Drawing;

namespace Talrenix.Lpa.Library
{
	public class LpaDbProfile : ILpaProfile, IDisposable
	{
		#region Fields

		const string TableName = "lpa_profile";

		const string GlobalName = "@global";
		const string OutputName = "@output";
		const string InputName = "@input";
		const string TolName = "@tolerance";
		const string ImageName = "@image";

		GlobalSettings _global;
		OutputSettings[] _outputs;
		InputSettings[] _inputs;
		MeasurementsSettings[] _tols;
		/// <summary>
		/// Copies decoded from the stored image blobs, owned by this instance.
		/// </summary>
		Bitmap[] _img;

		#endregion

		#region IDisposable Implementation

		public void Dispose()
		{
			if (_img != null)
				for (var i = 0; i < _img.Length; i++)
					if (_img[i] != null)
						_img[i].Dispose();
			GC.SuppressFinalize(this);
		}

		#endregion

		#region Properties

		public GlobalSettings Global
		{
			get { return _global; }
			set { _global = value; }
		}
		public OutputSettings[] Outputs
		{
			get { return _outputs; }
		}
		public InputSettings[] Inputs
		{
			get { return _inputs; }
		}
		public MeasurementsSettings[] Tolerances
		{
			get { return _tols; }
		}
		public Bitmap[] Images
		{
			get { return _img; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Returns null when the table has no row. NULL columns are skipped, so a missing output
		/// leaves no gap and later entries shift down one index.
		/// </summary>
		public static LpaDbProfile Load(string path)
		{
			// Local Variables
			LpaDbProfile p = null;

			// Database access
			try
			{
				using (var conn = DbMethods.GetConnection(DatabaseType.SQLite, path))
				{
					conn.Open();
					using (var cmd = conn.CreateCommand())
					{
						cmd.CommandText = "SELECT * FROM " + TableName;
						using (var reader = cmd.ExecuteReader())
							if (reader.Read())
							{
								p = new LpaDbProfile();
								var os = new List<OutputSettings>();
								var ps = new List<InputSettings>();
								var ms = new List<MeasurementsSettings>();
								var bs = new List<Bitmap>();
								for (var i = 0; i < reader.FieldCount; i++)
								{
									var s = reader.GetName(i);
									var o = reader.GetValue(i);
									if (o is DBNull)
										continue;
									else
									{
										// The keyword checks run in this order and the first one
										// found in the column name decides the block.
										if (s.IndexOf("global") > -1)
											p._global = new GlobalSettings(new StringBuilder(o as string));
										else if (s.IndexOf("output") > -1)
											os.Add(new OutputSettings(new StringBuilder(o as string)));
										else if (s.IndexOf("input") > -1)
											ps.Add(new InputSettings(new StringBuilder(o as string)));
										else if (s.IndexOf("tolerance") > -1)
											ms.Add(new MeasurementsSettings(new StringBuilder(o as string)));
										else if (s.IndexOf("image") > -1)
										{
											try
											{
												// The decoded bitmap is copied so it no longer needs
												// the memory stream, which GDI+ otherwise requires
												// open for the bitmap's lifetime; data that is not a
												// valid image raises ArgumentException and is
												// skipped.
												using (var m = new MemoryStream(o as byte[]))
												using (var b = new Bitmap(m))
													bs.Add(new Bitmap(b));
											}
											catch (ArgumentException)
											{
											}
										}
									}
								}
								p._img = bs.ToArray();
								p._outputs = os.ToArray();
								p._inputs = ps.ToArray();
								p._tols = ms.ToArray();
							}
					}
				}
			}
			catch (Exception)
			{
			}
			// Any exception above is swallowed and p is returned as it stands, null if no row had
			// been read.
			return p;
		}

		/// <summary>
		/// Returns false when the profile could not be written.
		/// </summary>
		public static bool Save(string path, LpaModel model)
		{
			try
			{
				// Verify the models responses are all valid?
				model.VerifyResponses();

				// File exists?  Delete...
				if (File.Exists(path))
					File.Delete(path);

				// Field arrays
				var fs = new List<string>();
				// fs and ts stay paired by index as column name and SQL type.
				var ts = new List<string>();
				fs.Add(GlobalName);
				ts.Add("TEXT");
				for (var i = 1; i <= LpaModel.OutputCount; i++)
				{
					fs.Add(OutputName + i);
					ts.Add("TEXT");
				}
				for (var i = 1; i <= LpaModel.InputCount; i++)
				{
					fs.Add(InputName + i);
					ts.Add("TEXT");
				}
				// Example: a model with two sets ends the column list with tolerance1, tolerance2,
				// image1, image2.
				for (var i = 1; i <= model.Sets.Count; i++)
				{
					fs.Add(TolName + i);
					ts.Add("TEXT");
				}
				for (var i = 1; i <= model.Sets.Count; i++)
				{
					fs.Add(ImageName + i);
					ts.Add("BLOB");
				}

				using (var conn = DbMethods.GetConnection(DatabaseType.SQLite, path))
				{
					// Database Access
					conn.Open();
					var fieldNames = fs.ToArray();
					var fieldtypes = ts.ToArray();
					using (var cmd = conn.CreateCommand())
					{
						// Create table command
						cmd.CommandText =
							DbMethods.GetTableCreator(DatabaseType.SQLite, TableName, fieldNames, fieldtypes);
						cmd.ExecuteNonQuery();
					}

					// Insert values command
					using (var isrt = conn.CreateCommand())
					{
						// Values follow the order of fieldNames, so MemoryPeek.Outputs and Inputs
						// must hold exactly OutputCount and InputCount entries for each value to
						// land in its own column. Absent blocks are stored as null.
						var param = new List<object>();

						/** GLOBAL SETTINGS **/
						param.Add(model.MemoryPeek.GlobalSettings == null ? null : model.MemoryPeek.GlobalSettings.Settings);

						/** OUTPUT SETTINGS **/
						int i;
						for (i = 0; i < model.MemoryPeek.Outputs.Length; i++)
							param.Add(model.MemoryPeek.Outputs[i] == null ? null : model.MemoryPeek.Outputs[i].Settings);

						/** INPUT SETTINGS **/
						for (i = 0; i < model.MemoryPeek.Inputs.Length; i++)
							param.Add(model.MemoryPeek.Inputs[i] == null ? null : model.MemoryPeek.Inputs[i].Settings);

						/** MEASUREMENT SETTINGS **/
						foreach (var set in model.Sets)
							param.Add(set.MemoryPeek.Measurements == null ? null : set.MemoryPeek.Measurements.Settings);

						/** IMAGES **/
						foreach (var set in model.Sets)
							using (var m = new MemoryStream())
							{
								// Each set's current scan image is encoded as GIF bytes for its
								// BLOB column.
								set.ScanImage.State.Bitmap.Save(m, System.Drawing.Imaging.ImageFormat.Gif);
								param.Add(m.ToArray());
							}

						// Set and run command
						DbMethods.SetInsertInto(isrt, TableName, fieldNames, param.ToArray());
						isrt.ExecuteNonQuery();
					}
				}
				return true;
			}
			catch (Exception)
			{
				// Any exception, from verification, deleting the old file or the database work,
				// yields false.
				return false;
			}
		}

		#endregion
	}
}
