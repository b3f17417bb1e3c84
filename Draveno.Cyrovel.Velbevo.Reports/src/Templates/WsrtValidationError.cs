/*
 * Exception type deriving from ApplicationException that adds no members of its own.
 */
using System;

namespace Draveno.Cyrovel.Velbevo.Reports.Templates
{
    public class WsrtValidationError : ApplicationException
    {
        public WsrtValidationError()
            : base()
        {
        }
    }
}
