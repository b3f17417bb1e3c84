/*
 * Event data that wraps a single section row, set at construction and read through Row.
 */
using System;

namespace Draveno.Cyrovel.Velbevo.Reports
{
    public class WsrSectionRowEventArgs: System.EventArgs
    {
        private WsrSectionRow _row;

        public WsrSectionRow Row
        {
            get
            {
                return _row;
            }
        }

        public WsrSectionRowEventArgs(WsrSectionRow row)
        {
            _row = row;
        }
    }
}
