/*
 * Builds the document checks view, giving it a new view model from an injected delegate each time
 * a view is requested.
 */
using System;
using System.ComponentModel.Composition;
using LANBEREL.Tax.Module.Views;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Factories
{
    [Export(typeof(ITaxViewFactory))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class TaxViewFactory : ITaxViewFactory
    {
        private readonly Func<ITaxDocumentChecksViewModel> _getChecksViewModelFunc;

        public TaxViewFactory(Func<ITaxDocumentChecksViewModel> getChecksViewModelFunc)
        {
            _getChecksViewModelFunc = getChecksViewModelFunc;
        }

        public IView<ITaxDocumentChecksViewModel> GetChecksView()
        {
            // The delegate is invoked on each call, so every view is constructed around the view
            // model that call returns.
            return new TaxDocumentChecksView(_getChecksViewModelFunc());
        }
    }
}
