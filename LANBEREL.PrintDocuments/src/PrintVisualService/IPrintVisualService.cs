/*
 * Declares a contract for printing a single WPF UIElement.
 */
using System.Windows;

namespace LANBEREL.PrintDocuments.PrintVisualService {
    public interface IPrintVisualService {
        void PrintVisual(UIElement uiElement);
    }
}
