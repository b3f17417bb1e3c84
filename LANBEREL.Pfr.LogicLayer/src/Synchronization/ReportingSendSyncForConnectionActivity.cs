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
    /// Синхронизация обмена, Отправка по конкретному подключению
    /// </summary>
    public class ReportingSendSyncForConnectionActivity : Activity
    {
        /// <summary>
        /// Подключение, с которого выполняется синхронизация
        /// </summary>
        protected IConnection _connection;

        /// <summary>
        /// Функция проверки отмены операции
        /// </summary>
        protected Func<bool> _isHalted;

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
        /// <param name="isHalted">Функция проверки отмены операции</param>
        /// <param name="syncLockRepository">Репозиторий блокировок обмена</param>
        public ReportingSendSyncForConnectionActivity(IPfrSyncService syncService, IConnection connection, Func<bool> isHalted, ISyncLockRepository syncLockRepository)
        {
            _connection = connection;
            _isHalted = isHalted;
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
                // The lock uses only the send minutes, because this activity only sends.
                if (_syncLockRepository.GraspLock(
                    ModuleType.Pfr,
                    _connection.Company.SyncIdentifier,
                    Settings.Default.SyncLockSendMinutes))
                {
                    try
                    {
                        // The halt check comes from the caller, not from this activity's own
                        // IsHalted, so the parent's cancellation stops the send.
                        _syncService.SendReporting(_connection, progress, _isHalted);
                    }
                    finally
                    {
                        // The lock is always released, even when the send throws.
                        _syncLockRepository.ReleaseLock(ModuleType.Pfr, _connection.Company.SyncIdentifier);
                    }
                }
                else
                {
                    // A busy lock halts only this activity, after the error is reported.
                    progress.ReportError(string.Format(Text.SyncLocked, _connection.Company.CompanyFullName));

                    Halt();
                }
            }
        }
    }
}
