/*
 * Event signature for value changes, taking a sender and ValueChangedEventArgs.
 */
namespace Draveno.Cyrovel.Velbevo.Reports
{
    public delegate void ValueChangedEventHandler(object sender, ValueChangedEventArgs e);
}
