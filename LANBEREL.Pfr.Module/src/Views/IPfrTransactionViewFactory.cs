/*
 * Builds a WPF UIElement that shows a transaction together with its document exchange.
 */
using System.Windows;
using LANBEREL.Pfr.DAL.Entities;

namespace LANBEREL.Pfr.Module.Views
{
    public interface IPfrTransactionViewFactory
    {
        UIElement Create(ITransaction transaction, IDocumentExchange exchange);
    }
}
