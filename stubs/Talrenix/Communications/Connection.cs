// Stand-in for the maker's Talrenix.Communications library, which can't be had:
// rewritten from its callers in 001, 002 and 003.
using System;
using System.IO;
using System.Threading;

namespace Talrenix.Communications
{
    /// <summary>
    /// A byte stream to a device. A reader thread hands received bytes to BufferHandler; each
    /// object it yields either answers the instruction that Process is waiting on, or is raised
    /// through ObjectParsed.
    /// </summary>
    public abstract class Connection : IDisposable
    {
        private readonly object _processLock = new object();
        private readonly object _writeLock = new object();
        private readonly AutoResetEvent _answered = new AutoResetEvent(false);
        private Instruction _pending;
        private Stream _stream;
        private Thread _reader;
        private bool _open;
        private int _closedRaised;

        protected Connection(string name)
        {
            Name = name;
            ReceiveTimeout = 3000;
            SendTimeout = 1000;
        }

        public string Name { get; protected set; }

        public bool Connected { get { return _open; } }

        public BufferEventHandler BufferHandler { get; set; }

        public int ReceiveTimeout { get; set; }

        public int SendTimeout { get; set; }

        /// <summary>Pause in ms between the instructions of one BeginProcess.</summary>
        public int AsyncWait { get; set; }

        public object Tag { get; set; }

        /// <summary>Why the last Open failed.</summary>
        internal ConnectError OpenError { get; private set; }

        public event EventHandler ConnectionClosed;

        public event TypedEventHandler<object> ObjectParsed;

        public event EventHandler<BufferEventArgs> RawDataReceived;

        public event EventHandler<BufferEventArgs> RawDataSent;

        /// <summary>Opens the port, or says why it can't in OpenError.</summary>
        protected abstract Stream OpenStream();

        protected virtual void CloseStream(Stream stream)
        {
            stream.Close();
        }

        protected virtual ProcessError LostError
        {
            get { return ProcessError.NotConnected; }
        }

        public bool Open()
        {
            if (_open)
                return true;
            try
            {
                _stream = OpenStream();
            }
            catch (UnauthorizedAccessException)
            {
                OpenError = ConnectError.PortInUse;
                return false;
            }
            catch (ArgumentException)
            {
                OpenError = ConnectError.NullPort;
                return false;
            }
            catch (IOException)
            {
                OpenError = ConnectError.PortDoesNotExist;
                return false;
            }
            catch (Exception)
            {
                OpenError = ConnectError.CommFailure;
                return false;
            }
            OpenError = ConnectError.None;
            _closedRaised = 0;
            _open = true;
            _reader = new Thread(ReadLoop) { IsBackground = true, Name = "Connection " + Name };
            _reader.Start();
            return true;
        }

        private void ReadLoop()
        {
            Stream stream = _stream;
            byte[] buffer = new byte[4096];
            while (_open)
            {
                int n;
                try
                {
                    n = stream.Read(buffer, 0, buffer.Length);
                }
                catch (Exception)
                {
                    n = 0;
                }
                if (n <= 0)
                    break;
                byte[] bytes = new byte[n];
                Array.Copy(buffer, bytes, n);
                OnBytesReceived(new BufferEventArgs(bytes, 0, n));
            }
            Lost();
        }

        private void OnBytesReceived(BufferEventArgs e)
        {
            EventHandler<BufferEventArgs> raw = RawDataReceived;
            if (raw != null)
                raw(this, e);
            BufferEventHandler handler = BufferHandler;
            if (handler == null)
                return;
            try
            {
                foreach (object obj in handler(this, e))
                    Deliver(obj);
            }
            catch (Exception)
            {
                // A frame that can't be parsed is dropped; the rest of the stream goes on.
            }
        }

        private void Deliver(object obj)
        {
            Instruction pending = _pending;
            if (pending != null && pending.Accepts(this, obj))
            {
                _pending = null;
                _answered.Set();
                return;
            }
            TypedEventHandler<object> parsed = ObjectParsed;
            if (parsed != null)
            {
                try
                {
                    parsed(this, obj);
                }
                catch (Exception)
                {
                }
            }
        }

        private void Lost()
        {
            bool wasOpen;
            lock (_writeLock)
            {
                wasOpen = _open;
                _open = false;
            }
            _answered.Set();
            if (wasOpen)
            {
                try { CloseStream(_stream); } catch (Exception) { }
            }
            RaiseClosed();
        }

        private void RaiseClosed()
        {
            if (Interlocked.Exchange(ref _closedRaised, 1) != 0)
                return;
            EventHandler closed = ConnectionClosed;
            if (closed != null)
                closed(this, EventArgs.Empty);
        }

        /// <summary>Sends the instruction and waits up to ReceiveTimeout for the reply its predicate accepts.</summary>
        public ProcessError Process(Instruction instruction)
        {
            lock (_processLock)
            {
                if (!_open)
                    return LostError;
                _answered.Reset();
                _pending = instruction;
                try
                {
                    Write(instruction.Command);
                }
                catch (Exception)
                {
                    _pending = null;
                    return ProcessError.SendFailed;
                }
                bool answered = _answered.WaitOne(ReceiveTimeout);
                bool matched = _pending == null;
                _pending = null;
                if (answered && matched)
                    return ProcessError.None;
                return _open ? ProcessError.Timeout : LostError;
            }
        }

        public IAsyncResult BeginProcess(AsyncCallback callback, params Instruction[] instructions)
        {
            return BeginProcess(callback, null, instructions);
        }

        /// <summary>Processes the instructions in turn on a pool thread, stopping at the first error.</summary>
        public IAsyncResult BeginProcess(AsyncCallback callback, object state, params Instruction[] instructions)
        {
            InstructionAsyncResult ar = new InstructionAsyncResult(state, instructions);
            ThreadPool.QueueUserWorkItem(delegate
            {
                ProcessError error = ProcessError.None;
                for (int i = 0; i < instructions.Length && error == ProcessError.None; i++)
                {
                    if (i > 0 && AsyncWait > 0)
                        Thread.Sleep(AsyncWait);
                    error = Process(instructions[i]);
                }
                ar.Complete(error);
                if (callback != null)
                    callback(ar);
            });
            return ar;
        }

        public Instruction[] EndProcess(IAsyncResult ar)
        {
            InstructionAsyncResult result = (InstructionAsyncResult)ar;
            result.AsyncWaitHandle.WaitOne();
            return result.Instructions;
        }

        /// <summary>Sends bytes without waiting for a reply.</summary>
        public void SendPacket(byte[] packet)
        {
            if (_open)
                Write(packet);
        }

        protected virtual void Write(byte[] bytes)
        {
            lock (_writeLock)
            {
                if (!_open)
                    throw new IOException("Not connected");
                _stream.Write(bytes, 0, bytes.Length);
                _stream.Flush();
            }
            EventHandler<BufferEventArgs> sent = RawDataSent;
            if (sent != null)
                sent(this, new BufferEventArgs(bytes, 0, bytes.Length));
        }

        public void Close()
        {
            if (!_open)
                return;
            lock (_writeLock)
                _open = false;
            try { CloseStream(_stream); } catch (Exception) { }
            _answered.Set();
            Thread reader = _reader;
            if (reader != null && reader != Thread.CurrentThread)
                reader.Join(1000);
            RaiseClosed();
        }

        public void Dispose()
        {
            Close();
        }

        /// <summary>
        /// Checks a received frame: its character before the closing CR (or its last character)
        /// is the checksum of everything before it.
        /// </summary>
        public static bool DefaultTextChecksum(string frame)
        {
            if (frame == null)
                return false;
            int end = frame.EndsWith("\r") ? frame.Length - 1 : frame.Length;
            if (end < 2)
                return false;
            return frame[end - 1] == (char)Instruction.GetChecksum(frame.Substring(0, end - 1));
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
