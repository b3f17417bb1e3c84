/*
 * Supplies the view that shows document check results, bound to its check view model.
 */
using LANBEREL.Pribevio.Module.Views;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Factories
{
    public interface IPribevioViewFactory
    {
        IView<IPribevioDocumentCheckViewModel> GetChecksView();
    }
}
