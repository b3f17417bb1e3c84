/*
 * Keeps a list of OtherTaxesEnum values in step with thirteen bool properties, one per tax kind,
 * for a view shown in a Prism region. A ShowTaxParamsEvent loads the list from the incoming tax
 * parameters, refreshes every flag from it and registers each flag with the event's change
 * observer. Toggling a flag afterwards adds or removes its enum value in the list. A
 * SetTaxParamsEvent writes the list back into the event's tax parameters, first normalising the
 * None marker. Both handlers are subscribed in the constructor and unsubscribed when the view is
 * navigated away from, and the view is neither kept alive nor reused for navigation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    internal class OtherTaxesViewModel : WithCommandsViewModel, IOtherTaxesViewModel, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        protected IRegionManager _regionManager;

        protected IEventAggregator _eventAggregator;

        protected IInfrastructureDalFacade _dalFacade;

        protected IInfrastructureUoWService _uowService;

        protected IApplicationState _appState;

        protected ICompany _editableCompany;

        /// <summary>
        /// Setting the company refreshes all flags through UpdateView, which reads only
        /// _otherTaxesList, so the flags reflect whatever list is loaded at that moment, not data
        /// held on the company.
        /// </summary>
        protected ICompany EditableCompany
        {
            get { return _editableCompany; }
            set
            {
                _editableCompany = value;
                UpdateView();
                RaisePropertyChanged(() => EditableCompany);
            }
        }

        private bool _transport;

        /// <summary>
        /// The setter delegates to SetTransport, which also edits _otherTaxesList, so assigning
        /// Transport = true both updates the binding and puts OtherTaxesEnum.Transport in the list;
        /// the other twelve flags follow the same pattern.
        /// </summary>
        public bool Transport
        {
            get { return _transport; }
            set { SetTransport(value); }
        }

        private bool _land;
        public bool Land
        {
            get { return _land; }
            set { SetLand(value); }
        }

        private bool _property;
        public bool Property
        {
            get { return _property; }
            set { SetProperty(value); }
        }

        private bool _water;
        public bool Water
        {
            get { return _water; }
            set { SetWater(value); }
        }

        private bool _alcoholExcises;
        public bool AlcoholExcises
        {
            get { return _alcoholExcises; }
            set { SetAlcoholExcises(value); }
        }

        private bool _gamblingBusiness;
        public bool GamblingBusiness
        {
            get { return _gamblingBusiness; }
            set { SetGamblingBusiness(value); }
        }

        private bool _minerals;
        public bool Minerals
        {
            get { return _minerals; }
            set { SetMinerals(value); }
        }

        private bool _subsoil;
        public bool Subsoil
        {
            get { return _subsoil; }
            set { SetSubsoil(value); }
        }

        private bool _belarusImport;
        public bool BelarusImport
        {
            get { return _belarusImport; }
            set { SetBelarusImport(value); }
        }

        private bool _alcoholReports;
        public bool AlcoholReports
        {
            get { return _alcoholReports; }
            set { SetAlcoholReports(value); }
        }

        private bool _insuredRegister;
        public bool InsuredRegister
        {
            get { return _insuredRegister; }
            set { SetInsuredRegister(value); }
        }

        private bool _natureInfluence;
        public bool NatureInfluence
        {
            get { return _natureInfluence; }
            set { SetNatureInfluence(value); }
        }

        private bool _biological;
        public bool Biological
        {
            get { return _biological; }
            set { SetBiological(value); }
        }

        /// <summary>
        /// Working selection of tax kinds, in the order the flags were switched on; for example
        /// ticking Water then Land gives [Water, Land]. It is replaced by a fresh list on each
        /// ShowTaxParamsEvent and may also hold OtherTaxesEnum.None when loaded from the event or
        /// added by SetTaxParams.
        /// </summary>
        private List<OtherTaxesEnum> _otherTaxesList;

        /// <summary>
        /// Returns a new array on each call, so callers cannot change _otherTaxesList through it;
        /// an empty list is reported as a single None element rather than an empty array.
        /// </summary>
        public OtherTaxesEnum[] Result
        {
            get
            {
                if (_otherTaxesList.Count == 0)
                {
                    return new OtherTaxesEnum[] { OtherTaxesEnum.None };
                }

                return _otherTaxesList.ToArray();
            }
        }

        public OtherTaxesViewModel(IRegionManager regionManager, IEventAggregator eventAggregator, IInfrastructureUoWService uowService, IInfrastructureDalFacade dalFacade, IApplicationState appState)
        {
            _regionManager = regionManager;
            _eventAggregator = eventAggregator;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _appState = appState;

            // Starts empty, so a SetTaxParamsEvent handled before any ShowTaxParamsEvent yields
            // [None].
            _otherTaxesList = new List<OtherTaxesEnum>();

            SubscribeEvents();
        }

        private void SubscribeEvents()
        {
            // These subscriptions stay in place until OnNavigatedFrom removes them; the instance
            // handles the events only while they exist.
            _eventAggregator.GetEvent<SetTaxParamsEvent>().Subscribe(SetTaxParams);
            _eventAggregator.GetEvent<ShowTaxParamsEvent>().Subscribe(ShowTaxParams);
        }

        private void ShowTaxParams(ShowTaxParamsEvent handledEvent)
        {
            // ToList builds a new list, so later flag toggles edit this view model's own list and
            // not the event's collection.
            _otherTaxesList = handledEvent.TaxParams.OtherTaxesTypes.ToList();
            // Setting EditableCompany already runs UpdateView; each flag setter then adds or
            // removes a value whose presence it has just read, so the refresh leaves the list
            // content as loaded.
            EditableCompany = handledEvent.Company;
            UpdateView();

            // Registered only after the flags have been loaded, so the refresh above happens
            // before any of the thirteen flags is handed to the change observer.
            handledEvent.ChangeObserver.Create(() => Transport);
            handledEvent.ChangeObserver.Create(() => Land);
            handledEvent.ChangeObserver.Create(() => Property);
            handledEvent.ChangeObserver.Create(() => Water);
            handledEvent.ChangeObserver.Create(() => AlcoholExcises);
            handledEvent.ChangeObserver.Create(() => GamblingBusiness);
            handledEvent.ChangeObserver.Create(() => Minerals);
            handledEvent.ChangeObserver.Create(() => Subsoil);
            handledEvent.ChangeObserver.Create(() => BelarusImport);
            handledEvent.ChangeObserver.Create(() => AlcoholReports);
            handledEvent.ChangeObserver.Create(() => InsuredRegister);
            handledEvent.ChangeObserver.Create(() => Biological);
            handledEvent.ChangeObserver.Create(() => NatureInfluence);
        }

        /// <summary>
        /// Normalises the list before publishing it: an empty selection becomes [None], and None is
        /// dropped once a real tax kind sits beside it. Example: loading [None] and then ticking
        /// Land gives [None, Land]; Count is 2 and None is present, so the list becomes [Land]. A
        /// lone [None] is left as it is.
        /// </summary>
        private void SetTaxParams(SetTaxParamsEvent handledEvent)
        {
            if (_otherTaxesList.Count == 0)
            {
                _otherTaxesList.Add(OtherTaxesEnum.None);
            }

            if (_otherTaxesList.Count > 1 && _otherTaxesList.Contains(OtherTaxesEnum.None))
            {
                // List.Remove drops only the first None, so a list holding None twice keeps one
                // copy.
                _otherTaxesList.Remove(OtherTaxesEnum.None);
            }

            handledEvent.TaxParams.OtherTaxesTypes = _otherTaxesList;
        }

        /// <summary>
        /// Stores the value, raises PropertyChanged, then adds the enum value when true or removes
        /// it when false; the twelve Set methods below share this shape. List.Remove of an absent
        /// value leaves the list unchanged, so setting a flag false twice is harmless.
        /// </summary>
        private void SetTransport(bool value)
        {
            _transport = value;
            RaisePropertyChanged(() => Transport);
            if (_transport)
            {
                _otherTaxesList.AddIfNotContains(OtherTaxesEnum.Transport);
            }
            else
            {
                _otherTaxesList.Remove(OtherTaxesEnum.Transport);
            }
        }

        private void SetLand(bool value)
        {
            _land = value;
            RaisePropertyChanged(() => Land);
            if (_land)
            {
                _otherTaxesList.AddIfNotContains(OtherTaxesEnum.Land);
            }
            else
            {
                _otherTaxesList.Remove(OtherTaxesEnum.Land);
            }
        }

        private void SetProperty(bool value)
        {
            _property = value;
            RaisePropertyChanged(() => Property);
            if (_property)
            {
                _otherTaxesList.AddIfNotContains(OtherTaxesEnum.Property);
            }
            else
            {
                _otherTaxesList.Remove(OtherTaxesEnum.Property);
            }
        }

        private void SetWater(bool value)
        {
            _water = value;
            RaisePropertyChanged(() => Water);
            if (_water)
            {
                _otherTaxesList.AddIfNotContains(OtherTaxesEnum.Water);
            }
            else
            {
                _otherTaxesList.Remove(OtherTaxesEnum.Water);
            }
        }

        private void SetAlcoholExcises(bool value)
        {
            _alcoholExcises = value;
            RaisePropertyChanged(() => AlcoholExcises);
            if (_alcoholExcises)
            {
                _otherTaxesList.AddIfNotContains(OtherTaxesEnum.AlcoholExcises);
            }
            else
            {
                _otherTaxesList.Remove(OtherTaxesEnum.AlcoholExcises);
            }
        }

        private void SetGamblingBusiness(bool value)
        {
            _gamblingBusiness = value;
            RaisePropertyChanged(() => GamblingBusiness);
            if (_gamblingBusiness)
            {
                _otherTaxesList.AddIfNotContains(OtherTaxesEnum.GamblingBusiness);
            }
            else
            {
                _otherTaxesList.Remove(OtherTaxesEnum.GamblingBusiness);
            }
        }

        private void SetMinerals(bool value)
        {
            _minerals = value;
            RaisePropertyChanged(() => Minerals);
            if (_minerals)
            {
                _otherTaxesList.AddIfNotContains(OtherTaxesEnum.Minerals);
            }
            else
            {
                _otherTaxesList.Remove(OtherTaxesEnum.Minerals);
            }
        }

        private void SetSubsoil(bool value)
        {
            _subsoil = value;
            RaisePropertyChanged(() => Subsoil);
            if (_subsoil)
            {
                _otherTaxesList.AddIfNotContains(OtherTaxesEnum.Subsoil);
            }
            else
            {
                _otherTaxesList.Remove(OtherTaxesEnum.Subsoil);
            }
        }

        private void SetBelarusImport(bool value)
        {
            _belarusImport = value;
            RaisePropertyChanged(() => BelarusImport);
            if (_belarusImport)
            {
                _otherTaxesList.AddIfNotContains(OtherTaxesEnum.BelarusImport);
            }
            else
            {
                _otherTaxesList.Remove(OtherTaxesEnum.BelarusImport);
            }
        }

        private void SetAlcoholReports(bool value)
        {
            _alcoholReports = value;
            RaisePropertyChanged(() => AlcoholReports);
            if (_alcoholReports)
            {
                _otherTaxesList.AddIfNotContains(OtherTaxesEnum.AlcoholReports);
            }
            else
            {
                _otherTaxesList.Remove(OtherTaxesEnum.AlcoholReports);
            }
        }

        private void SetInsuredRegister(bool value)
        {
            _insuredRegister = value;
            RaisePropertyChanged(() => InsuredRegister);
            if (_insuredRegister)
            {
                _otherTaxesList.AddIfNotContains(OtherTaxesEnum.InsuredRegister);
            }
            else
            {
                _otherTaxesList.Remove(OtherTaxesEnum.InsuredRegister);
            }
        }

        private void SetBiological(bool value)
        {
            _biological = value;
            RaisePropertyChanged(() => Biological);
            if (_biological)
            {
                _otherTaxesList.AddIfNotContains(OtherTaxesEnum.Biological);
            }
            else
            {
                _otherTaxesList.Remove(OtherTaxesEnum.Biological);
            }
        }

        private void SetNatureInfluence(bool value)
        {
            _natureInfluence = value;
            RaisePropertyChanged(() => NatureInfluence);
            if (_natureInfluence)
            {
                _otherTaxesList.AddIfNotContains(OtherTaxesEnum.NatureInfluence);
            }
            else
            {
                _otherTaxesList.Remove(OtherTaxesEnum.NatureInfluence);
            }
        }

        /// <summary>
        /// Pushes list membership into the flags through their setters, so each setter calls
        /// RaisePropertyChanged even when its value is unchanged. The order of assignments does not
        /// matter, since each setter touches only its own enum value.
        /// </summary>
        private void UpdateView()
        {
            Transport = _otherTaxesList.Contains(OtherTaxesEnum.Transport);
            Land = _otherTaxesList.Contains(OtherTaxesEnum.Land);
            Property = _otherTaxesList.Contains(OtherTaxesEnum.Property);
            Water = _otherTaxesList.Contains(OtherTaxesEnum.Water);
            AlcoholExcises = _otherTaxesList.Contains(OtherTaxesEnum.AlcoholExcises);
            GamblingBusiness = _otherTaxesList.Contains(OtherTaxesEnum.GamblingBusiness);
            Minerals = _otherTaxesList.Contains(OtherTaxesEnum.Minerals);
            Subsoil = _otherTaxesList.Contains(OtherTaxesEnum.Subsoil);
            BelarusImport = _otherTaxesList.Contains(OtherTaxesEnum.BelarusImport);
            AlcoholReports = _otherTaxesList.Contains(OtherTaxesEnum.AlcoholReports);
            InsuredRegister = _otherTaxesList.Contains(OtherTaxesEnum.InsuredRegister);
            Biological = _otherTaxesList.Contains(OtherTaxesEnum.Biological);
            NatureInfluence = _otherTaxesList.Contains(OtherTaxesEnum.NatureInfluence);
        }

        #region IRegionMemberLifetime

        /// <summary>
        /// False lets Prism remove this view from its region once it is deactivated instead of
        /// keeping it.
        /// </summary>
        public bool KeepAlive
        {
            get { return false; }
        }

        #endregion

        #region IConfirmNavigationRequest

        /// <summary>
        /// Always approves, so navigating away from this view is never held back.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            continuationCallback.Invoke(true);
        }

        /// <summary>
        /// Returning false makes Prism create a new view rather than reuse this instance for a
        /// navigation request.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return false;
        }

        #endregion

        #region INavigationAware

        /// <summary>
        /// Pairs with SubscribeEvents in the constructor: after this the instance stops handling
        /// SetTaxParamsEvent and ShowTaxParamsEvent, so a replaced view does not write its list
        /// into later events.
        /// </summary>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            _eventAggregator.GetEvent<SetTaxParamsEvent>().Unsubscribe(SetTaxParams);
            _eventAggregator.GetEvent<ShowTaxParamsEvent>().Unsubscribe(ShowTaxParams);
        }

        /// <summary>
        /// Nothing to load here; the selection arrives through ShowTaxParamsEvent instead.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
           
        }
        #endregion
    }
}
