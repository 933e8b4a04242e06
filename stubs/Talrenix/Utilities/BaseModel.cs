// Stand-in for the maker's Talrenix.Utilities library, which can't be had:
// rewritten from its callers in 001, 002 and 003.
using System;
using System.Threading;
using Talrenix.Communications;

namespace Talrenix.Utilities
{
    public enum ConnectionState
    {
        Offline,
        Online
    }

    public class ConnectionStateEventArgs : EventArgs
    {
        public ConnectionStateEventArgs(ConnectionState state, ConnectError error)
        {
            ConnectionState = state;
            ConnectError = error;
        }

        public ConnectionState ConnectionState { get; private set; }

        public ConnectError ConnectError { get; private set; }
    }

    /// <summary>
    /// A device model. Setting ConnectionArgs starts a connect on the poll thread (null
    /// disconnects); while connected the poll thread reads the device id every PollInterval ms,
    /// raises StatusPoll with the result, and notices a lost connection.
    /// </summary>
    public abstract class BaseModel : System.ComponentModel.Component
    {
        private readonly object _connectLock = new object();
        private readonly object _wakeLock = new object();
        private bool _wakeFlag;
        private ConnectEventArgs _args;
        private bool _connectPending;
        private Thread _pollThread;
        private volatile bool _stopped;

        /// <summary>Milliseconds between two polls of a connected device.</summary>
        private const int PollInterval = 2000;

        protected BaseModel(int id)
        {
            Id = id;
        }

        public int Id { get; private set; }

        public Connection Connection { get; protected set; }

        public bool Connected
        {
            get
            {
                Connection c = Connection;
                return c != null && c.Connected;
            }
        }

        public event TypedEventHandler<PollStatus> StatusPoll;

        public event EventHandler<ConnectionStateEventArgs> ConnectionStateChanged;

        public event EventHandler ConnectionArgsChanged;

        protected abstract Connection GetConnection(ConnectEventArgs e);

        /// <summary>Checks, once the port is open, that a device answers on it.</summary>
        protected abstract bool VerifyConnection();

        protected abstract void Disconnect();

        protected abstract bool ReadId(out object response);

        public abstract IDeviceInfo ReadDeviceInfo();

        public abstract bool WriteDeviceInfo(string serialNumber, string macAddress);

        public abstract XmlSettings Settings { get; }

        public abstract object this[int index] { get; }

        public abstract string FirmwareVersion { get; }

        public abstract int ChannelCount { get; }

        protected virtual void OnObjectParsed(object sender, object obj)
        {
        }

        /// <summary>Where the device is. A new value connects there; null disconnects.</summary>
        public ConnectEventArgs ConnectionArgs
        {
            get { return _args; }
            set
            {
                lock (_connectLock)
                {
                    if (value == null && _args == null)
                        return;
                    if (Connection != null)
                        DropConnection();
                    _args = value;
                    _connectPending = value != null;
                }
                Raise(ConnectionArgsChanged, EventArgs.Empty);
                if (value == null)
                    RaiseState(ConnectionState.Offline, ConnectError.None);
                else
                    Wake();
            }
        }

        protected void StartPollThread()
        {
            if (_pollThread != null)
                return;
            _pollThread = new Thread(PollLoop) { IsBackground = true, Name = "Poll " + Id };
            _pollThread.Start();
        }

        private void PollLoop()
        {
            while (!_stopped)
            {
                if (_connectPending)
                    TryConnect();
                else if (_args != null && Connected)
                {
                    object response;
                    bool ok;
                    try
                    {
                        ok = ReadId(out response);
                    }
                    catch (Exception)
                    {
                        ok = false;
                    }
                    RaisePoll(ok ? PollStatus.Success : PollStatus.PollFail);
                }
                else
                    RaisePoll(PollStatus.Offline);
                lock (_wakeLock)
                {
                    if (!_wakeFlag)
                        Monitor.Wait(_wakeLock, PollInterval);
                    _wakeFlag = false;
                }
            }
        }

        private void Wake()
        {
            lock (_wakeLock)
            {
                _wakeFlag = true;
                Monitor.Pulse(_wakeLock);
            }
        }

        private void TryConnect()
        {
            ConnectEventArgs args;
            Connection c;
            lock (_connectLock)
            {
                args = _args;
                _connectPending = false;
                if (args == null)
                    return;
                c = GetConnection(args);
                if (c == null || !c.Open())
                {
                    ConnectError error = c == null ? ConnectError.NotFound : c.OpenError;
                    RaisePoll(PollStatus.ConnectFail);
                    RaiseState(ConnectionState.Offline, error);
                    return;
                }
                c.ObjectParsed += OnObjectParsed;
                c.ConnectionClosed += OnConnectionClosed;
                Connection = c;
            }
            bool verified;
            try
            {
                verified = VerifyConnection();
            }
            catch (Exception)
            {
                verified = false;
            }
            if (!verified || !ReferenceEquals(Connection, c))
            {
                lock (_connectLock)
                    if (ReferenceEquals(Connection, c))
                        DropConnection();
                RaisePoll(PollStatus.ConnectFail);
                RaiseState(ConnectionState.Offline, ConnectError.CommFailure);
                return;
            }
            // The settings keep where the device answered, for the next start.
            XmlSettings.SetRegistry(Settings, args);
            RaiseState(ConnectionState.Online, ConnectError.None);
            // The model is set up once it has been reported online.
            RaisePoll(PollStatus.Initializing);
            RaisePoll(PollStatus.Success);
        }

        private void DropConnection()
        {
            Connection c = Connection;
            if (c != null)
            {
                c.ObjectParsed -= OnObjectParsed;
                c.ConnectionClosed -= OnConnectionClosed;
            }
            Disconnect();
            Connection = null;
        }

        /// <summary>The device went away while the arguments still name it.</summary>
        private void OnConnectionClosed(object sender, EventArgs e)
        {
            lock (_connectLock)
            {
                if (!ReferenceEquals(sender, Connection))
                    return;
                DropConnection();
            }
            RaisePoll(PollStatus.PollFail);
            RaiseState(ConnectionState.Offline, ConnectError.CommFailure);
        }

        private void RaisePoll(PollStatus status)
        {
            TypedEventHandler<PollStatus> poll = StatusPoll;
            if (poll != null)
                poll(this, status);
        }

        private void RaiseState(ConnectionState state, ConnectError error)
        {
            Raise(ConnectionStateChanged, new ConnectionStateEventArgs(state, error));
        }

        private void Raise<T>(EventHandler<T> handler, T e) where T : EventArgs
        {
            if (handler != null)
                handler(this, e);
        }

        private void Raise(EventHandler handler, EventArgs e)
        {
            if (handler != null)
                handler(this, e);
        }

        protected override void Dispose(bool disposing)
        {
            _stopped = true;
            Wake();
            lock (_connectLock)
                if (Connection != null)
                    DropConnection();
            base.Dispose(disposing);
        }
    }
}
