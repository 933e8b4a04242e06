/*
 * Turns text received on a Connection into protocol responses and supplies predicates that decide
 * whether a response answers an Instruction that was sent. bufferHandler adds incoming text to the
 * connection's LpaCommHelper buffer, extracts complete frames with FindResponses and yields the
 * parsed responses. Width data are held in the helper's Block and yielded together with the next
 * measurements as one Block. The Expected predicates check the response type and, for CI, CO and
 * RD, the number echoed in the instruction; a match stores the response in Instruction.Tag and
 * raises InstructionSent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using Talrenix.Communications;
using Talrenix.Lpa.Protocol;

namespace Talrenix.Lpa.Library
{
	public static class CommHandlers
	{
		public static readonly BufferEventHandler BufferHandler = bufferHandler;

		/// <summary>
		/// Each predicate casts the parsed object to one response type. A failed cast gives null,
		/// and AreEqual then returns false.
		/// </summary>
		public static readonly PredicateEventHandler<ResponseEventArgs> AnyResponseExpected = (sender, e) => AreEqual(sender, ref e, e.Object as Response);
		public static readonly PredicateEventHandler<ResponseEventArgs> DeviceInfoExpected = (sender, e) => AreEqual(sender, ref e, e.Object as DeviceInfoResponse);
		public static readonly PredicateEventHandler<ResponseEventArgs> ValidationModeExpected = (sender, e) => AreEqual(sender, ref e, e.Object as ValidationModeResponse);
		public static readonly PredicateEventHandler<ResponseEventArgs> InputsExpected = (sender, e) => AreEqual(sender, ref e, e.Object as InputsResponse);
		public static readonly PredicateEventHandler<ResponseEventArgs> OutputsExpected = (sender, e) => AreEqual(sender, ref e, e.Object as OutputsResponse);
		public static readonly PredicateEventHandler<ResponseEventArgs> MeasurementsExpected = (sender, e) => AreEqual(sender, ref e, e.Object as MeasurementsResponse);
		public static readonly PredicateEventHandler<ResponseEventArgs> IdExpected = (sender, e) => AreEqual(sender, ref e, e.Object as IdRequestResponse);
		public static readonly PredicateEventHandler<ResponseEventArgs> GlobalSettingsExpected = (sender, e) => AreEqual(sender, ref e, e.Object as GlobalSettingsResponse);
		public static readonly PredicateEventHandler<ResponseEventArgs> GenericResponseExpected = (sender, e) => AreEqual(sender, ref e, e.Object as GenericResponse);

		/// <summary>
		/// A Block is matched by type alone, with no number check and no InstructionSent event, and
		/// is stored as the instruction's Tag.
		/// </summary>
		public static readonly PredicateEventHandler<ResponseEventArgs> BlockExpected = (sender, e) =>
		{
			if (e.Object is Block)
			{
				e.Instruction.Tag = e.Object;

				return true;
			}
			else
				return false;
		};

		public static event TypedEventHandler<Instruction> InstructionSent;

		public static event EventHandler<IncomingResponseParsedEventArgs> ResponseParsed;

		/// <summary>
		/// InstructionSent fires only on a match, after CheckNumber has already set
		/// Instruction.Tag.
		/// </summary>
		private static bool AreEqual(object sender, ref ResponseEventArgs e, Response casted)
		{
			if (casted != null && CheckNumber(casted.Command, e.Instruction, casted))
			{
				if (InstructionSent != null)
					InstructionSent(sender, e.Instruction);

				return true;
			}

			return false;
		}

		/// <summary>
		/// Commands other than CI, CO and RD match on type alone. For CI and CO, the two characters
		/// at offset 4 of the sent command must equal the response's input or output number. For
		/// RD, the wire number is read at offset 3, or at 0x3b (59) when bytes 1 and 2 are 'W' and
		/// 'R'. Text that is not numeric makes int.Parse throw.
		/// </summary>
		private static bool CheckNumber(String command, Instruction i, Response r)
		{
			String key = command;

			if (key != null)
			{
				int wireNumber;
				int inputNumber;
				int outputNumber;
				InputsResponse inputs = r as InputsResponse;
				OutputsResponse outputs = r as OutputsResponse;
				MeasurementsResponse measurements = r as MeasurementsResponse;
                
                if (key == "CI")
				{
					inputNumber = int.Parse(CommOps.GetString(i.Command, 4, 2));
					if ((int)inputs.Settings.InputNumber != inputNumber)
					{
						return false;
					}
				}
				else if (key == "CO")
				{
					outputNumber = int.Parse(CommOps.GetString(i.Command, 4, 2));
					if (outputs.Settings.OutputNumber != outputNumber)
					{
						return false;
					}
				}
				else if (key == "RD")
				{
					bool writeRead = i.Command[1] == 0x57 && i.Command[2] == 0x52;

					wireNumber = int.Parse(CommOps.GetString(i.Command, writeRead ? 0x3b : 3, 2));
					if (measurements.Settings.WireNumber != wireNumber)
					{
						return false;
					}
				}
			}

			// On a match the response is stored on the instruction for the caller to read.
			i.Tag = r;
			return true;
		}

		/// <summary>
		/// Used by the three-argument FindResponses. When true, frames are parsed without the
		/// checksum test.
		/// </summary>
		public static bool IgnoreChecksum;

		// Warning: this state machine is split between this method and bufferHandler. Neither has complete logic nor fail/succeed in their own.
		private static IEnumerable bufferHandler(object sender, BufferEventArgs e)
		{
			// The connection's Tag must hold an LpaCommHelper, which keeps the partial-frame
			// buffer, the pending queue and the Block being assembled across calls.
			Connection conn = sender as Connection;
			LpaCommHelper helper = conn.Tag as LpaCommHelper;

			// This is an iterator, so even this buffering runs only when the caller enumerates the
			// result.
			FindResponses(ref helper.Queue, helper.Builder, CommOps.GetString(e.Bytes, e.Offset, e.Count));

			while (helper.Queue.Count > 0)
			{
				Response r = helper.Queue[0];
				helper.Queue.RemoveAt(0);

				WidthDataResponse wdr = r as WidthDataResponse;

				if (wdr != null)
				{
					// CV width data fill WidthData, and any other width-data command is stored as
					// StartData.
					if (wdr.Command == "CV")
						helper.Block.WidthData = wdr;
					else
						helper.Block.StartData = wdr;
				}
				else
				{
					MeasurementsResponse mr = r as MeasurementsResponse;

					// Measurements that arrive with no width data collected are yielded as a plain
					// response, not as a Block.
					if (mr != null && helper.Block.WidthData == null)
					{
						ResponseParsedEventThrower(conn, r);
						yield return r;
					}
					else if (mr != null)
					{
						helper.Block.Measurements = mr;

						// The measurement's wire number is copied onto the stored width responses
						// so that every part of the Block names the same wire.
						if (helper.Block.StartData != null)
							helper.Block.StartData.WireNumber = mr.Settings.WireNumber;

						if (helper.Block.WidthData != null)
							helper.Block.WidthData.WireNumber = mr.Settings.WireNumber;

						ResponseParsedEventThrower(conn, helper.Block);
						yield return helper.Block;

						// A new Block is set on the helper before the next width data comes in.
						helper.Block = new Block();
					}
					else
					{
						ResponseParsedEventThrower(conn, r);
						yield return r;
					}
				}
			}
		}

		private static void ResponseParsedEventThrower(Connection c, Block b)
		{
			if (ResponseParsed != null)
				ResponseParsed(c, new IncomingResponseParsedEventArgs(b));
		}

		private static void ResponseParsedEventThrower(Connection c, Response r)
		{
			if (ResponseParsed != null)
				ResponseParsed(c, new IncomingResponseParsedEventArgs(r));
		}

		// returns a list of responses from a given string state
		public static void FindResponses(ref IList<Response> result, StringBuilder builder, String data)
		{
			FindResponses(ref result, builder, data, IgnoreChecksum);
		}

		public static void FindResponses(ref IList<Response> result, StringBuilder builder, String data, bool ignoreChecksum)
		{
			// Normalizes line endings. CR LF becomes '>', the frame start marker; LF CR becomes
			// CR; and a doubled CR collapses to one, so frames end in a single CR.
			builder.Append(data);
			builder.Replace("\r\n", ">");
			builder.Replace("\n\r", "\r");
			builder.Replace("\r\r", "\r");

			int etxIndex = 0;

			// Loops until no complete frame remains. A partial frame is left in the builder for
			// the next call.
			while (etxIndex > -1)
			{
				// discard anything not enclosed
				while (builder.Length > 0 && builder[0] != '>')
					builder.Remove(0, 1);

				etxIndex = FindEtxIndex(builder);

				if (etxIndex > -1)
				{
					// For example, "xx>AB\r>CD" loses "xx", yields the frame ">AB\r" and keeps
					// ">CD" for later.
					String frame = builder.ToString(0, etxIndex + 1);
					builder.Remove(0, frame.Length);

					Response r;

					// A frame that fails the checksum is logged as a warning and dropped. A frame
					// that AutoParse returns null for is dropped without a log entry.
					if (ignoreChecksum || Connection.DefaultTextChecksum(frame))
					{
						r = ResponseParser.AutoParse(frame);

						if (r != null)
						{
							result.Add(r);
						}
					}
					else
					{
						LpaOps.WriteEventLogEntry("Checksum failed:\n\n" + frame, EventLogEntryType.Warning);
					}
				}
			}
		}

		/// <summary>
		/// Returns the index of the first CR, which ends a frame, or -1 when none has arrived yet.
		/// </summary>
		private static int FindEtxIndex(StringBuilder sb)
		{
			for (int i = 0; i < sb.Length; i++)
			{
				if (sb[i] == '\r')
				{
					return i;
				}
			}

			return -1;
		}
    }

    /// <summary>
    /// Per-connection parsing state that bufferHandler expects in Connection.Tag. Builder starts
    /// with a capacity of 2048 characters.
    /// </summary>
    class LpaCommHelper
    {
        /// <summary>
        /// Replaced with a new Block after each Block is yielded.
        /// </summary>
        public Block Block = new Block();
        public IList<Response> Queue = new List<Response>();
        public StringBuilder Builder = new StringBuilder(2048);
    }
}
