/*
 * Bit flags for mail exchange steps, which combine with bitwise OR.
 */
using System;

namespace LANBEREL.FSGS.LogicLayer.Enums
{
    [Flags]
    public enum MailExchangeMode
    {
        None    = 0,

        Send    = 1,

        Receive = 2,

        Process = 4,

        CheckNew = 8,

        /// <summary>
        /// Equals 1|2|4 = 7; CheckNew (8) is not included.
        /// </summary>
        All     = Send | Receive | Process,
    }
}
