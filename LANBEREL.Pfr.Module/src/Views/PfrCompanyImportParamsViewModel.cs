/*
 * Offers routes that the remote PFR info service finds for a company's CEO certificate and that
 * the company does not yet have as stored connections, then saves them one at a time or all at
 * once. Initialize builds new connections with placeholder departments that carry only a code, and
 * fills Routes on the UI thread. Before saving, UpdateDepartments swaps each placeholder for a
 * stored department with the same code, creating one when none exists. After saving, the routes
 * are removed and SyncCompletedEvent is published with the company.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Repositories;
using LANBEREL.Pfr.LogicLayer.Activities;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Pfr.Module.Views
{
    internal class PfrCompanyImportParamsViewModel : WithCommandsViewModel, IPfrCompanyImportParamsViewModel
    {
        #region Fields

        protected readonly IWcfFactory _wcfFactory;
        protected readonly IPfrSettingsService _settings;
        protected readonly IPfrDalFacade _dalFacade;
        protected readonly IPfrUoWService _uowService;
        protected readonly IEventAggregator _eventAggregator;
        protected readonly IDispatcherService _dispatcherService;  
        protected readonly IPfrActivitiesSet _activities;

        #endregion

        #region Properties

        /// <summary>
        /// Every change to Routes in this class goes through ExecuteInUIThread.
        /// </summary>
        public ObservableCollection<IConnectionAdapter> Routes { get; } = new ObservableCollection<IConnectionAdapter>();

        #endregion

        public PfrCompanyImportParamsViewModel(IWcfFactory wcfFactory, IPfrSettingsService settings, IPfrDalFacade dalFacade, 
            IPfrUoWService uowService, IEventAggregator eventAggregator, IDispatcherService dispatcherService, IPfrActivitiesSet activities)
        {
            _wcfFactory = wcfFactory;
            _settings = settings;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _eventAggregator = eventAggregator;
            _dispatcherService = dispatcherService;
            _activities = activities;

            ConfigureCommands();
        }

        /// <summary>
        /// Derived from Routes with no notification of its own; only HandleAdd raises it, after
        /// removing a route.
        /// </summary>
        public int RoutesCount => Routes.Count;

        public void Initialize(ICompany company)
        {
            // Both the main and the alternative host and port from settings go to the factory. The
            // proxy is disposed when the method ends.
            using (var wcfProxy = _wcfFactory.CreateInfoServiceProxy(_settings.PfrServerHost, _settings.PfrServerPort, _settings.PfrServerAlternativeHost, _settings.PfrServerAlternativePort))
            {
                // Abonents are looked up by the thumbprint of the company CEO's certificate.
                var searchResult = wcfProxy.Proxy.SearchPfrAbonentByCert(company.CeoCertificateThumbprint);
                IConnection[] allConnections;

                // The company's existing connections are read in a read-only scope that closes
                // before any new entity is created.
                using (_uowService.GetReadonlyScope())
                {
                    var repo = _dalFacade.Repositories.ConnectionRepository;
                    allConnections = repo.Query(new PfrConnectionQueryParam { CompanyIdentifier = company.Identifier }).ToArray();
                }

                // Clearing first makes a repeated Initialize replace the list rather than append
                // to it.
                _dispatcherService.ExecuteInUIThread(() => Routes.Clear());
            
                foreach (var route in searchResult.Abonents.ToArray())
                {
                    // Abonents whose registration number exactly equals that of a stored
                    // connection are skipped. For example, if two abonents come back and one
                    // number is already stored, only one route is added.
                    if (allConnections.Any(cr => cr.RegistrationNumber == route.RegNumber))
                        continue;

                    var newConnection = _dalFacade.Repositories.ConnectionRepository.CreateNew().ForCompany(company).Done();
                    newConnection.Email = route.Email;
                    newConnection.RegistrationNumber = route.RegNumber;
                    // This placeholder holds only the department code; UpdateDepartments replaces
                    // it before the connection is saved.
                    newConnection.MainPfrDepartment = GetEmptyDepartment(route.DepartmentCode);

                    // A null or empty additional code leaves AdditionalPfrDepartment unset, which
                    // UpdateDepartments checks for.
                    if (!string.IsNullOrEmpty(route.AdditionalDepartmentCode))
                    {
                        newConnection.AdditionalPfrDepartment = GetEmptyDepartment(route.AdditionalDepartmentCode);
                    }

                    // isEmptyCreated is false, so the adapter captures the number and department
                    // code just set as its unmodified baseline.
                    _dispatcherService.ExecuteInUIThread(() => Routes.Add(new ConnectionAdapter(newConnection, false)));
                }
            }
        }

        public void AddAll()
        {
            // All routes are saved in one read-write scope with a single commit at the end.
            using (var uow = _uowService.GetReadWriteScope(false))
            {
                // Iterates over a snapshot copy of Routes.
                foreach (var route in Routes.ToArray())
                {
                    UpdateDepartments(route);
                    _dalFacade.Repositories.ConnectionRepository.Save(route.AdaptedItem);
                }

                uow.Commit();
            }

            _dispatcherService.ExecuteInUIThread(() =>
            {
                if (Routes.Any())
                {
                    // The event is published once, with the company of the first route; routes
                    // filled by Initialize all belong to the company passed to it.
                    _eventAggregator.GetEvent<SyncCompletedEvent>().Publish(Routes.First().AdaptedItem.Company);
                }

                Routes.Clear();
            });
        }

        private IPFRDepartment GetEmptyDepartment(string code)
        {
            var result = _dalFacade.Repositories.PFRDepartmentRepository.CreateNew().Done();
            result.RegistrationNumber = code;

            return result;
        }

        /// <summary>
        /// Returns the first stored department with the given code. When none is found, it creates
        /// one with that code and runs the update-departments activity on it with a background
        /// progress report before returning it.
        /// </summary>
        private IPFRDepartment GetDepartmentWithCreate(string code)
        {
            using (_uowService.GetReadonlyScope())
            {
                var department = _dalFacade.Repositories.PFRDepartmentRepository.Query(new PfrDepartmentQueryParam { RegNumber = code }).FirstOrDefault();

                if (department == null)
                {
                    department = _dalFacade.Repositories.PFRDepartmentRepository.CreateNew().Done();
                    department.RegistrationNumber = code;

                    _activities.GetUpdateDepartmentsActivity(UpdateMode.Update, () => new[] {department}).Run(new ProgressReportBackground());
                }

                return department;
            }
        }

        private void ConfigureCommands()
        {
            Commands["AddCommand"] = new DelegateCommand<IConnectionAdapter>(HandleAdd);
        }

        private void HandleAdd(IConnectionAdapter route)
        {
            // Departments are resolved first, in their own read-only scopes, so the read-write
            // scope below covers only saving this connection.
            UpdateDepartments(route);

            using (var uow = _uowService.GetReadWriteScope(false))
            {
                _dalFacade.Repositories.ConnectionRepository.Save(route.AdaptedItem);
                uow.Commit();
            }

            _dispatcherService.ExecuteInUIThread(() =>
            { 
                // Removing the route, publishing the event and notifying RoutesCount all run on
                // the UI thread after the commit.
                Routes.Remove(route);
                _eventAggregator.GetEvent<SyncCompletedEvent>().Publish(route.AdaptedItem.Company);
                RaisePropertyChanged(() => RoutesCount);
            });
        }

        private void UpdateDepartments(IConnectionAdapter route)
        {
            // Precondition: MainPfrDepartment must be non-null, because its code is read directly.
            route.AdaptedItem.MainPfrDepartment = GetDepartmentWithCreate(route.AdaptedItem.MainPfrDepartment.RegistrationNumber);

            // The additional department is optional; it stays null when Initialize had no code for
            // it.
            if (route.AdaptedItem.AdditionalPfrDepartment != null)
            {
                route.AdaptedItem.AdditionalPfrDepartment = GetDepartmentWithCreate(route.AdaptedItem.AdditionalPfrDepartment.RegistrationNumber);
            }
        }
    }
}
