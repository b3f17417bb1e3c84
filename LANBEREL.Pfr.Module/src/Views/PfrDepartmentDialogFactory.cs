/*
 * Builds the department selection dialog from the Unity container and wires the caller's callback
 * into its model.
 */
using System;
using Microsoft.Practices.Unity;
using LANBEREL.Pfr.DAL.Entities;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Создаёт диалог выбора органа ПФР: каждый вызов — новые модель и представление.
    /// </summary>
    public class PfrDepartmentDialogFactory : IPfrDepartmentDialogFactory
    {
        private readonly IUnityContainer _container;

        public PfrDepartmentDialogFactory(IUnityContainer container)
        {
            _container = container;
        }

        public PfrDepartmentListView Create(Action<IPFRDepartment> selectedAction)
        {
            // Resolving the model already loads the list with empty filters in its constructor.
            // SelectedAction is assigned afterwards, before the view exists.
            var viewModel = _container.Resolve<PfrDepartmentListViewModel>();
            viewModel.SelectedAction = selectedAction;
            return new PfrDepartmentListView(viewModel);
        }
    }
}
