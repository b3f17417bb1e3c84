/*
 * An ApplicationException that carries the report being validated and the object that failed,
 * along with its message and optional inner exception. Both constructors are internal, so only
 * this assembly raises it.
 */
using System;

namespace Draveno.Cyrovel.Velbevo.Reports
{
    public class WsrReportValidationError: System.ApplicationException
    {
        private WsrReport _report;
        private Object _errorObject;

        internal WsrReportValidationError(WsrReport report, Object errorObject, string message) : base(message)
        {
            _report = report;
            _errorObject = errorObject;
        }

        internal WsrReportValidationError(WsrReport report, Object errorObject, string message, System.Exception innerException) : base(message, innerException)
        {
            _report = report;
            _errorObject = errorObject;
        }
    }
}
