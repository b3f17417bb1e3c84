/*
 * Checks a DependencyObject against a condition and carries a settable view-mode flag.
 */
using System.Windows;

namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction
{
    public interface IFormPredicate
    {
        bool Check(DependencyObject dep);
        bool ViewMode { get; set; }
    }
}
