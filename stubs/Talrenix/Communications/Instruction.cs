// Stand-in for the maker's Talrenix.Communications library, which can't be had:
// rewritten from its callers in 001, 002 and 003.
using System;
using System.Threading;

namespace Talrenix.Communications
{
    /// <summary>
    /// A request frame and the predicate that recognises its reply. The reply that the predicate
    /// accepts is left in Tag by the predicate.
    /// </summary>
    public class Instruction
    {
        private readonly PredicateEventHandler<ResponseEventArgs> _handler;

        public Instruction(PredicateEventHandler<ResponseEventArgs> handler)
        {
            _handler = handler;
        }

        public byte[] Command { get; set; }

        public object Tag { get; set; }

        /// <summary>True when the parsed object answers this instruction.</summary>
        internal bool Accepts(object sender, object obj)
        {
            return _handler != null && _handler(sender, new ResponseEventArgs(obj, this));
        }

        /// <summary>The text of the reply held in Tag.</summary>
        public string ResponseToString()
        {
            return Tag == null ? null : Tag.ToString();
        }

        /// <summary>
        /// The device checksum, one character over ':' + code + data (or '>' + code + data).
        /// The device's real algorithm is not known here; this one is the sum of the character
        /// codes mod 64, plus 0x40, so the character is never '\r', '>' or ':'.
        /// </summary>
        public static int GetChecksum(string data)
        {
            int sum = 0;
            foreach (char c in data)
                sum += c;
            return (sum % 64) + 0x40;
        }
    }

    public class InstructionAsyncResult : IAsyncResult
    {
        private readonly ManualResetEvent _done = new ManualResetEvent(false);

        internal InstructionAsyncResult(object state, Instruction[] instructions)
        {
            AsyncState = state;
            Instructions = instructions;
        }

        public ProcessError Error { get; private set; }

        internal Instruction[] Instructions { get; private set; }

        public object AsyncState { get; private set; }

        public WaitHandle AsyncWaitHandle { get { return _done; } }

        public bool CompletedSynchronously { get { return false; } }

        public bool IsCompleted { get; private set; }

        internal void Complete(ProcessError error)
        {
            Error = error;
            IsCompleted = true;
            _done.Set();
        }
    }
}
