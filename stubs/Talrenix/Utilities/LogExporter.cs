// Stand-in for the maker's Talrenix.Utilities library, which can't be had:
// rewritten from its callers in 001, 002 and 003.
using System;
using System.Windows.Forms;

namespace Talrenix.Utilities
{
    /// <summary>
    /// Exports a log to a file on a thread of its own; its events are raised on the control's
    /// thread.
    /// </summary>
    public abstract class LogExporter
    {
        private readonly Control _control;

        protected bool running;

        protected int current;

        protected string path;

        protected LogExporter(string path, Control control)
        {
            this.path = path;
            _control = control;
        }

        public event EventHandler EntryParsed;

        public event EventHandler Finished;

        /// <summary>The index of the entry being exported.</summary>
        public int CurrentIndex
        {
            get { return current; }
        }

        public abstract void Start();

        public abstract void Cancel();

        protected void ThrowEntryParsedEvent()
        {
            Raise(EntryParsed);
        }

        protected void ThrowFinishedEvent()
        {
            Raise(Finished);
        }

        private void Raise(EventHandler handler)
        {
            if (handler == null)
                return;
            if (_control != null && _control.IsHandleCreated && _control.InvokeRequired)
                _control.Invoke(handler, this, EventArgs.Empty);
            else
                handler(this, EventArgs.Empty);
        }
    }
}
