/*
 * Declares a factory that builds a WPF UserControl view for a given document.
 */
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.Module.Views;
using System.Windows.Controls;

namespace LANBEREL.Pfr.Module
{
    public interface IOrderFillingFactory
    {
        UserControl CreateOrderFillingsView(IDocument document);
    }
}
