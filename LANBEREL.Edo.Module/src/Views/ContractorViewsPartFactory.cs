/*
 * Resolves each part view of the contractor card from the Unity container and configures its view
 * model before returning the view as a plain object. The model receives the data to show and,
 * depending on the part, an errors-info object and a save callback. Every method follows the same
 * resolve-then-configure order, so a view is never returned before its model is configured. The
 * licenses view is the only one configured without a save callback.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Unity;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Builds the part views of the contractor card, each with its view model configured.
    /// </summary>
    public class ContractorViewsPartFactory : IContractorViewsPartFactory
    {
        private readonly IUnityContainer _container;

        public ContractorViewsPartFactory(IUnityContainer container)
        {
            _container = container;
        }

        public object GetConfiguredPhonesView(IEnumerable<IPhoneNumberWithNote> phones, IViewModelErrorsInfo errorsInfo, Action<IEnumerable<IPhoneNumberWithNote>> saveAction)
        {
            // The phones, errors info and save callback go straight to the view model, and the
            // callback's parameter is a phone list.
            var view = _container.Resolve<PhoneNumbersView>();
            view.ViewModel.ConfigureViewModel(phones, errorsInfo, saveAction);
            return view;
        }

        public object GetConfiguredRepresentativesView(IRepresentative representative, IViewModelErrorsInfo errorsInfo, Action<IRepresentative> saveAction)
        {
            var view = _container.Resolve<ContractorRepresentativeView>();
            view.ViewModel.ConfigureViewModel(representative, errorsInfo, saveAction);
            return view;
        }

        public object GetConfiguredAddressesView(IContractingParty contractor, Action saveAction)
        {
            // The addresses view works on the contractor object itself, so its save callback takes
            // no value.
            var view = _container.Resolve<ContractorAdressesView>();
            view.ViewModel.ConfigureViewModel(contractor, saveAction);
            return view;
        }

        public object GetConfiguredSiteView(string site, Action<string> saveAction)
        {
            // The site and email views get only the current string and a callback that takes a
            // string.
            var view = _container.Resolve<EditSiteView>();
            view.ViewModel.ConfigureViewModel(site, saveAction);
            return view;
        }

        public object GetConfiguredEmailView(string email, Action<string> saveAction)
        {
            var view = _container.Resolve<EditEmailView>();
            view.ViewModel.ConfigureViewModel(email, saveAction);
            return view;
        }

        public object GetConfiguredRequisitesView(IRequisites requisites, IViewModelErrorsInfo errorsInfo, Action<IRequisites> saveAction)
        {
            var view = _container.Resolve<RequisitesView>();
            view.ViewModel.ConfigureViewModel(requisites, errorsInfo, saveAction);
            return view;
        }

        public object GetConfiguredLicensesView(IContractingParty contractor)
        {
            // Only the contractor is passed; no errors info or save callback is given.
            var view = _container.Resolve<ContractorLicensesView>();
            view.ViewModel.ConfigureViewModel(contractor);
            return view;
        }
    }
}
