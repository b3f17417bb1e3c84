/*
 * Checks each FSGS connection's department binding against what the info server reports for its
 * OKPO, counts the connections that differ, and in Update mode rebinds them, creating missing
 * departments from server data. InnerRun loads the available non-archive connections when none
 * were passed in. It then opens one info-service client for the whole loop and compares the
 * server's department code and division code with the local ones for every connection that has
 * exactly one server match. CreateDepartmentFromServer is called only from the Update branch. It
 * saves a new department in its own read-write scope and adds the server's certificates to the
 * "AddressBook" store, which InnerRun opens lazily through a shared closure and closes in its
 * finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using PFRInfo = LANBEREL.InfoServiceProxy.InfoService.PFRInfo;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.InfoServiceProxy.InfoService;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Activities.Enums;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Reflection;
using LANBEREL.Fsgs.DAL.Builders;
using LANBEREL.Fsgs.DAL.Enums;
using TORDALOR.Crypto.Services.CertificateProviders;
using LANBEREL.Fsgs.DAL.Facade;
namespace LANBEREL.Fsgs.LogicLayer.Activities
{
    /// <summary>
    /// Деятельность, выполняющая обновление параметров подключения в регионах
    /// </summary>
    public class UpdateConnectionsActivity : UpdateActivity
    {
        /// <summary>
        /// Провайдер к БД ФСГС
        /// </summary>
        private readonly IFsgsUoWService _uowService;
        /// <summary>
        /// Gives access to the connection and department repositories; every query and save here
        /// runs inside a scope taken from _uowService.
        /// </summary>
        private readonly IFsgsDalFacade _dalFacade;
        /// <summary>
        /// Фабрика клиентов служб WCF
        /// </summary>
        private readonly IWcfFactory _wcfFactory;
        /// <summary>
        /// Настройки
        /// </summary>
        private readonly IFsgsSettingsService _settings;
        /// <summary>
        /// Список подключений, получателей обновления
        /// </summary>
        private IEnumerable<IConnection> _connectionsForUpdate;
        /// <summary>
        /// Деятельность, выполняющая обновление сведений о подключениях
        /// </summary>
        /// <param name="mode">Режим обновления</param>
        /// <param name="uowService">Провайдер к БД ФСГС</param>
        /// <param name="wcfFactory">Фабрика клиентов служб WCF</param>
        /// <param name="settings">Настройки</param>
        public UpdateConnectionsActivity(UpdateMode mode, IFsgsUoWService uowService, IFsgsDalFacade dalFacade, IWcfFactory wcfFactory, IFsgsSettingsService settings)
            : base(UpdateRequestNames.UpdateDepartments.GetStringValueFrom(), mode, UpdateActivityGroupName.Dictionaries, UpdateRequestNames.UpdateDepartments)
        {
            // The five-argument constructor leaves _connectionsForUpdate null, which makes
            // InnerRun load the connections itself.
            _uowService = uowService;
            _dalFacade = dalFacade;
            _wcfFactory = wcfFactory;
            _settings = settings;
        }

        /// <summary>
        /// Выполнить деятельность с заранее указанным списком подключений-получателей обновления.
        /// Если список пуст, то обновление будет выполняться только для противоречивых подключений.
        /// </summary>
        /// <param name="mode">Режим обновления</param>
        /// <param name="uowService">Провайдер к БД ФСГС</param>
        /// <param name="wcfFactory">Фабрика клиентов служб WCF</param>
        /// <param name="settings">Настройки</param>
        /// <param name="connectionsForUpdate">Список подключений, получателей обновления</param>
        public UpdateConnectionsActivity(UpdateMode mode, IFsgsUoWService uowService, IFsgsDalFacade dalFacade, IWcfFactory wcfFactory, IFsgsSettingsService settings, IEnumerable<IConnection> connectionsForUpdate)
            : this(mode, uowService, dalFacade, wcfFactory, settings)
        {
            // A non-null list is used as given and no database query is made; an empty list means
            // InnerRun reports nothing and processes nothing.
            this._connectionsForUpdate = connectionsForUpdate;
        }

        /// <summary>
        /// Выполнить деятельность
        /// </summary>
        /// <param name="progress">Сервис отчета о ходе выполнения</param>
        protected override void InnerRun(IProgressReport progress)
        {
            // The query result is materialised with ToList inside the read-only scope, so the
            // later Count and ElementAt calls work on an in-memory list rather than on the
            // disposed scope.
            if (this._connectionsForUpdate == null)
            {
                using (this._uowService.GetReadonlyScope())
                {
                    this._connectionsForUpdate = this._dalFacade.Repositories.ConnectionRepository.Query(new FsgsConnectionQueryParam
                    {
                        IsAvailable = true,
                        ForArchiveCompany = false // не для архивной компании
                    }).ToList();
                }
            }

            // With no connections there are no progress messages, no server client and no
            // certificate store.
            if (this._connectionsForUpdate.Any())
            {
                progress.ReportProgress(String.Format("ФСГС. {0} параметров подключений...",
                    this.UpdateMode == UpdateMode.CheckOnly ? "Проверка актуальности" : "Обновление"));
                // The store is captured by the lambda and shared with the finally block. It is
                // created and opened ReadWrite on the first call only, and the only caller is the
                // certificate step of CreateDepartmentFromServer, so a run that creates no
                // department never opens it.
                X509Store store = null;
                Func<X509Store> getStoreFunc = () =>
                {
                    if (store == null)
                    {
                        // The store location comes from the crypto library's settings rather than
                        // from this activity's settings.
                        store = new X509Store("AddressBook", TORDALOR.Crypto.Properties.Settings.Default.StoreLocation);
                        store.Open(OpenFlags.ReadWrite);
                    }
                    return store;
                };
                try
                {
                    // A single proxy, built from the primary and alternative host and port, serves
                    // every connection and is disposed by the using block that follows.
                    var client = this._wcfFactory
                            .CreateInfoServiceProxy(this._settings.ServerHost,
                                                    this._settings.ServerPort,
                                                    this._settings.ServerAlternativeHost,
                                                    this._settings.ServerAlternativePort)
                            .Proxy;

                    using (client)
                    {
                        // For a List, Count() and ElementAt(index) use the list's count and
                        // indexer; for any other enumerable passed to the constructor, each call
                        // enumerates it again.
                        for (int index = 0; index < this._connectionsForUpdate.Count(); index++)
                        {
                            var connection = this._connectionsForUpdate.ElementAt(index);

                            progress.ReportProgress(String.Format("ФСГС. Обработка подключения {0} ({1} из {2})...",
                                connection.Okpo,
                                index + 1,
                                this._connectionsForUpdate.Count()));

                            // A null result, a null Abonents collection, or zero or several
                            // matches leave the connection unchanged and uncounted.
                            var searchResult = client.SearchFsgsAbonent(connection.Okpo);
                            // Подключение зарегистрировано на сервере ЕЭТАЛОН-ФСГС и определено ровно 1 подключение
                            if (searchResult != null && searchResult.Abonents != null && searchResult.Abonents.Count() == 1)
                            {
                                var foundConnection = searchResult.Abonents.First();
                                // если найдены противоречия с подключением, которое в базе, то вносим коррективы
                                if (foundConnection.DepartmentCode != connection.Department?.RegNumber //регистрационный номер филиала отличается
                                    || ((!String.IsNullOrEmpty(foundConnection.DepartmentCode) && connection.Department?.RegNumber == null)        //или у найденного в наличии, а в текущем нет
                                    || (String.IsNullOrEmpty(foundConnection.DepartmentCode) && connection.Department?.RegNumber != null)     // или наоборот
                                    || (!String.IsNullOrEmpty(foundConnection.DepartmentCode) && connection.Department?.RegNumber != null    // если они не пустые как в найденном, так и в текущем
                                        && foundConnection.DepartmentCode != connection.Department?.RegNumber))                              // но отличаются между собой
                                    || foundConnection.DivisionCode != connection.DepartmentDivisionCode)                                   // или код подразделения филиала отличается
                                {
                                    // UpdatesCount grows in CheckOnly mode as well, so it equals
                                    // the number of connections that differ from the server,
                                    // whatever the mode.
                                    progress.ReportProgress("ФСГС. Найдены обновления органов ФСГС для подключения.");
                                    this.UpdatesCount++;
                                    if (this.UpdateMode == UpdateMode.Update)
                                    {
                                        progress.ReportProgress("ФСГС. Применение обновлений...");

                                        // Each differing connection gets its own read-write scope
                                        // and its own commit.
                                        using (var unitOfWorkScope = this._uowService.GetReadWriteScope(false))
                                        {
                                            // A department missing locally is created from server
                                            // data before it is bound; a null or empty code from
                                            // the server skips this path.
                                            if (!String.IsNullOrEmpty(foundConnection.DepartmentCode) && foundConnection.DepartmentCode != connection.Department?.RegNumber)
                                            {
                                                // The department is looked up by the server's
                                                // registration number; if several match,
                                                // FirstOrDefault takes the first.
                                                var department = this._dalFacade.Repositories.DepartmentRepository.Query(new FsgsDepartmentQueryParam
                                                {
                                                    RegNumber = foundConnection.DepartmentCode                                                    
                                                }).FirstOrDefault();

                                                if (department == null)
                                                {
                                                    // CreateDepartmentFromServer opens a nested
                                                    // read-write scope and throws when the server has no
                                                    // info for the code. The exception leaves InnerRun
                                                    // through the using blocks and the finally that
                                                    // closes the store.
                                                    department = this.CreateDepartmentFromServer(foundConnection.DepartmentCode, client, getStoreFunc);
                                                }
                                                connection.Department = department;
                                                // The division code is taken together with the
                                                // department, so the later division check finds them
                                                // equal.
                                                connection.DepartmentDivisionCode = foundConnection.DivisionCode;
                                            }
                                            // If the server has no department for this connection,
                                            // the local binding is cleared.
                                            if (String.IsNullOrEmpty(foundConnection.DepartmentCode) && connection.Department?.RegNumber != null)
                                            {
                                                // Only the department is cleared here; the division
                                                // code is brought into line by the division check
                                                // that follows.
                                                connection.Department = null;
                                            }
                                            // For a non-empty server code that still differs from
                                            // the bound department's RegNumber, the department is
                                            // looked up or created again and bound, exactly as in
                                            // the first block.
                                            if ((!String.IsNullOrEmpty(foundConnection.DepartmentCode) && connection.Department.RegNumber == null)
                                                || (!String.IsNullOrEmpty(foundConnection.DepartmentCode) && connection.Department.RegNumber != null
                                                    && foundConnection.DepartmentCode != connection.Department.RegNumber))
                                            {
                                                var department = this._dalFacade.Repositories.DepartmentRepository.Query(new FsgsDepartmentQueryParam
                                                {
                                                    RegNumber = foundConnection.DepartmentCode
                                                }).FirstOrDefault();

                                                if (department == null)
                                                {
                                                    department = this.CreateDepartmentFromServer(foundConnection.DepartmentCode, client, getStoreFunc);
                                                }
                                                connection.Department = department;
                                                // задаем код подразделения из найденного на сервере
                                                connection.DepartmentDivisionCode = foundConnection.DivisionCode;
                                            }
                                            // This step alone handles a department that matches
                                            // while the division differs, as in the "01"/"02"
                                            // example above.
                                            if (foundConnection.DivisionCode != connection.DepartmentDivisionCode)
                                            {
                                                // задаем код подразделения из найденного на сервере
                                                connection.DepartmentDivisionCode = foundConnection.DivisionCode;
                                            }
                                            // сохраняем
                                            this._dalFacade.Repositories.ConnectionRepository.Save(connection);                                            
                                            // The connection is saved and committed even when only
                                            // one of the steps above changed it.
                                            unitOfWorkScope.Commit();
                                        }
                                    }
                                }
                            }

                        }

                    }

                    // The closing message is reported even when no connection differed; the count
                    // is left in UpdatesCount.
                    progress.ReportProgress(this.UpdateMode == UpdateMode.CheckOnly
                                                ? "ФСГС. Проверка актуальности параметров подключений завершена."
                                                : "ФСГС. Обновление параметров подключений завершено.");
                }
                finally
                {
                    // The store is closed only if the lambda opened it, and the captured variable
                    // is reset to null.
                    if (store != null)
                    {
                        store.Close();
                        store = null;
                    }
                }
                
            }

        }

        /// <summary>
        /// Метод создания нового филиала по коду из данных, полученных с севера
        /// </summary>
        /// <param name="regNumber">Регистрационный номер филиала ФСГС</param>
        /// <param name="infoClient">Клиент для сервиса получения информации</param>
        private IDepartment CreateDepartmentFromServer(string regNumber, InfoServiceClient infoClient, Func<X509Store> getStoreFunc)
        {
            // A null answer throws a plain Exception that is not caught in this class, so it ends
            // InnerRun for all remaining connections.
            var info = infoClient.GetFsgsInfo(regNumber);
            if (info == null)
            {
                throw new Exception($"Орган ФСГС {regNumber}, к которому привязано подключение, не найден на сервере");
            }
            // This scope is nested inside the caller's per-connection scope, and the new
            // department is committed here before the connection that refers to it is saved.
            using (var uwScope = _uowService.GetReadWriteScope(false))
            {
                var department = _dalFacade.Repositories.DepartmentRepository.CreateNew().Done();
                department.Identifier = Guid.NewGuid();
                department.RegNumber = regNumber;
                department.Email = info.Email;
                // The name is set to the registration number; no name from the server info is read
                // here.
                department.Name = department.RegNumber;
                department.TimeZone = info.TimeZone;
                // The server's enum is converted through int, so values map by number, not by
                // name.
                department.PackageVersion = (PackageVersion) (int) info.PackageVersion;
                department.WorkMode = info.Flags;
                if (info.Certificates != null)
                {
                    // Select is deferred: the store lookups and additions run only when
                    // AddCertificates enumerates the sequence, not at this line.
                    department.AddCertificates(info.Certificates
                        .Select(c =>
                        {
                            var certificate = new X509Certificate2(c);
                            var store = getStoreFunc();
                            // A certificate is added only if none with the same thumbprint is
                            // already there; validOnly is false, so expired or untrusted copies
                            // also count as present.
                            if (store.Certificates.Find(X509FindType.FindByThumbprint, certificate.Thumbprint,
                                false).Count == 0)
                            {
                                store.Add(certificate);
                            }
                            return certificate;
                        }));
                }
                else
                {
                    // An empty array is passed when the server sends no certificates.
                    department.AddCertificates(new X509Certificate2[0]);
                }

                this._dalFacade.Repositories.DepartmentRepository.Save(department);

                uwScope.Commit();
                return department;
            }
        }
    }
}
