/*
 * Creates the format-check view, asking the injected delegate for a view model each time a view is
 * requested.
 */
using System;
using LANBEREL.Pribevio.Module.Views;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Factories
{
    /// <summary>
    /// Фабрика по созданию представлений <see cref="IPribevioViewFactory"/>
    /// </summary>
    internal class PribevioViewFactory : IPribevioViewFactory
    {
        public PribevioViewFactory(Func<IPribevioDocumentCheckViewModel> getChecksViewModelFunc)
        {
            _getChecksViewModelFunc = getChecksViewModelFunc;
        }

        /// <summary>
        /// Получить представление проверок формата
        /// </summary>        
        public IView<IPribevioDocumentCheckViewModel> GetChecksView()
        {
            // Each call builds a new view and invokes the delegate again, so views never share a
            // view model unless the delegate returns the same one.
            return new PribevioDocumentCheckView(_getChecksViewModelFunc());
        }

        private readonly Func<IPribevioDocumentCheckViewModel> _getChecksViewModelFunc;
    }
}
