using System;
using System.Collections.Generic;
using System.Threading;

namespace Talrenix.Lpa.Interface
{
	// Responsibility:  This class ensures that the client receives the acknowledgement for a command it sends.  If the acknowledgement isn't received, the command
	// is resent.  A thread is used to elapse the timeout.  If acknowledgements aren't received for all retries, the thread ends and the message resending stops.
	public static class AckResend
	{
		// Responsibility:  Defines a message to be monitored for acknowledgement, it's wire number, the number of retries remaining.
		private class RetryMessage : IDisposable
		{
			public int Retry;
			public int WireNumber;
			public Message Message;
			public AutoResetEvent Event = new AutoResetEvent(false);
			public bool Restart;

			public void Dispose()
			{
				Event.Close();
				GC.SuppressFinalize(this);
			}
		}

		/// <summary>
		/// Number of resends after the first send. With 2, a command goes out at most three times
		/// in all.
		/// </summary>
		public static int Retries = 2;
		/// <summary>
		/// Milliseconds to wait for an acknowledgement before each resend or final give-up. The
		/// default of 10000 waits 10 seconds.
		/// </summary>
		public static int Timeout = 10000;

		private static List<RetryMessage> _sentMsgs = new List<RetryMessage>();

		// Responsibility:  This methods starts monitoring a message for the acknowledgement of receipt.  If the message exists being monitored, the current thread for that
		// message is notified to restart with the most recently sent message.
		// Return Value:  None
		// Parameters:
		//		msg - The msg that has been sent and is waiting for an acknowledgment.
		internal static void SentWaitingForAck( Message msg )
		{
			lock ( _sentMsgs )
			{
				IWireNumber wn = msg as IWireNumber;

				// A pending entry matches on command. For messages carrying a wire number, the
				// wire number must match too, so each wire of the same command is tracked
				// separately.
				foreach ( RetryMessage rm in _sentMsgs )
				{
					bool match = false;

					if ( rm.Message.Command == msg.Command )
					{
						if ( wn != null )
						{
							if ( rm.WireNumber == wn.WireNumber )
							{
								match = true;
							}
						}
						else
						{
							match = true;
						}
					}

					if ( match )
					{
						// Resending the same command does not start a second thread. The existing
						// entry takes the newer message and its retry count is reset.
						rm.Message = msg;
						rm.Retry = 0;
						// Restart makes the woken thread skip this cycle, so the new message gets
						// a full timeout before its first resend.
						rm.Restart = true;
						rm.Event.Set();
						return;
					}
				}

				// If we get here we didn't find a match so we need to create a new retry.
				RetryMessage retry = new RetryMessage();
				retry.Message = msg;
				if ( wn != null )
				{
					retry.WireNumber = wn.WireNumber;
				}
				_sentMsgs.Add( retry );

				// Each unmatched command/wire pair gets its own background thread. Being a
				// background thread, it does not keep the process alive.
				Thread t = new Thread( new ParameterizedThreadStart( RetryThread ) );
				t.Name = "AckResend.RetryThread";
				t.IsBackground = true;
				t.Start( retry );
			}
		}

		// Responsibility:  This method removes the message from being monitored as being not acknowledged.
		// Return Value:  Returns true if the message was and received what it was waiting for, false otherwise.  This can tell a caller that it has called this level
		// command for nothing and could stop its retry attempts.
		// Parameters:
		//		msg - The message to clear from the retry queue.
		internal static bool AckReceived( Message msg )
		{
			lock ( _sentMsgs )
			{
				IWireNumber wn = msg as IWireNumber;

				foreach ( RetryMessage rm in _sentMsgs )
				{
					bool match = false;

					if ( rm.Message.Command == msg.Command )
					{
						if ( wn != null )
						{
							if ( rm.WireNumber == wn.WireNumber )
							{
								match = true;
							}
						}
						else
						{
							match = true;
						}
					}

					if ( match )
					{
						rm.Retry = -1;	// Make the count bad to ensure we don't resend it if it is currently being resent.
						rm.Event.Set();
						return true;
					}
				}
			}

			return false;
		}

		// This method is entered into a thread and waits for the message to be received by the server.  If the ack isn't received within the timeout, the message is
		// sent.
		// Return Value:  None
		// Parameters::
		//		o - The retry message to be resent if necesary.
		private static void RetryThread( object o )
		{
			RetryMessage rm = o as RetryMessage;

			while ( true )
			{
				rm.Event.WaitOne( Timeout, false );

				// Both a timeout and a signal wake the thread. The flags set under the lock decide
				// what happens next.
				if ( rm.Restart )
				{
					rm.Restart = false;
				}
				else
				{
					// The loop ends on an acknowledgement (-1) or after Retries resends. With 2
					// retries and 10 s timeouts, an unanswered command is dropped about 30 s after
					// the first send.
					if ( rm.Retry == -1 || rm.Retry >= Retries )
					{
						break;
					}
					else
					{
						Server.Send( rm.Message, false );
						rm.Retry++;
					}
				}
			}

			// The entry is removed under the lock, so a later send of the same command creates a
			// fresh entry instead of reusing this one.
			lock ( _sentMsgs )
			{
				_sentMsgs.Remove( rm );
			}

			// The event is closed only after removal, so other methods can no longer reach this
			// entry.
			rm.Dispose();
		}
	}
}
