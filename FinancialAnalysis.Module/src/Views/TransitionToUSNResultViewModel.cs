/*
 * Final wizard step. It shows whether transition is possible and lets the user hand the result to
 * the Tax module as a new document. ContextInit copies the company and the
 * ИВозможностьПереходаНаУСН from TransitionToUSNResultContext. OpenDeclarationCommand then
 * serializes that result to XML with UsnRequestConverter, raises DialogRequest with a freshly
 * created host, and publishes ExternalCreateDocument carrying the stream and a callback that
 * navigates inside that host.
 */
using System;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using FinancialAnalysis.LogicLayer.Entities;
using FinancialAnalysis.LogicLayer.TaxAnalysis;
using FinancialAnalysis.LogicLayer.USN;
using LANBEREL.Utility.MVVM;
using System.Windows.Input;
using LANBEREL.Repository.Entities;
using System.Linq.Expressions;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Infrastructure.Interface.Services;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository.Enums;
using System.IO;

namespace FinancialAnalysis.Module.Views
{
    public class TransitionToUSNResultContext
    {
        public TransitionToUSNResultContext(ICompany company, ИВозможностьПереходаНаУСН result)
        {
            Company = company;
			Result = result;
        }

		public ICompany Company { get; private set; }
		public ИВозможностьПереходаНаУСН Result { get; private set; }
    }

    public class TransitionToUSNResultViewModel : WithCommandsViewModel, IWizardContextProvider<TransitionToUSNResultContext>, INavigationAware, IRegionMemberLifetime
    {
        private IEventAggregator _eventAggregator;
        private ICompany _company;
        private IRegionManager _regionManager;
        /// <summary>
        /// Null until ContextInit runs; afterwards it holds the ВозможностьПерехода flag of the
        /// supplied result.
        /// </summary>
        private bool? _result;
        private ICommand _openDeclarationCommand;
        private string _companyName;
		private ИВозможностьПереходаНаУСН transition;
		private UsnRequestConverter _converter;
		private IHostContentFactory _hostFactory;

        public TransitionToUSNResultViewModel(IEventAggregator eventAggregator, IRegionManager regionManager, UsnRequestConverter converter,
			IHostContentFactory hostFactory)
        {
            _eventAggregator = eventAggregator;
            _regionManager = regionManager;
			_converter = converter;
			_hostFactory = hostFactory;
            // Created once here; each OnTransition call raises it with a new host.
            DialogRequest = new CanCloseUserDialogRequestt();
            ConfigureCommands();
        }

        public bool? Result
        {
            get { return _result; }
            private set
            {
                _result = value;
                RaisePropertyChanged(() => Result);
            }
        }

		public string CompanyName
		{
            get { return _companyName; }
			private set
			{
				_companyName = value;
				RaisePropertyChanged(() => CompanyName);
			}
		}

		public ICommand OpenDeclarationCommand
        {
            get { return _openDeclarationCommand; }
            private set
            {
                _openDeclarationCommand = value;
                RaisePropertyChanged(() => OpenDeclarationCommand);
            }
        }

		public CanCloseUserDialogRequestt DialogRequest { get; private set; }

		public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

		public void OnNavigatedTo(NavigationContext navigationContext)
        {
            if (_company != null)
            {
                CompanyName = _company.CompanyFullName;
            }
        }

        public bool KeepAlive
        {
            get { return false; }
		}

        private void ConfigureCommands()
        {
			OpenDeclarationCommand = new DelegateCommand(OnTransition);
        }

		/// <summary>
		/// Does nothing until ContextInit has supplied a result.
		/// </summary>
		private void OnTransition()
		{
			if (transition == null)
				return;
			Stream resultStream = _converter.ConvertToXml(transition);
			BaseCanCloseContent host = _hostFactory.CreateHost();
			DialogRequest.Raise(host);

			// Captures this call's host, so whichever handler receives the event can navigate the
			// dialog's own region by passing a target string.
			Action<string> openAction = str =>
			{
				_regionManager.RequestNavigate(host.RegionName, str);
			};

			ExternalCreateDocumentArg arg = new ExternalCreateDocumentArg(ModuleType.Tax, transition.Компания, openAction, transition.Год);
			// The XML stream and the two constant values are registered under the keys shown.
			// Their meaning is defined by the handler that consumes ExternalCreateDocumentArg.
			arg.RegistrateParam(resultStream, "ex:CreateContent");
			arg.RegistrateParam("34", "exCreate:Period");
			arg.RegistrateParam("1150001", "exCreate:ZendatraFormKnd");

			_eventAggregator.GetEvent<ExternalCreateDocument>().Publish(arg);
		}

        #region IWizardContextProvider

        public void ContextInit(TransitionToUSNResultContext context, Action<Exception> onErrorCallback)
        {
			// Sets CompanyName directly, since OnNavigatedTo copies it only when _company is
			// already set.
			_company = context.Company;
			CompanyName = _company.CompanyFullName;
			transition = context.Result;
			Result = transition.ВозможностьПерехода;
        }
        #endregion
    }
}
