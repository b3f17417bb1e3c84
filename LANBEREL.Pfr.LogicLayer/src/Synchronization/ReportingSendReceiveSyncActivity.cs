using System;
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
    /// Синхронизация обмена, Отправка и получение по конкретному подключению
    /// </summary>
    public class ReportingSendReceiveSyncActivity : Activity
    {
        /// <summary>
        /// Подключение, с которого выполняется синхронизация
        /// </summary>
        protected IConnection _connection;

        /// <summary>
        /// Сервис для синхронизации
        /// </summary>
        protected IPfrSyncService _syncService;

        /// <summary>
        /// Репозиторий блокировок обмена
        /// </summary>
        protected ISyncLockRepository _syncLockRepository;

        /// <summary>
        /// Конструктор активности
        /// Важно: подключение к серверу и подключение, с которого выполняется синхронизация, должны быть параметрами созаднной активности
        /// </summary>
        /// <param name="syncService">Сервис синхронизации</param>
        /// <param name="connection">Подключение, с которого выполняется синхронизация</param>
        /// <param name="syncLockRepository">Репозиторий блокировок обмена</param>
        public ReportingSendReceiveSyncActivity(IPfrSyncService syncService, IConnection connection, ISyncLockRepository syncLockRepository)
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
                // This lock covers both directions, so it lasts receive plus send minutes, e.g. 10
                // + 5 = 15.
                if (_syncLockRepository.GraspLock(
                        ModuleType.Pfr,
                        _connection.Company.SyncIdentifier,
                        Settings.Default.SyncLockReceiveMinutes +
                        Settings.Default.SyncLockSendMinutes))
                {
                    try
                    {
                        progress.ReportProgress("Подключение к серверу синхронизации ...");
                        // The first sync for the connection pushes the company data before any
                        // exchange.
                        if (!_connection.SyncInfo.LastParametersSyncDate.HasValue)
                            if (!_connection.SyncInfo.LastExchangesSyncDate.HasValue)
                            {
                                _syncService.SetDataToServer(_connection.Company, null);
                            }

                        _syncService.SendReceiveReporting(_connection, progress, () => IsHalted);
                    }
                    finally
                    {
                        // The lock is released in finally even when sending or receiving throws.
                        _syncLockRepository.ReleaseLock(ModuleType.Pfr, _connection.Company.SyncIdentifier);
                    }
                }
                else
                {
                    // The lock is held elsewhere; the activity reports and halts rather than
                    // running alongside that exchange.
                    progress.ReportError(string.Format(Text.SyncLocked, _connection.Company.CompanyFullName));

                    Halt();
                }
            }
        }
    }
}
