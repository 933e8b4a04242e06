/*
 * Holds one log table row: its id, time stamp, comment, wire number and stored data text.
 */
using System;

namespace Talrenix.Lpa.Library
{
	public class LpaDbRow : ICloneable
	{
		public int Id;
		public string Comment;
		public string Data;
		public DateTime DateTime;
		public int WireNumber;


		/// <summary>
		/// Stamps the row with the current local time.
		/// </summary>
		public LpaDbRow(int id, string comment, int wirenumber, string data)
			: this(id, DateTime.Now, comment, wirenumber, data)
		{
		}
		public LpaDbRow(int id, DateTime date, string comment, int wirenumber, string data)
		{
			Id = id;
			DateTime = date;
			Comment = comment;
			Data = data;
			WireNumber = wirenumber;
		}
		public object Clone()
		{
			return new LpaDbRow(Id, DateTime, Comment, WireNumber, Data);
		}
	}
}
