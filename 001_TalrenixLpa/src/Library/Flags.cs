/*
 * Holds one process-wide static switch, shared by all readers and writers.
 */
using System;
using Talrenix.Lpa.Protocol;

namespace Talrenix.Lpa.Library
{
    public static class Flags
    {
        public static bool AutoCcdDialogOnTop;
    }
}
