/*
 * Event data exposing one ConvertedPackage read-only through Package, stored exactly as passed to
 * the constructor.
 */
using System;
using Talrenix.Lpa.Protocol;

namespace Talrenix.Lpa.Library
{
    public class LogValueChangedEventArgs : EventArgs
    {
        ConvertedPackage _pkg;

        public ConvertedPackage Package { get { return _pkg; } }

        public LogValueChangedEventArgs(ConvertedPackage pkg)
        {
            _pkg = pkg;
        }
    }
}
