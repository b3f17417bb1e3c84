/*
 * Event signature for section row events, taking a sender and WsrSectionRowEventArgs.
 */
namespace Draveno.Cyrovel.Velbevo.Reports
{
    public delegate void WsrSectionRowEventHandler(object sender, WsrSectionRowEventArgs e);
}
