// Stand-in for the maker's Talrenix.Communications library, which can't be had:
// rewritten from its callers in 001, 002 and 003.
using System;

namespace Talrenix.Communications
{
    /// <summary>
    /// A log at a path. Start and Stop raise StateChanged; while started, the objects that the
    /// given connection parses go to OnObjectParsed.
    /// </summary>
    public abstract class Logging : IDisposable
    {
        private readonly Connection _connection;
        private bool _started;

        protected Logging(string path)
            : this(path, null)
        {
        }

        protected Logging(string path, Connection connection)
        {
            Path = path;
            _connection = connection;
        }

        public string Path { get; private set; }

        public event TypedEventHandler<LogState> StateChanged;

        public void Start()
        {
            if (_started)
                return;
            _started = true;
            if (_connection != null)
                _connection.ObjectParsed += OnObjectParsed;
            TypedEventHandler<LogState> changed = StateChanged;
            if (changed != null)
                changed(this, LogState.Started);
        }

        public void Stop()
        {
            if (!_started)
                return;
            _started = false;
            if (_connection != null)
                _connection.ObjectParsed -= OnObjectParsed;
            TypedEventHandler<LogState> changed = StateChanged;
            if (changed != null)
                changed(this, LogState.Finished);
        }

        public virtual void Dispose()
        {
            Stop();
        }

        protected virtual void OnObjectParsed(object sender, object obj)
        {
        }
    }
}
