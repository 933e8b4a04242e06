using System;
using System.IO;
using System.Threading;

namespace WireScan
{
    /// <summary>
    /// The single-instance check. Mono's named Mutex is local to its process, so a lock on a file
    /// in the temp folder stands in for it: the first process holds the lock until it closes, and
    /// WaitOne fails in every other process meanwhile.
    /// </summary>
    internal sealed class InstanceMutex : WaitHandle
    {
        private readonly string _path;
        private FileStream _lock;

        public InstanceMutex(string name)
        {
            _path = Path.Combine(Path.GetTempPath(), name + ".lock");
        }

        public override bool WaitOne(int millisecondsTimeout, bool exitContext)
        {
            if (_lock != null)
                return true;
            var stream = new FileStream(_path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
            try
            {
                stream.Lock(0, 1);
                _lock = stream;
                return true;
            }
            catch (IOException)
            {
                stream.Dispose();
                return false;
            }
        }

        protected override void Dispose(bool explicitDisposing)
        {
            if (_lock != null)
            {
                _lock.Dispose();
                _lock = null;
            }
            base.Dispose(explicitDisposing);
        }
    }
}
