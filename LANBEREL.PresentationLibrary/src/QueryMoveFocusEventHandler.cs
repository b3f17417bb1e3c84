/*
 * Declares the delegate type for handlers that take a sender and a QueryMoveFocusEventArgs
 * argument.
 */
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;

namespace LANBEREL.PresentationLibrary
{
    public delegate void QueryMoveFocusEventHandler(object sender, QueryMoveFocusEventArgs e);
}
