/*
 * Exposes a read-only FrameworkElement tied to a built navigation link.
 */
using System.Windows;

namespace LANBEREL.WpfFormEngine.FormBuild
{
    public interface INavigationLinkWithSource
    {
        FrameworkElement ControlFromLinkBuilded { get; }
    }
}
