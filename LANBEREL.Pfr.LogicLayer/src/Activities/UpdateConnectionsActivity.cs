/*
 * Checks, and in Update mode corrects, which PFR departments each connection is bound to. It
 * compares them with what the info service reports for the connection's registration number.
 * InnerRun takes the caller's connection list, or loads every available, non-archive connection,
 * then opens one info service proxy for the whole pass and walks the connections, counting each
 * mismatch in UpdatesCount. In Update mode a mismatch is saved in a read-write scope. A department
 * code that is unknown to the local database is fetched from the server and created by
 * CreateDepartmentFromServer. It uses an AddressBook certificate store that is opened on first
 * need and closed by InnerRun at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.InfoServiceProxy;
using LANBEREL.InfoServiceProxy.InfoService;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Pfr.LogicLayer.Utility;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Pfr.LogicLayer.Activities
{
    /// <summary>
    /// In CheckOnly mode it only reports and counts connections whose departments differ from the
    /// server; in Update mode it also saves the corrected departments.
    /// </summary>
    public class UpdateConnectionsActivity : UpdateActivity
    {
        private readonly IPfrUoWService _uowService;
        private readonly IPfrDalFacade _dalFacade;
        private readonly IWcfFactory _wcfFactory;
        private readonly IPfrSettingsService _settings;
        private readonly IPfrDepartmentUpdater _departmentUpdater;

        /// <summary>
        /// Connections to process. When this is still null at run time it is filled from the
        /// repository and then kept, so a later run reuses the same list instead of querying again.
        /// </summary>
        private IEnumerable<IConnection> _connectionsForUpdate;

        /// <summary>
        /// Registers the activity under the ConnectionParameters request name and the
        /// ConnectionParams group. It leaves the connection list null, so InnerRun loads it from
        /// the repository.
        /// </summary>
        public UpdateConnectionsActivity(UpdateMode mode,
                                         IPfrUoWService uowService,
                                         IPfrDalFacade dalFacade,
                                         IWcfFactory wcfFactory,
                                         IPfrSettingsService settings,
                                         IPfrDepartmentUpdater departmentUpdater)
            : base(StringValueAttribute.GetStringValueFrom(UpdateRequestNames.ConnectionParameters), mode, global::LANBEREL.Repository.Activities.Enums.UpdateActivityGroupName.ConnectionParams, UpdateRequestNames.ConnectionParameters)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
            _wcfFactory = wcfFactory;
            _settings = settings;
            _departmentUpdater = departmentUpdater;
        }

        /// <summary>
        /// Restricts the pass to the given connections, so InnerRun skips its repository query. A
        /// null argument behaves like the other constructor.
        /// </summary>
        public UpdateConnectionsActivity(UpdateMode mode,
                                         IPfrUoWService uowService,
                                         IPfrDalFacade dalFacade,
                                         IWcfFactory wcfFactory,
                                         IPfrSettingsService settings,
                                         IPfrDepartmentUpdater departmentUpdater,
                                         IEnumerable<IConnection> connectionsForUpdate)
            : this(mode, uowService, dalFacade, wcfFactory, settings, departmentUpdater)
        {
            _connectionsForUpdate = connectionsForUpdate;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            if (_connectionsForUpdate == null)
            {
                // ToList runs the query while the read-only scope is still open.
                using (_uowService.GetReadonlyScope())
                {
                    //получение всех текущих подключений
                    _connectionsForUpdate = _dalFacade.Repositories.ConnectionRepository.Query(new PfrConnectionQueryParam { IsAvailable = true, ForArchiveCompany = false }).ToList();
                }
            }
            // With no connections nothing is reported, no proxy is created and UpdatesCount stays
            // unchanged.
            if (_connectionsForUpdate.Any())
            {
                progress.ReportProgress(string.Format("ПФР. {0} параметров подключений...", UpdateMode == UpdateMode.CheckOnly ? "Проверка актуальности" : "Обновление"));

                // Shared by the lambda below and the finally block. It stays null unless a
                // department had to be created from the server, and only then is there a store to
                // close.
                X509Store store = null;

                //этот делегат используется, чтобы первый раз открыть store при встрече неизвестного ОПФР и последующих встречах не перезапрашивать store
                Func<X509Store> getStoreFunc = () =>
                {
                    if (store == null)
                    {
                        store = new X509Store("AddressBook", TORDALOR.Crypto.Properties.Settings.Default.StoreLocation);
                        store.Open(OpenFlags.ReadOnly);
                    }
                    return store;
                };

                // The finally closes the store even when a service call or
                // CreateDepartmentFromServer throws, and such an exception ends the whole pass.
                try
                {
                    // One proxy, built from the primary and alternative host and port settings,
                    // serves every connection check and every department fetch in the loop.
                    using (var infoServiceClient = _wcfFactory.CreateInfoServiceProxy(
                        _settings.PfrServerHost,
                        _settings.PfrServerPort,
                        _settings.PfrServerAlternativeHost,
                        _settings.PfrServerAlternativePort).Proxy)
                    {
                        //проходим по всем подключениям и каждое проверяем
                        for (int i = 0; i < _connectionsForUpdate.Count(); i++)
                        {
                            // Indexed access gives the 1-based position i + 1 that is reported
                            // together with the total count.
                            var connection = _connectionsForUpdate.ElementAt(i);

                            progress.ReportProgress(string.Format("ПФР. Обработка подключения {0} ({1} из {2})...", connection.RegistrationNumber, i + 1, _connectionsForUpdate.Count()));

                            var searchRegistersResult = infoServiceClient.SearchPfrAbonent(connection.RegistrationNumber);

                            // A null result, a null abonent list, or zero or several abonents
                            // skips the connection silently, without counting it as an update.
                            if (searchRegistersResult != null
                                && searchRegistersResult.Abonents != null
                                && searchRegistersResult.Abonents.Count() == 1)
                            {
                                var pfrAbonentInfo = searchRegistersResult.Abonents.First();

                                // There are four mismatch cases. The main code differs; the server
                                // has an additional code but the connection has none; the server
                                // has none but the connection has one; or both have one and they
                                // differ. An empty string counts as no additional code. Example:
                                // the server reports main A and an empty additional code, and the
                                // connection has main A and additional department B. Only the
                                // third case holds, so in Update mode the additional department is
                                // cleared and the main one is kept.
                                if (pfrAbonentInfo.DepartmentCode != connection.MainPfrDepartment.PFRCode
                                    || (!String.IsNullOrEmpty(pfrAbonentInfo.AdditionalDepartmentCode) && connection.AdditionalPfrDepartment == null)
                                    || (String.IsNullOrEmpty(pfrAbonentInfo.AdditionalDepartmentCode) && connection.AdditionalPfrDepartment != null)
                                    || (!String.IsNullOrEmpty(pfrAbonentInfo.AdditionalDepartmentCode) && (connection.AdditionalPfrDepartment != null) && (pfrAbonentInfo.AdditionalDepartmentCode != connection.AdditionalPfrDepartment.PFRCode)))
                                {
                                    progress.ReportProgress("ПФР. Найдены обновления органов ПФР для подключения.");
                                    // Counted in CheckOnly mode too, so there it is the number of
                                    // connections that would change.
                                    UpdatesCount++;
                                    if (UpdateMode == UpdateMode.Update)
                                    {
                                        progress.ReportProgress("ПФР. Применение обновлений...");
                                        // Each corrected connection is saved and committed in its
                                        // own read-write scope. CreateDepartmentFromServer opens
                                        // and commits a further scope while this one is still
                                        // open.
                                        using (var unitOfWorkScope = _uowService.GetReadWriteScope(false))
                                        {
                                            //если обнаружились изменения по основному ОПФР - то надо заменить ОПФР
                                            if (pfrAbonentInfo.DepartmentCode != connection.MainPfrDepartment.PFRCode)
                                            {
                                                //пытаемся найти ОПФР в текущей БД
                                                var department = _dalFacade.Repositories.PFRDepartmentRepository.Query(new PfrDepartmentQueryParam { RegNumber = pfrAbonentInfo.DepartmentCode }).FirstOrDefault();

                                                // если не удалось найти ОПФР в подразделениях, то берем информацию с сервера и создаем в БД
                                                if (department == null)
                                                {
                                                    // Reached only when the code is not in the local
                                                    // department table. This is where the certificate
                                                    // store may first be opened.
                                                    department = CreateDepartmentFromServer(pfrAbonentInfo.DepartmentCode, infoServiceClient, getStoreFunc);
                                                }

                                                // Assigned in memory; it reaches the database
                                                // through the Save below.
                                                connection.MainPfrDepartment = department;
                                            }

                                            //если обнаружились изменения по дополнительному ОПФР - то надо заменить ОПФР
                                            if (String.IsNullOrEmpty(pfrAbonentInfo.AdditionalDepartmentCode) && connection.AdditionalPfrDepartment != null)
                                            {
                                                // Covers the third mismatch case. The next block
                                                // covers the second and fourth, so at most one of
                                                // the two runs.
                                                connection.AdditionalPfrDepartment = null;
                                            }
                                            if ((!String.IsNullOrEmpty(pfrAbonentInfo.AdditionalDepartmentCode) && connection.AdditionalPfrDepartment == null) 
                                                || (!String.IsNullOrEmpty(pfrAbonentInfo.AdditionalDepartmentCode) && connection.AdditionalPfrDepartment != null && pfrAbonentInfo.AdditionalDepartmentCode != connection.AdditionalPfrDepartment.PFRCode))
                                            {
                                                //пытаемся найти ОПФР в текущей БД
                                                var department = _dalFacade.Repositories.PFRDepartmentRepository.Query(new PfrDepartmentQueryParam { RegNumber = pfrAbonentInfo.AdditionalDepartmentCode }).FirstOrDefault();

                                                // если не удалось найти ОПФР в подразделениях, то берем информацию с сервера и создаем в БД
                                                if (department == null)
                                                {
                                                    department = CreateDepartmentFromServer(pfrAbonentInfo.AdditionalDepartmentCode, infoServiceClient, getStoreFunc);
                                                }

                                                connection.AdditionalPfrDepartment = department;
                                            }

                                            // сохраняем изменения данных о подключении в текущей БД
                                            _dalFacade.Repositories.ConnectionRepository.Save(connection);

                                            // Commits the main and additional department changes
                                            // together with the saved connection.
                                            unitOfWorkScope.Commit();
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Reached only if every connection was handled without an exception.
                    progress.ReportProgress(UpdateMode == UpdateMode.CheckOnly
                                                ? "ПФР. Проверка актуальности параметров подключений завершена."
                                                : "ПФР. Обновление параметров подключений завершено.");
                }
                finally
                {
                    // Closes the store only if getStoreFunc ever opened it. Setting it to null
                    // leaves the captured variable without a reference to a closed store.
                    if (store != null)
                    {
                        store.Close();
                        store = null;
                    }
                }
            }
        }

        /// <summary>
        /// Создает ОПФР в текущей БД по данным с сервера
        /// </summary>
        private IPFRDepartment CreateDepartmentFromServer(string regNumber, InfoServiceClient infoClient, Func<X509Store> getStoreFunc)
        {
            // A null answer from the info service throws. The exception propagates out of InnerRun
            // and stops processing of the remaining connections.
            var departmentFromServer = infoClient.GetPFRInfo(regNumber);
            if (departmentFromServer == null)
            {
                throw new Exception(String.Format("Орган ПФР {0}, к которому привязано подключение, не найден на сервере", regNumber));
            }

            // The new department is committed in this scope before the caller assigns it to the
            // connection.
            using (var unitOfWorkScope = _uowService.GetReadWriteScope(false))
            {
                IPFRDepartment department = _dalFacade.Repositories.PFRDepartmentRepository.CreateNew().Done();
                // The identifier is a fresh Guid, and the registration number is the code the
                // server returned for the connection.
                department.Identifier = Guid.NewGuid();
                department.RegistrationNumber = regNumber;

                // The updater fills the remaining fields from the server data. It receives
                // getStoreFunc rather than a store, so it shares InnerRun's lazily opened store.
                _departmentUpdater.UpdateDepartmentFromServer(department, departmentFromServer, getStoreFunc);

                _dalFacade.Repositories.PFRDepartmentRepository.Save(department);

                unitOfWorkScope.Commit();

                return department;
            }
        }
    }
}
