using System;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.SyncBlocking;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.LogicLayer.Properties;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Pfr;

namespace LANBEREL.Pfr.LogicLayer.Synchronization
{
    /// <summary>
    /// Вид активности, выполняющей синхронизацию параметров подключения 
    /// Необходимые зависимости:
    /// - Сервис синхронизации 
    /// - Подключение, с которого выполняется синхронизация
    /// </summary>
    public class CompanyParametersSyncActivity : Activity
    {
        /// <summary>
        /// Подключение, с которого выполняется синхронизация
        /// </summary>
        protected IConnection _connection;

        /// <summary>
        /// Репозиторий с сервисом для синхронизации
        /// </summary>
        protected IPfrSyncService _syncService;

        /// <summary>
        /// Репозиторий блокировок обмена
        /// </summary>
        protected ISyncLockRepository _syncLockRepository;

        /// <summary>
        /// Конструктор активности
        /// </summary>
        /// <param name="syncService">Сервис синхронизации</param>
        /// <param name="connection">Подключение, с которого выполняется синхронизация</param>
        /// <param name="syncLockRepository">Репозиторий блокировок обмена</param>
        public CompanyParametersSyncActivity(IPfrSyncService syncService, IConnection connection, ISyncLockRepository syncLockRepository)
        {
            _connection = connection;
            _syncService = syncService;
            _syncLockRepository = syncLockRepository;
        }
        
        /// <summary>
        /// Выполняет действие синхронизации. Реализация по умолчанию
        /// </summary>
        /// <param name="progress">Отчет о выполнении задачи</param>
        protected override void InnerRun(IProgressReport progress)
        {
            if (_connection.Company.IsAllowSync && !String.IsNullOrEmpty(_connection.Company.SyncIdentifier))
            {
                // The lock is keyed by the company sync identifier and lasts receive plus send
                // minutes, e.g. 10 + 5 = 15.
                if (_syncLockRepository.GraspLock(
                        ModuleType.Pfr,
                        _connection.Company.SyncIdentifier,
                        Settings.Default.SyncLockReceiveMinutes +
                        Settings.Default.SyncLockSendMinutes))
                {
                    try
                    {
                        progress.ReportProgress("Подключение к серверу синхронизации ...");
                        // Company data is pushed to the server only on a first sync, when neither
                        // a parameters date nor an exchanges date exists.
                        if (!_connection.SyncInfo.LastParametersSyncDate.HasValue)
                            if (!_connection.SyncInfo.LastExchangesSyncDate.HasValue)
                            {
                                _syncService.SetDataToServer(_connection.Company, null);
                            }


                        _syncService.GetConnectionFromServer(_connection, progress, null);
                    }
                    finally
                    {
                        // The lock is released in finally, so an exception does not leave it held
                        // until it times out.
                        _syncLockRepository.ReleaseLock(ModuleType.Pfr, _connection.Company.SyncIdentifier);
                    }
                }
                else
                {
                    // Another exchange holds the lock for this company; the error is reported and
                    // the activity halts instead of waiting.
                    progress.ReportError(string.Format(Text.SyncLocked, _connection.Company.CompanyFullName));

                    Halt();
                }
            }
        }
    }
}
