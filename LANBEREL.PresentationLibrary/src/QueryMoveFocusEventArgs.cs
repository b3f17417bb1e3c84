using System.Windows;

namespace LANBEREL.PresentationLibrary
{
    /// <summary>
    /// Data of the events handled by QueryMoveFocusEventHandler: a control asks whether the focus
    /// may move on from it.
    /// </summary>
    public class QueryMoveFocusEventArgs : RoutedEventArgs
    {
    }
}
