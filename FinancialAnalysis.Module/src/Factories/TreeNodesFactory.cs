/*
 * Creates a nodes view by resolving its view model from the Unity container, initializing it with
 * the company, then wrapping it in a new view.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using FinancialAnalysis.Module.Views;
using Microsoft.Practices.Unity;

namespace FinancialAnalysis.Module.Factories
{
    internal class TreeNodesFactory : ITreeNodesFactory
    {
        private IUnityContainer _container;

        public TreeNodesFactory(IUnityContainer container)
        {
            _container = container;
        }

        public AnalisysNodesView Create(ICompany company)
        {
            // Whether each call gets a fresh view model depends on how the container registers the
            // interface.
            var viewModel = _container.Resolve<IAnalisysNodesViewModel>();
            viewModel.Initialize(company);

            return new AnalisysNodesView(viewModel);
        }

    }
}
