/*
 * Builds the add-documents view. The Unity container resolves a PfrAddDocumentView, and its view
 * model is then given the documents, the confirm callback and the company before the view is
 * returned.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.Unity;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.Module.Views;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Factories
{
    /// <summary>
    /// Фабрика вьюхи добавления документов.
    /// </summary>
    internal class AddDocumentsViewFactory : IAddDocumentsViewFactory
    {
        #region Штуки.

        private IUnityContainer _container;

        public AddDocumentsViewFactory(IUnityContainer container)
        {
            _container = container;
        }

        #endregion

        #region Реализация интерфейса IAddDocumentsViewFactory

        public IView<IPfrAddDocumentViewModel> CreateView(IEnumerable<IDocument> documents, Action<IEnumerable<IDocument>> confirmAction, ICompany company)
        {
            var view = _container.Resolve<PfrAddDocumentView>();
            // Initialize can only run after Resolve, because the view model exists only once the
            // container has built the view.
            view.ViewModel.Initialize(documents, confirmAction, company);

            return view;
        }

        #endregion
    }
}
