/*
 * Supplies the view bound to the document checks view model.
 */
using LANBEREL.Utility.MVVM;
using LANBEREL.Tax.Module.Views;

namespace LANBEREL.Tax.Module.Factories
{
	public interface ITaxViewFactory
	{
		IView<ITaxDocumentChecksViewModel> GetChecksView();
	}
}
