/*
 * Stores a realtime capture as an indented UTF-8 XML file and reads it back. The root holds
 * SignalDescriptions (Learn, FiringPulse, Wire), a Comment, and a Samples element whose text is
 * each chunk's ToString output joined end to end. LoadData moves forward through the file by
 * element name, then passes the Samples text to CommHandlers.FindResponses to parse it back into
 * responses. Any exception while loading returns null responses.
 */
using System;
using System.Xml;
using System.Text;
using System.Collections.Generic;

using Talrenix.Lpa.Protocol;
using Talrenix.Lpa.Library;

namespace Talrenix.Lpa.Realtime
{
	public static class RealtimeFileData
	{
		public struct Description
		{
			public string Learn;
			public string FiringPulse;
			public string Wire;
			public string Generic;

			public Description(string l, string fp, string w, string g)
			{
				Learn = l;
				FiringPulse = fp;
				Wire = w;
				Generic = g;
			}

			/// <summary>
			/// Compares the four strings by value; it is false for null or any other type.
			/// </summary>
			public override bool Equals(object obj)
			{
				if (obj == null || obj.GetType() != typeof(Description))
					return false;
				
				Description d = (Description)obj;
				return string.Equals(Learn, d.Learn) &&
					string.Equals(FiringPulse, d.FiringPulse) &&
					string.Equals(Wire, d.Wire) &&
					string.Equals(Generic, d.Generic);
			}

			public override int GetHashCode()
			{
				return base.GetHashCode();
			}
		}

		public const string FileFilter = "LPA Realtime Data|*.rdata";

		const string RealtimeData = "RealtimeData";
		const string SignalDescriptions = "SignalDescriptions";
		const string Learn = "Learn";
		const string FiringPulse = "FiringPulse";
		const string Wire = "Wire";
		const string Samples = "Samples";
		const string Comment = "Comment";

		public static void SaveData(string path, Description d, ICollection<RealtimeSamplesResponse> samples)
		{
			using (XmlTextWriter xmlWriter = new XmlTextWriter(path, Encoding.UTF8))
			{
				xmlWriter.Formatting = Formatting.Indented;
				xmlWriter.WriteStartDocument();
				xmlWriter.WriteStartElement(RealtimeData);
					xmlWriter.WriteStartElement(SignalDescriptions);
					xmlWriter.WriteStartElement(Learn);
					xmlWriter.WriteValue(d.Learn);
					xmlWriter.WriteEndElement();
					xmlWriter.WriteStartElement(FiringPulse);
					xmlWriter.WriteValue(d.FiringPulse);
					xmlWriter.WriteEndElement();
					xmlWriter.WriteStartElement(Wire);
					xmlWriter.WriteValue(d.Wire);
					xmlWriter.WriteEndElement();
					xmlWriter.WriteEndElement();
					xmlWriter.WriteStartElement(Comment);
					xmlWriter.WriteValue(d.Generic);
					xmlWriter.WriteEndElement();
					xmlWriter.WriteStartElement(Samples);
					foreach (RealtimeSamplesResponse rtsr in samples)
					{
						// Chunks are written back to back with no separator, and WriteString
						// escapes XML characters.
						xmlWriter.WriteString(rtsr.ToString());
					}
					xmlWriter.WriteEndElement();
				xmlWriter.WriteEndElement();
				xmlWriter.WriteEndDocument();
			}
		}

		public static void LoadData(string path, out IList<Response> responses, out Description desc)
		{
			responses = new List<Response>();
			// Fields whose elements are not found keep the null strings of the default struct.
			desc = new Description();
			try
			{
				using (XmlTextReader xmlReader = new XmlTextReader(path))
				{
					// DTDs are refused and no resolver is set, so the reader fetches no external
					// resources.
					xmlReader.DtdProcessing = DtdProcessing.Prohibit;
					xmlReader.XmlResolver = null;
					// ReadToFollowing only moves forward, so the elements must appear in the order
					// they were written. If one is missing, the reader ends up at the end of the
					// file and every later lookup also fails.
					if (xmlReader.ReadToFollowing(Learn))
						desc.Learn = xmlReader.ReadElementContentAsString();
					if (xmlReader.ReadToFollowing(FiringPulse))
						desc.FiringPulse = xmlReader.ReadElementContentAsString();
					if (xmlReader.ReadToFollowing(Wire))
						desc.Wire = xmlReader.ReadElementContentAsString();
					if (xmlReader.ReadToFollowing(Comment))
						desc.Generic = xmlReader.ReadElementContentAsString();
					if (xmlReader.ReadToFollowing(Samples))
					{
						CommHandlers.FindResponses(ref responses, new StringBuilder(),
												   xmlReader.ReadElementContentAsString());
					}
				}
			}
			catch
			{
				responses = null;
			}
		}
	}
}
