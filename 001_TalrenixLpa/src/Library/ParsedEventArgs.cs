/*
 * Event data holding a fixed ScanData and a FailMessage that stays null until assigned.
 */
using System;
using Talrenix.Lpa.Imaging;

namespace Talrenix.Lpa.Library
{
    public class ParsedEventArgs : EventArgs
    {
        ScanData _sd;
        public string FailMessage { get; set; }

        public ScanData ScanData { get { return _sd; } }
        
        public ParsedEventArgs(ScanData sd) { _sd = sd; }

    }
}
