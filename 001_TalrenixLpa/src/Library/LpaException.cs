/*
 * Defines ErrorCode bit flags and a delegate that maps one ErrorCode to another.
 */
using System;

using Talrenix.Lpa.Protocol;
using Talrenix.Utilities;

namespace Talrenix.Lpa.Library
{
    #region ....Flags....
    [Flags]
    public enum ErrorCode
    {
        /// <summary>
        /// Each member is a distinct single bit, so codes combine with | and are tested with &amp;;
        /// for example, NoConnection | DisconnectedUsb is 0x24.
        /// </summary>
        None = 0x00,
        LogMode = 0x01,
        Unauthorized = 0x02,
        NoConnection = 0x04,
        ProcessError = 0x08,
        SpawnedThread = 0x10,
        DisconnectedUsb = 0x20,
        NoQueue = 0x40,
        Ignore = 0x80
    }
    #endregion

    #region ....Delegates....
    public delegate ErrorCode AnalyzeErrorCodeHandler( ErrorCode ec );
    #endregion
}
