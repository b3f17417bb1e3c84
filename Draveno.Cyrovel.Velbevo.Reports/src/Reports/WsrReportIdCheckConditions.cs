/*
 * Flag options for report id checks. Values combine bitwise, and None is zero.
 */
using System;

namespace Draveno.Cyrovel.Velbevo.Reports.Reports
{
    [Flags]
    public enum WsrReportIdCheckConditions
    {
        None = 0,

        EmptyPeriodNumberAllowed = 1
    }
}
