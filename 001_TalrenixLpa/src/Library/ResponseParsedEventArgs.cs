/*
 * Event data carrying one parsed Response; the internal constructor limits creation to this
 * assembly.
 */
using System;
using Talrenix.Lpa.Protocol;

namespace Talrenix.Lpa.Library
{
    public class ResponseParsedEventArgs : EventArgs
    {
        Response _r;

        public Response Response { get { return _r; } }

        internal ResponseParsedEventArgs(Response r)
        {
            _r = r;
        }

    }
}
