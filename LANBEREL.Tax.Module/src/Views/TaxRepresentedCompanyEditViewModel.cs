/*
 * Loads or creates the tax connection of the company being edited and shows its routes as
 * TaxRouteAdapter items that edit the connection directly. Setup must run first: it fills
 * _editableConnection, rebuilds Routes on the UI thread and publishes Save and Validate so the
 * company card can call them. Route commands change the entity and Routes together.
 * ConnectionIsNeeded follows whether any route is left, and that decides whether Validate and Save
 * do anything.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.Module.Views.Utility;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Tax card of a company that reports through a representative: its routes and the power of
    /// attorney settings of its connection. Saving is handed to the company card through
    /// SetModuleEditingCompanyActionEvent.
    /// </summary>
    public class TaxRepresentedCompanyEditViewModel : WithCommandsViewModel, ITaxRepresentedCompanyEditViewModel
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly ITaxUoWService _uowService;
        private readonly ITaxDalFacade _dalFacade;
        private readonly IDispatcherService _dispatcherService;
        /// <summary>
        /// Set only in Setup; until then the procuration and code properties read false or null
        /// through their null checks.
        /// </summary>
        private IConnection _editableConnection;
        private bool _connectionIsNeeded;
        private bool _isCreateMode;
        private bool _showOneWindowTaxCode;

        public TaxRepresentedCompanyEditViewModel(IEventAggregator eventAggregator, ITaxUoWService uowService, ITaxDalFacade dalFacade, IDispatcherService dispatcherService)
        {
            _eventAggregator = eventAggregator;
            _uowService = uowService;
            _dalFacade = dalFacade;
            _dispatcherService = dispatcherService;
            Routes = new ObservableCollection<ITaxRouteAdapter>();
            ConfirmDeleteDialog = new UserDialogRequest();
            // Both commands run only outside read-only mode, and RemoveRoute also needs a route
            // adapter as its parameter.
            _commands["AddRoute"] = new DelegateCommand(AddRoute, () => !IsReadOnly);
            _commands["RemoveRoute"] = new DelegateCommand<ITaxRouteAdapter>(ConfirmRemoveRoute, r => r != null && !IsReadOnly);
        }

        public bool KeepAlive => false;

        public ObservableCollection<ITaxRouteAdapter> Routes { get; private set; }

        /// <summary>
        /// False until Setup has loaded a connection.
        /// </summary>
        public bool IsJuridical => _editableConnection != null && !_editableConnection.IsIndividual;

        public bool IsReadOnly { get; private set; }

        public UserDialogRequest ConfirmDeleteDialog { get; private set; }

        public bool ConnectionIsNeeded
        {
            get { return _connectionIsNeeded; }
            set { _connectionIsNeeded = value; RaisePropertyChanged(() => ConnectionIsNeeded); }
        }

        public bool IsCreateMode
        {
            get { return _isCreateMode; }
            set { _isCreateMode = value; RaisePropertyChanged(() => IsCreateMode); }
        }

        public bool ChangeProcurationRepresentativeAcordingRoute
        {
            get { return _editableConnection != null && _editableConnection.ChangeProcurationRepresentativeAcordingRoute; }
            set { _editableConnection.ChangeProcurationRepresentativeAcordingRoute = value; RaisePropertyChanged(() => ChangeProcurationRepresentativeAcordingRoute); }
        }

        public bool ChangeProcurationAcordingRoute
        {
            get { return _editableConnection != null && _editableConnection.ChangeProcurationAcordingRoute; }
            set { _editableConnection.ChangeProcurationAcordingRoute = value; RaisePropertyChanged(() => ChangeProcurationAcordingRoute); }
        }

        public bool UseProcurationForAllRoutes
        {
            get { return _editableConnection != null && _editableConnection.UseProcurationForAllRoutes; }
            set { _editableConnection.UseProcurationForAllRoutes = value; RaisePropertyChanged(() => UseProcurationForAllRoutes); }
        }

        public string OneWindowTaxCode
        {
            get { return _editableConnection?.OneWindowTaxCode; }
            set { _editableConnection.OneWindowTaxCode = value; RaisePropertyChanged(() => OneWindowTaxCode); }
        }

        public bool ShowOneWindowTaxCode
        {
            get { return _showOneWindowTaxCode; }
            set { _showOneWindowTaxCode = value; RaisePropertyChanged(() => ShowOneWindowTaxCode); }
        }

        public void Setup(CompanyForEditLoadedEvent parameters)
        {
            IsReadOnly = parameters.IsReadOnly;
            IsCreateMode = parameters.WorkMode == WorkMode.Create;
            using (_uowService.GetScope())
            {
                // The lookup runs inside a unit-of-work scope and takes the first connection that
                // matches the company identifier.
                _editableConnection = _dalFacade.Repositories.ConnectionRepository
                    .Query(new ConnectionQueryParam { CompanyIdentifier = parameters.Company.Identifier })
                    .FirstOrDefault();
                // A company without a connection gets a new one, and the card switches to create
                // mode even when it was opened for editing.
                if (_editableConnection == null)
                {
                    _editableConnection = _dalFacade.Repositories.ConnectionRepository.CreateNew().ForCompany(parameters.Company).Done();
                    IsCreateMode = true;
                }
            }
            // The company object from the event is assigned to the found and the new connection
            // alike, after the scope has ended.
            _editableConnection.Company = parameters.Company;

            // Routes is bound to the view, so it is rebuilt through the dispatcher; each adapter
            // gets the card's main KPP callback and UnSetIsMain.
            _dispatcherService.ExecuteInUIThread(() =>
            {
                Routes.Clear();
                foreach (var route in _editableConnection.Routes)
                    Routes.Add(new TaxRouteAdapter(route, IsJuridical, !IsReadOnly, parameters.OnMainKppChanged, UnSetIsMain));
                // Example: a connection with two routes sets this to true; one with none leaves it
                // false, and Validate and Save then do nothing.
                ConnectionIsNeeded = Routes.Any();
                ShowOneWindowTaxCode = !string.IsNullOrEmpty(_editableConnection.OneWindowTaxCode);
                // These properties either lack a notifying setter or read through
                // _editableConnection, which has just been replaced, so the view is told to read
                // them again.
                RaisePropertyChanged(() => IsReadOnly);
                RaisePropertyChanged(() => IsJuridical);
                RaisePropertyChanged(() => ChangeProcurationAcordingRoute);
                RaisePropertyChanged(() => ChangeProcurationRepresentativeAcordingRoute);
                RaisePropertyChanged(() => UseProcurationForAllRoutes);
                RaisePropertyChanged(() => OneWindowTaxCode);
            });

            // The company card receives this module's save and validation actions.
            _eventAggregator.GetEvent<SetModuleEditingCompanyActionEvent>().Publish(new SetModuleEditingCompanyActionEvent
            {
                ModuleType = ModuleType.Tax,
                SaveAction = Save,
                Validation = Validate
            });
        }

        private void AddRoute()
        {
            // The new route starts with empty strings. Its adapter is always editable, since the
            // command runs only outside read-only mode, and it gets no main KPP callback.
            var route = _editableConnection.AddRoute(string.Empty, string.Empty);
            Routes.Add(new TaxRouteAdapter(route, IsJuridical, true, null, UnSetIsMain));
            ConnectionIsNeeded = true;
        }

        private void ConfirmRemoveRoute(ITaxRouteAdapter adapter)
        {
            // Removal waits for the dialog: Cancel does nothing, and OK calls RemoveRoute with the
            // same adapter.
            ConfirmDeleteDialog.Raise(
                CommandInfo.GetInfo("utility:CancelCommand", () => { }),
                CommandInfo.GetInfo("utility:OKCommand", () => RemoveRoute(adapter)));
        }

        private void RemoveRoute(ITaxRouteAdapter adapter)
        {
            // The entity and the collection change together, and removing the last route turns
            // ConnectionIsNeeded off.
            _editableConnection.RemoveRoute(adapter.AdaptedItem);
            Routes.Remove(adapter);
            ConnectionIsNeeded = Routes.Any();
        }

        /// <summary>
        /// Called by an adapter that has just become main. The others are set to false, which
        /// triggers no further callback, so there is no loop.
        /// </summary>
        private void UnSetIsMain(ITaxRouteAdapter mainRoute)
        {
            foreach (var route in Routes.Where(r => !ReferenceEquals(r, mainRoute) && r.IsMain))
                route.IsMain = false;
        }

        /// <summary>
        /// Returns null when no route exists, since there is nothing to check; otherwise it returns
        /// true only if every route passes.
        /// </summary>
        private bool? Validate()
        {
            if (!ConnectionIsNeeded)
                return null;
            bool valid = true;
            foreach (var route in Routes)
            {
                // route.Validate clears old errors; for a failing route, each message is stored
                // under its key so the matching field shows it.
                var results = route.Validate();
                if (!results.IsValid)
                {
                    valid = false;
                    foreach (var result in results)
                        route.Errorinfo[result.Key] = result.Message;
                }
                // Raised for valid routes too, so errors that route.Validate cleared also vanish
                // from the view.
                route.RaiseChanged();
            }
            return valid;
        }

        private void Save()
        {
            // With no routes the connection is not written at all; otherwise it is saved and
            // committed in its own scope.
            if (!ConnectionIsNeeded)
                return;
            using (var scope = _uowService.GetScope())
            {
                _dalFacade.Repositories.ConnectionRepository.Save(_editableConnection);
                scope.Commit();
            }
        }
    }
}
