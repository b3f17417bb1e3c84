/*
 * Refreshes stored FSGS department details from the info server while holding a time-limited
 * update lock of type FsgsConnectionParams. InnerRun first takes the lock in the infrastructure
 * database and halts if it cannot. It then returns early if there is no available non-archive
 * connection, opens the info client and loads either every department or the single one given to
 * the constructor. For each department the client's UpdateDepartmentInfo is called in the current
 * mode and the department is saved, with changes counted only in CheckOnly mode. All department
 * saves share one ReadCommitted scope committed after the loop, and the finally block releases the
 * lock whenever lockEntity is non-null.
 */
using System.Collections.Generic;
using System.Linq;
using TORDALOR.FSGS.LogicLayer.Interfaces;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Resources.Fsgs;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Activities.Enums;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Reflection;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.DAL.Builders;
using TORDALOR.FSGS.DAL.Enums;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.UnitOfWork;
using TORDALOR.Crypto.Services.CertificateProviders;
using TORDALOR.Crypto.Services.CertificateSignatureProviders.PrivateKey;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Utility.Crypto;
namespace LANBEREL.Fsgs.LogicLayer.Activities
{
    /// <summary>
    /// Деятельность по обновлению сведений о филиале(ах) ФСГС
    /// </summary>
    public class UpdateDepartmentsInfoActivity : UpdateActivity
    {
        /// <summary>
        /// Время жизни параметров подключений ФСГС на сервере, секунд
        /// </summary>
        public const int FsgsConnectionParamsLifetime_Seconds = 300;

        /// <summary>
        /// Провайдер к сервису настроек
        /// </summary>
        private IFsgsSettingsService _settingsService;
        /// <summary>
        /// Репозиторий клиентов сервисов
        /// </summary>
        private IClientsRepository _clientsRepository;
        /// <summary>
        /// Провайдер к БД ФСГС
        /// </summary>
        private IFsgsUoWService _uowService;
        /// <summary>
        /// Repository access for connections and departments; its calls run in scopes taken from
        /// _uowService.
        /// </summary>
        private IFsgsDalFacade _dalFacade;
        /// <summary>
        /// Scopes on the infrastructure database; they are used only to take and release the update
        /// lock, separately from the FSGS database scopes.
        /// </summary>
        private IInfrastructureUoWService _uowInfrastructureService;
        /// <summary>
        /// Takes and releases the FsgsConnectionParams lock that keeps two runs of this update from
        /// overlapping.
        /// </summary>
        private IUpdateLockRepository _updateLockRepository;
        /// <summary>
        /// Филиал ФСГС, для которого выполняется обновление
        /// </summary>
        private readonly IDepartment _departments;

        ///<summary>
        /// Инициализация деятельности по обновлению сведений филиалов ФСГС
        /// </summary>
        /// <param name="mode">Режим обновлении</param>
        /// <param name="settingsService">Провайдер к сервису настроек</param>
        /// <param name="clientsRepository">Репозиторий клиентов сервисов</param>
        /// <param name="uowService">Провайдер к БД ФСГС</param>
        /// <param name="updateLockRepository">Репозиторий блоировок обновления</param>
        public UpdateDepartmentsInfoActivity(UpdateMode mode,
                                             IFsgsSettingsService settingsService,
                                             IClientsRepository clientsRepository,
                                             IFsgsUoWService uowService,
                                             IFsgsDalFacade dalFacade,
                                             IInfrastructureUoWService uowInfrastructureService,
                                             IUpdateLockRepository updateLockRepository)
            : base(UpdateRequestNames.UpdateDepartments.GetStringValueFrom(), mode, UpdateActivityGroupName.Dictionaries, UpdateRequestNames.UpdateDepartments)
        {
            _settingsService = settingsService;
            _clientsRepository = clientsRepository;
            _uowService = uowService;
            _dalFacade = dalFacade;
            _uowInfrastructureService = uowInfrastructureService;
            _updateLockRepository = updateLockRepository;
        }

        /// <summary>
        /// Инициализация деятельности по обновлению сведений филиала ФСГС
        /// </summary>
        /// <param name="mode">Режим обновлении</param>
        /// <param name="settingsService">Провайдер к сервису настроек</param>
        /// <param name="clientsRepository">Репозиторий клиентов сервисов</param>
        /// <param name="uowService">Провайдер к БД ФСГС</param>
        /// <param name="updateLockRepository">Репозиторий блоировок обновления</param>
        /// <param name="departments">Филиал ФСГС, для которого выполняется обновление</param>
        public UpdateDepartmentsInfoActivity(UpdateMode mode,
                                             IFsgsSettingsService settingsService,
                                             IClientsRepository clientsRepository,
                                             IFsgsUoWService uowService,
                                             IFsgsDalFacade dalFacade,
                                             IInfrastructureUoWService uowInfrastructureService,
                                             IUpdateLockRepository updateLockRepository,
                                             IDepartment departments)
            : this(mode, settingsService, clientsRepository, uowService, dalFacade, uowInfrastructureService, updateLockRepository)
        {
            // When set, only this department is processed; when null, every department in the
            // database is.
            _departments = departments;
        }

        /// <summary>
        /// Выполнение деятельности
        /// </summary>
        /// <param name="progress">Сервис отчета о ходе выполнения</param>
        protected override void InnerRun(IProgressReport progress)
        {
            // Declared outside the try so that the finally block can release the lock on every
            // exit path, early returns included.
            IUpdateLock lockEntity = null;
            try
            {
                using (var uowScope = this._uowInfrastructureService.GetReadWriteScope(false))
                {
                    // The lock is committed only when it was taken, so that it persists for other
                    // runs; on failure the scope is disposed without a commit.
                    if (this._updateLockRepository.GraspLock(FsgsConnectionParamsLifetime_Seconds,
                                                         UpdateLockType.FsgsConnectionParams,
                                                         out lockEntity))
                    {
                        uowScope.Commit();
                    }
                    else
                    {
                        // Halt comes from the base activity; the return still passes through the
                        // finally block.
                        this.Halt();
                        return;
                    }
                }
                // The connection count is read in a read-only scope. With zero available
                // non-archive connections the method returns before any progress message or server
                // contact, and the finally block still releases the lock.
                using (this._uowService.GetReadonlyScope())
                {
                    var param = new FsgsConnectionQueryParam
                    {                        
                        IsAvailable = true,
                        ForArchiveCompany = false  // не для архивной компании
                    };
                    if (_dalFacade.Repositories.ConnectionRepository.QueryCount(param) == 0)
                    {
                        return;
                    }
                }
                   
                if (this.UpdateMode == UpdateMode.Update)
                {
                    progress.ReportProgress(Text.StartUpdateTogs);
                }
                else
                {
                    progress.ReportProgress(Text.StartCheckUpdateTogs);
                }

                // Host and port are kept in locals because they are used both for the client and
                // for the connecting message.
                var serverHost = this._settingsService.ServerHost;
                var serverPort = this._settingsService.ServerPort;
                using (var client = this._clientsRepository.GetInfoClient(serverHost,
                                                                          serverPort,
                                                                          this._settingsService.ServerAlternativeHost,
                                                                          this._settingsService.ServerAlternativePort))
                {
                    progress.ReportProgress(string.Format(Text.ConnectingToServer, serverHost, serverPort));

                    // The client is opened explicitly before any department is sent to it.
                    client.Open();

                    // One ReadCommitted scope covers the whole loop, and its only commit comes
                    // after every department has been handled, so all the saves are committed
                    // together.
                    using (
                        var uowScope = this._uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadCommitted)
                        )
                    {
                        List<IDepartment> departments;
                        if (_departments == null)
                        {
                            // An empty query parameter object is passed here to select every
                            // department.
                            departments = this._dalFacade.Repositories.DepartmentRepository.Query(new FsgsDepartmentQueryParam()).ToList();
                        }
                        else
                        {
                            departments = new List<IDepartment>();
                            departments.Add(_departments);
                        }

                        foreach (var d in departments)
                        {
                            if (this.UpdateMode == UpdateMode.CheckOnly)
                            {
                                progress.ReportProgress(string.Format(Text.CheckTogsNumber, d.RegNumber));
                            }
                            else
                            {
                                progress.ReportProgress(string.Format(Text.UpdateTogsNumber, d.RegNumber));
                            }

                            // hasUpdates is read only in CheckOnly mode; in Update mode its value
                            // does not affect the count or the messages.
                            var hasUpdates = HasUpdates.No;
                            // The department object itself is passed to the client together with
                            // the mode, and it is saved afterwards whatever the mode or hasUpdates
                            // is.
                            client.UpdateDepartmentInfo(d, this.UpdateMode, out hasUpdates);

                            // сохраняем сведения о филиале
                            this._dalFacade.Repositories.DepartmentRepository.Save(d);

                            // In Update mode UpdatesCount is not incremented, so the summary below
                            // uses the count only for CheckOnly.
                            if (this.UpdateMode == UpdateMode.CheckOnly)
                            {
                                if (hasUpdates == HasUpdates.Yes)
                                {
                                    this.UpdatesCount++;
                                    progress.ReportProgress(string.Format(Text.NeedUpdate, d.RegNumber));
                                }
                                else
                                {
                                    progress.ReportProgress(string.Format(Text.NoNeedUpdate, d.RegNumber));
                                }
                            }
                            else
                            {
                                progress.ReportProgress(string.Format(Text.UpdateCompleted, d.RegNumber));
                            }
                        }

                        uowScope.Commit();
                    }
                    
                }
                // CheckOnly runs end with a need-update or no-update summary based on
                // UpdatesCount; Update runs always end with the success message.
                if (this.UpdateMode == UpdateMode.CheckOnly)
                {
                    if (this.UpdatesCount > 0)
                    {
                        progress.ReportProgress(Text.NeedUpdateTogs);
                    }
                    else
                    {
                        progress.ReportProgress(Text.NoNeedUpdateTogs);
                    }

                }
                else
                {
                    progress.ReportProgress(Text.UpdateTogsSuccess);
                }
            }
            finally
            {
                // The lock is released in its own infrastructure scope, which is committed
                // separately from the FSGS scope.
                if (lockEntity != null)
                {
                    using (var uowScope = this._uowInfrastructureService.GetReadWriteScope(false))
                    {
                        // Освобождаем блокировку
                        this._updateLockRepository.ReleaseLock(lockEntity);
                        uowScope.Commit();
                    }
                }                
            }
        }
    }
}
