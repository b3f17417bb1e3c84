using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.SyncBlocking;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pfr.LogicLayer.Synchronization
{
    /// <summary>
    /// Вид активности, Выполняющей простую отчетную синхронизацию (отчетность)
    /// Необходимые параметры:
    /// - Подключение к серверу синхронизации
    /// - Подключение, с которого выполняется синхронизация
    /// </summary>
    public abstract class AbstractReportingSyncActivity : Activity, IForCompanyActivity
    {
        /// <summary>
        /// Компания, для которой выполняется синхронизация
        /// </summary>
        private ICompany _company;

        /// <summary>
        /// Сервис для синхронизации
        /// </summary>
        protected IPfrSyncService _syncService;

        /// <summary>
        /// Фасад к ДАЛу 
        /// </summary>
        private IPfrDalFacade _dalFacade;

        /// <summary>
        /// Сервис для работы с UoW
        /// </summary>
        private IPfrUoWService _uowService;

        /// <summary>
        /// Репозиторий для работы с блокировками обмена
        /// </summary>
        protected ISyncLockRepository _syncLockRepository;

        /// <summary>
        /// Конструктор активности типа <see cref="AbstractReportingSyncActivity"/>
        /// Важно: подключение к серверу и подключение, с которого выполняется синхронизация, должны быть параметрами созаднной активности
        /// </summary>
        /// <param name="syncService">Сервис синхронизации</param>
        /// <param name="dalFacade">Даловский фасад</param>
        /// <param name="uowService">UoW-сервис</param>
        /// <param name="syncLockRepository">Репозиторий блокировок обмена</param>
        public AbstractReportingSyncActivity(IPfrSyncService syncService, IPfrDalFacade dalFacade, IPfrUoWService uowService, ISyncLockRepository syncLockRepository)
        {
            _syncService = syncService;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _syncLockRepository = syncLockRepository;
        }

        #region Реализация интерфейса IForCompanyActivity

        /// <summary>
        /// Setting a company narrows the sync to that company's connections. If it is left null,
        /// every eligible connection is synced.
        /// </summary>
        public void ForCompany(ICompany company)
        {
            _company = company;
        }

        #endregion

        /// <summary>
        /// Выполняет действие обмена. Реализация по умолчанию
        /// </summary>
        /// <param name="progress">Отчет о выполнении задачи</param>
        protected override void InnerRun(IProgressReport progress)
        {
            // Выполняем синхронизацию обмена со всеми подключениями
            List<IConnection> connections = new List<IConnection>();

            // ToList runs the queries inside the unit-of-work scope, so the results exist before
            // the scope is disposed.
            using (_uowService.GetScope())
            {
                if (_company.IsNull())
                {
                    // With no company set, only non-archive, available, sync-allowed connections
                    // are taken.
                    connections =
                        _dalFacade.Repositories.ConnectionRepository.Query(new PfrConnectionQueryParam()
                                                                               {
                                                                                   ForArchiveCompany = false,
                                                                                   IsAvailable = true,
                                                                                   AllowSync = true
                                                                               }).ToList();
                }
                else
                {
                    // With a company set, only the identifier filter applies; the loop below then
                    // checks whether sync is allowed.
                    connections =
                        _dalFacade.Repositories.ConnectionRepository.Query(new PfrConnectionQueryParam()
                                                                               {
                                                                                   CompanyIdentifier = _company.Identifier
                                                                               }).ToList();
                }
            }

            foreach (var connection in connections)
            {
                // Companies with sync disabled or with no sync identifier are skipped, because
                // that identifier keys the exchange lock.
                if (connection.Company.IsAllowSync && !String.IsNullOrEmpty(connection.Company.SyncIdentifier))
                {
                    // IsHalted is passed as a delegate, so a derived action sees a halt raised
                    // while it is running, not just the value at the call.
                    RunReportingSyncAction(connection, progress, () => IsHalted);
                }
            }
        }

        /// <summary>
        /// Запустить действие синхронизации отчётности
        /// </summary>
        /// <param name="connection">Подключение, по которому выполняется синхронизация</param>
        /// <param name="progress">Отчет о выполнении задачи</param>
        /// <param name="isHalted">Функция проверки отмены операции</param>
        protected abstract void RunReportingSyncAction(IConnection connection, IProgressReport progress, Func<bool> isHalted);
    }
}
