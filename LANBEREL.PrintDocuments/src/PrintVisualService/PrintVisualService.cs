using System.Windows;
using System.Windows.Controls;

namespace LANBEREL.PrintDocuments.PrintVisualService {
    /// <summary>
    /// Prints a visual through the print dialog.
    /// </summary>
    public class PrintVisualService : IPrintVisualService {
        public void PrintVisual(UIElement uiElement) {
            var dialog = new PrintDialog();
            if (dialog.ShowDialog() == true) {
                dialog.PrintVisual(uiElement, string.Empty);
            }
        }
    }
}
