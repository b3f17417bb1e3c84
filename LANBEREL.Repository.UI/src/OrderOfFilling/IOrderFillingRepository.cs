/*
 * Looks up filling-order pages by report code, version and part name; one call only checks that a
 * page is configured, the other builds its view and view model.
 */
using System.Windows;

namespace LANBEREL.Repository.UI.OrderOfFilling
{
    public interface IOrderFillingRepository
    {
        FrameworkElement GetOrderFillingViewFor(string reportUniqueCode, string version, out IOrderOfFillingViewModel viewModel, string partName = "");

        bool HasOrderFillingFor(string reportUniqueCode, string version, string partName = "");
    }
}
