/*
 * Event data carrying either a parsed Response or a Block: each internal constructor sets only one
 * field, so the other property returns null.
 */
using System;
using Talrenix.Lpa.Protocol;


namespace Talrenix.Lpa.Library
{
    public class IncomingResponseParsedEventArgs : EventArgs
    {

        Block _b;

        Response _r;

        public Block Block
        {
            get { return _b; }
        }

        public Response Response
        {
            get { return _r; }
        }

        internal IncomingResponseParsedEventArgs(Response r)
        {
            _r = r;
        }

        internal IncomingResponseParsedEventArgs(Block b)
        {
            _b = b;
        }

    }
}
