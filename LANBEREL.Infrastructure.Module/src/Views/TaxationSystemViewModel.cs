/*
 * Backs a taxation-system selection screen: four boolean flags mirror the contents of a list of
 * TaxationSystemEnum values, and each flag setter adds its value to the list or removes it. A
 * ShowTaxParamsEvent loads the list and the company, then refreshes the flags from the list. A
 * SetTaxParamsEvent normalizes the list and writes it back into the event's parameters. Overall,
 * Simplified and UnifiedAgro exclude each other, while Unified can be combined with any of them.
 * The constructor subscribes to both events, and OnNavigatedFrom unsubscribes from them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views {
    /// <summary>
    /// Вью-модель выбора системы налогообложения
    /// </summary>
    internal class TaxationSystemViewModel : WithCommandsViewModel, ITaxationSystemViewModel, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware {
        #region fields
        private bool _overall;
        private bool _simplified;
        private bool _unified;
        private bool _unifiedAgro;
	    protected IRegionManager _regionManager;
        protected IEventAggregator _eventAggregator;
        protected IApplicationState _appState;
        protected IInfrastructureDalFacade _dalFacade;
        protected IInfrastructureUoWService _uowService;
        protected ICompany _editableCompany;
        /// <summary>
        /// Holds the selected systems; the four boolean fields above only mirror whether each value
        /// is present in it.
        /// </summary>
        private List<TaxationSystemEnum> _taxationSystemList = new List<TaxationSystemEnum>();
        #endregion
        #region ctor
        public TaxationSystemViewModel(IRegionManager regionManager, IEventAggregator eventAggregator, IInfrastructureUoWService uowService, 
            IInfrastructureDalFacade dalFacade, IApplicationState appState) {
	        _regionManager = regionManager;
            _eventAggregator = eventAggregator;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _appState = appState;
            SubscribeEvents();
        }
        #endregion
        #region properties
        /// <summary>
        /// Assigning a company re-syncs the flags from the current list, so the list must already
        /// be replaced before this setter runs.
        /// </summary>
        protected ICompany EditableCompany {
            get { return _editableCompany; }
            set {
                _editableCompany = value;
                UpdateView();
                // ReSharper disable once ExplicitCallerInfoArgument
                RaisePropertyChanged(() => EditableCompany);
            }
        }

        public bool Overall {
            get { return _overall; }
            set { SetOverall(value); }
        }
        
        public bool Simplified {
            get { return _simplified; }
            set { SetSimplified(value); }
        }

        public bool Unified {
            get { return _unified; }
            set { SetUnified(value); }
        }

        public bool UnifiedAgro {
            get { return _unifiedAgro; }
            set { SetUnifiedAgro(value); }
        }

        public bool IsIndividual {
            // False when no company is loaded; otherwise true for any taxpayer type other than
            // Organization.
            get { return (EditableCompany != null) && ((EditableCompany.TaxpayerType != TaxpayerTypeEnum.Organization)); }
        }

        public TaxationSystemEnum[] Result {
            get {
                // None is dropped, and the result is never empty: a list of [None, Unified] gives
                // [Unified], and an empty list gives [None].
                var selected = _taxationSystemList.Where(t => t != TaxationSystemEnum.None).ToArray();
                return selected.Length == 0 ? new TaxationSystemEnum[] {TaxationSystemEnum.None} : selected;
            }
        }
        #endregion
        #region private methods
        private void SetOverall(bool value) {
            _overall = value;
            // ReSharper disable once ExplicitCallerInfoArgument
            RaisePropertyChanged(() => Overall);
            // The field and the notification are set before the list changes, so
            // AddValueToTaxSystem sees this flag already true when it clears the others.
            if(_overall) {
                AddValueToTaxSystem(TaxationSystemEnum.Overall);
            }
            else {
                _taxationSystemList.Remove(TaxationSystemEnum.Overall);
            }
        }

        private void SetSimplified(bool value) {
            _simplified = value;
            // ReSharper disable once ExplicitCallerInfoArgument
            RaisePropertyChanged(() => Simplified);
            if(_simplified) {
                AddValueToTaxSystem(TaxationSystemEnum.Simplified);
            }
            else {
                _taxationSystemList.Remove(TaxationSystemEnum.Simplified);
            }
        }

        private void SetUnified(bool value) {
            _unified = value;
            // ReSharper disable once ExplicitCallerInfoArgument
            RaisePropertyChanged(() => Unified);
            if(_unified) {
                AddValueToTaxSystem(TaxationSystemEnum.Unified);
            }
            else {
                _taxationSystemList.Remove(TaxationSystemEnum.Unified);
            }
        }

        private void SetUnifiedAgro(bool value) {
            _unifiedAgro = value;
            // ReSharper disable once ExplicitCallerInfoArgument
            RaisePropertyChanged(() => UnifiedAgro);
            if(_unifiedAgro) {
                AddValueToTaxSystem(TaxationSystemEnum.UnifiedAgro);
            }
            else {
                _taxationSystemList.Remove(TaxationSystemEnum.UnifiedAgro);
            }
        }

        /// <summary>
        /// Clears the two conflicting flags through their setters, and those setters remove their
        /// values from the list. A false setter never calls back into this method, so the recursion
        /// stops after one level.
        /// </summary>
        private void AddValueToTaxSystem(TaxationSystemEnum taxationSystem) {
            switch(taxationSystem) {
                case TaxationSystemEnum.Overall:
                    Simplified = false;
                    UnifiedAgro = false;
                    break;
                case TaxationSystemEnum.Simplified:
                    Overall = false;
                    UnifiedAgro = false;
                    break;
                case TaxationSystemEnum.UnifiedAgro:
                    Overall = false;
                    Simplified = false;
                    break;
                // None, Simple and Unified conflict with nothing and are only added.
                case TaxationSystemEnum.None:
                case TaxationSystemEnum.Simple:
                case TaxationSystemEnum.Unified:
                    break;
            }
            // Skips values that are already present, so checking the same box twice leaves one
            // entry.
            _taxationSystemList.AddIfNotContains(taxationSystem);
        }
        #endregion
        #region private methods
        private void SubscribeEvents() {
            _eventAggregator.GetEvent<SetTaxParamsEvent>().Subscribe(SetTaxParams);
            _eventAggregator.GetEvent<ShowTaxParamsEvent>().Subscribe(ShowTaxParams);
        }

        private void ShowTaxParams(ShowTaxParamsEvent handledEvent) {
            // The list is replaced before EditableCompany is assigned, because that setter calls
            // UpdateView against whatever list is current.
            _taxationSystemList = handledEvent.TaxParams.TaxSystemTypes.ToList();
            EditableCompany = handledEvent.Company;
            UpdateView();
            // The change observer receives the four flags only after UpdateView, so at that point
            // they already hold the loaded values.
            handledEvent.ChangeObserver.Create(() => Overall);
            handledEvent.ChangeObserver.Create(() => UnifiedAgro);
            handledEvent.ChangeObserver.Create(() => Simplified);
            handledEvent.ChangeObserver.Create(() => Unified);
        }

        private void SetTaxParams(SetTaxParamsEvent handledEvent) {
            // An empty selection is stored as a single None, so the parameters never receive an
            // empty list.
            if(_taxationSystemList.Count == 0) {
                _taxationSystemList.Add(TaxationSystemEnum.None);
            }
            // None is dropped once a real system is present, so [None, Simplified] becomes
            // [Simplified].
            if(_taxationSystemList.Count > 1 && _taxationSystemList.Contains(TaxationSystemEnum.None)) {
                _taxationSystemList.Remove(TaxationSystemEnum.None);
            }
            handledEvent.TaxParams.TaxSystemTypes = _taxationSystemList;
        }

        private void UpdateView() {
            // The order of these setters matters because each true setter can clear later flags
            // and remove their values. A loaded list of [Simplified, UnifiedAgro] keeps only
            // Simplified: setting Simplified clears UnifiedAgro, and the next line then reads
            // false.
            Overall = _taxationSystemList.Contains(TaxationSystemEnum.Overall);
            Simplified = _taxationSystemList.Contains(TaxationSystemEnum.Simplified);
            Unified = _taxationSystemList.Contains(TaxationSystemEnum.Unified);
            UnifiedAgro = _taxationSystemList.Contains(TaxationSystemEnum.UnifiedAgro);
            // IsIndividual has no setter of its own, so its change is raised here after a new
            // company is loaded.
            RaisePropertyChanged(() => IsIndividual);
        }
        #endregion
 
        #region IRegionMemberLifetime
        /// <summary>
        /// Returning false lets the region remove this view once it is deactivated.
        /// </summary>
        public bool KeepAlive {
	        get { return false; }
        }
	    #endregion

        #region IConfirmNavigationRequest
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback) {
            // Navigation away is never blocked or delayed.
            continuationCallback(true);
        }
        #endregion

	    #region INavigationAware
	    public bool IsNavigationTarget(NavigationContext navigationContext) {
	        // Returning false means a navigation request never reuses this instance.
	        return false;
	    }

	    public void OnNavigatedFrom(NavigationContext navigationContext) {
	       // Removes the subscriptions made in the constructor, so a discarded instance no longer
	       // answers the tax events.
	       _eventAggregator.GetEvent<SetTaxParamsEvent>().Unsubscribe(SetTaxParams);
           _eventAggregator.GetEvent<ShowTaxParamsEvent>().Unsubscribe(ShowTaxParams);
        }

	    public void OnNavigatedTo(NavigationContext navigationContext) {
	    }
	    #endregion
    }
}
