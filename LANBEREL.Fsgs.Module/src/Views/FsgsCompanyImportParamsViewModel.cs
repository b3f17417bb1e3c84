/*
 * Lists the routes that the server knows for a company's CEO certificate and that are not yet
 * stored locally, and saves them one at a time or all together. Initialize queries the info
 * service by certificate thumbprint and reads the company's stored connections in a read-only
 * scope. It then adds an unsaved connection adapter to Routes for each new server entry, with a
 * placeholder department that holds only the code. HandleAdd and AddAll replace that placeholder
 * with a stored or newly created department, save in a read-write scope and publish
 * SyncCompletedEvent. Every change to Routes goes through the dispatcher's UI thread.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using LANBEREL.Infrastructure.Interface.Utility;
using TORDALOR.Utility.Misc;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Utility.MVVM;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Builders;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Activities;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.InfoServiceProxy.InfoService;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility;
using LANBEREL.Utility.WPF;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Fsgs.Module.Views
{
    internal class FsgsCompanyImportParamsViewModel :
        WithCommandsViewModel, IFsgsCompanyImportParamsViewModel
    {
        protected readonly IWcfFactory _wcfFactory;
        protected readonly IFsgsSettingsService _settings;
        protected readonly IFsgsDalFacade _dalFacade;
        protected readonly IFsgsUoWService _uowService;
        protected readonly IEventAggregator _eventAggregator;
        protected readonly IDispatcherService _dispatcherService;
        protected readonly IFsgsActivitiesSet _activities;

        public FsgsCompanyImportParamsViewModel(IWcfFactory wcfFactory, IFsgsSettingsService settings, IFsgsDalFacade dalFacade, IFsgsUoWService uowService, IEventAggregator eventAggregator, IDispatcherService dispatcherService, IFsgsActivitiesSet activities)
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

        #region Routes
        public ObservableCollection<IConnectionAdapter> Routes { get; } = new ObservableCollection<IConnectionAdapter>();
        #endregion

        public int RoutesCount => Routes.Count;

        public void Initialize(ICompany company)
        {
            // The proxy is built from the primary and alternative host and port settings and is
            // disposed once all routes have been built.
            using (var service = _wcfFactory.CreateInfoServiceProxy(_settings.ServerHost,
                                    _settings.ServerPort, _settings.ServerAlternativeHost, _settings.ServerAlternativePort))
            {
                var routesOnServer = service.Proxy.SearchFsgsAbonentByCert(company.CeoCertificateThumbprint);

                IEnumerable<IConnection> connections;
                using (_uowService.GetReadonlyScope())
                {
                    connections = _dalFacade.Repositories.ConnectionRepository.Query(new FsgsConnectionQueryParam()
                    {
                        CompanyIdentifiers = new[] { company.Identifier }
                    }).ToArray();
                }

                _dispatcherService.ExecuteInUIThread(() =>
                    Routes.Clear()
                );

                foreach (FsgsAbonentInfo route in routesOnServer.Abonents.ToArray())
                {
                    // A server entry is skipped when a stored connection has the same Okpo. For
                    // example, with stored A and B and server entries A and C, only C is offered.
                    // Duplicate entries within the server list are not filtered.
                    if(connections.Any(cr => cr.Okpo == route.Okpo))
                        continue;
                    using (_uowService.GetReadonlyScope())
                    {
                        // CreateNew only builds the entity in a read-only scope. This method never
                        // saves it; saving happens in HandleAdd or AddAll.
                        var newConnection = _dalFacade.Repositories.ConnectionRepository.CreateNew()
                        .ForCompany(company)
                        .Done();
                        newConnection.Email = route.Email;
                        newConnection.Okpo = route.Okpo;
                        // The placeholder department carries only the registration code. HandleAdd
                        // and AddAll resolve it through GetDepartmentWithCreate before saving.
                        newConnection.Department = GetEmptyDepartment(route.DepartmentCode); 
                        newConnection.DepartmentDivisionCode = route.DivisionCode;
                        _dispatcherService.ExecuteInUIThread(() => Routes.Add(new ConnectionAdapter(newConnection, true))
                        );
                    }
                }
            }
        }

        public void AddAll()
        {
            using (var scope = _uowService.GetReadWriteScope(false))
            {
                // Iterates over a snapshot of Routes. All saves share one read-write scope, which
                // is committed once after the loop. GetDepartmentWithCreate opens its own
                // read-only scope for each route.
                foreach (var newConnection in Routes.ToArray())
                {
                    newConnection.AdaptedItem.Department = GetDepartmentWithCreate(newConnection.AdaptedItem.Department.RegNumber);
                    _dalFacade.Repositories.ConnectionRepository.Save(newConnection.AdaptedItem);
                }
                scope.Commit();
            }

            _dispatcherService.ExecuteInUIThread(() =>
                {
                    // The event is published once, with the first route's company. Routes built by
                    // Initialize all belong to the company it was given.
                    if (Routes.Any())
                    {
                        _eventAggregator.GetEvent<SyncCompletedEvent>().Publish(Routes.First().AdaptedItem.Company);
                    }
                    Routes.Clear();
                }
            );
        }

        /// <summary>
        /// Builds an in-memory department whose only job is to carry the code until it is resolved
        /// on save.
        /// </summary>
        private IDepartment GetEmptyDepartment(string code)
        {
            var department = _dalFacade.Repositories.DepartmentRepository.CreateNew().Done();
            department.RegNumber = code;
            return department;
        }

        /// <summary>
        /// Returns the first department whose registration number matches. If there is none, it
        /// creates one with that number and runs the update-departments activity on it with a
        /// background progress report.
        /// </summary>
        private IDepartment GetDepartmentWithCreate(string code)
        {
            using (_uowService.GetReadonlyScope())
            {
                var department =
                    _dalFacade.Repositories.DepartmentRepository.Query(new FsgsDepartmentQueryParam()
                    {
                        RegNumber = code
                    }).FirstOrDefault();

                if (department == null)
                {
                    department = _dalFacade.Repositories.DepartmentRepository.CreateNew().Done();
                    department.RegNumber = code;
                    _activities.GetUpdateDepartmentsInfoActivity(department).Run(new ProgressReportBackground());
                }

                return department;
            }
        }

        private void ConfigureCommands()
        {
            // The command takes a row's adapter as its parameter, so each listed route can be
            // added on its own.
            Commands["AddCommand"] = new DelegateCommand<IConnectionAdapter>(HandleAdd);
        }

        private void HandleAdd(IConnectionAdapter route)
        {
            // The department is resolved before the read-write scope opens, because resolution
            // uses its own read-only scope.
            route.AdaptedItem.Department = GetDepartmentWithCreate(route.AdaptedItem.Department.RegNumber);
            using (var scope = _uowService.GetReadWriteScope(false))
            {
                _dalFacade.Repositories.ConnectionRepository.Save(route.AdaptedItem);
                scope.Commit();
            }

            _dispatcherService.ExecuteInUIThread(() =>
            {
                // Removing the saved route keeps it from being offered again. Unlike AddAll, this
                // publishes the event once for each added route.
                Routes.Remove(route);
                _eventAggregator.GetEvent<SyncCompletedEvent>().Publish(route.AdaptedItem.Company);
            }
            );
        }
    }
}
