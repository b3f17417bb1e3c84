/*
 * Supplies a check view bound to a document-check view model.
 */
using LANBEREL.Fsgs.Module.Views;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Factories
{
    public interface IFsgsViewFactory
    {
        IView<IFsgsDocumentCheckViewModel> GetCheckView();
    }
}
