/*
 * Defines bit flags choosing which tolerance figures a display shows.
 */
using System;

using Talrenix.Lpa.Protocol;

namespace Talrenix.Lpa.Controls
{
    #region ....ToleranceDisplayStyle....
    [Flags]
    public enum ToleranceDisplayStyle
    {
        None = 0,
        ActualValues = 1,
        FailCounters = 2,
        ProductionCounters = 4,

        /// <summary>
        /// Actual is 1|4 = 5 and Counter is 2|4 = 6, so both include ProductionCounters.
        /// </summary>
        Actual = ActualValues | ProductionCounters,
        Counter = FailCounters | ProductionCounters
    }
    #endregion
}
