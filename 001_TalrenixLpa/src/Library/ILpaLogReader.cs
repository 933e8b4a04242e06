/*
 * Declares a disposable log reader that exposes its Path, a Read action, entries grouped as nested
 * lists, and two comment-update methods.
 */
using System;
using System.IO;
using Talrenix.Lpa.Protocol;
using System.Collections.Generic;
using Talrenix.Lpa.Library;
namespace Talrenix.Lpa.Library {
    public interface ILpaLogReader : System.IDisposable {
        /// <summary>
        /// Each inner list is one group of ConvertedPackage items.
        /// </summary>
        System.Collections.Generic.List<System.Collections.Generic.List<Talrenix.Lpa.Protocol.ConvertedPackage>> Entries
        {
            get;
        }
        void Read();
        string Path {
            get;
        }
        void QueueUpdateComment(string comment, int wirenumber, int goback);
        void ExecuteCommentUpdate();
    }
}
