/*
 * Delivers certificate updates while holding an update lock. The activity first takes a lock with
 * a 300-second lifetime in a committed infrastructure scope; if it cannot take the lock, it halts.
 * It then checks that at least one available, non-archive connection exists, and returns early if
 * none does. Otherwise an update client requests both certificate updates and UpdatesCount grows
 * by one if either call reports success. The finally block releases any lock that was obtained,
 * including after early returns and exceptions.
 */
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Pribevio.LogicLayer.Update;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Activities.Enums;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Pribevio.LogicLayer.Activities
{
    /// <summary>
    /// Активность для доставки сертификата ФСС и ЭЛН
    /// </summary>
    public class UpdatePribevioCertificateActivity : UpdateActivity
    {
        private readonly IPribevioSettingsService _settingsService;
        private readonly IUpdateClientFactory _updateClientFactory;
        private readonly IInfrastructureUoWService _uowInfrastructureService;
        private readonly IUpdateLockRepository _updateLockRepository;
        private readonly IPribevioUoWService _uowService;
        private readonly IPribevioDalFacade _dalFacade;

        /// <summary>
        /// This is the lock lifetime passed to GraspLock: 300 seconds, or five minutes.
        /// </summary>
        public const int PribevioConnectionParamsLifetime_Seconds = 300;

        public UpdatePribevioCertificateActivity(UpdateMode mode,
            IPribevioSettingsService settingsService,
            IUpdateClientFactory updateClientFactory,
            IInfrastructureUoWService uowInfrastructureService,
            IUpdateLockRepository updateLockRepository,
            IPribevioUoWService uowService,
            IPribevioDalFacade dalFacade)
            : base(StringValueAttribute.GetStringValueFrom(UpdateRequestNames.RequestUpdateCert), mode, UpdateActivityGroupName.Connection, UpdateRequestNames.RequestUpdateCert)
        {
            _settingsService = settingsService;
            _updateClientFactory = updateClientFactory;
            _uowInfrastructureService = uowInfrastructureService;
            _updateLockRepository = updateLockRepository;
            _uowService = uowService;
            _dalFacade = dalFacade;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            IUpdateLock updateLock = null;

            try
            {
                using (IUnitOfWorkScope scope = _uowInfrastructureService.GetReadWriteScope(isEditableByDefault: false))
                {
                    // If another holder already has this lock type, the run is halted without
                    // attempting any update.
                    if (!_updateLockRepository.GraspLock(PribevioConnectionParamsLifetime_Seconds, UpdateLockType.ForPribevioCertificate, out updateLock))
                    {
                        Halt();
                        return;
                    }

                    // The lock is committed in its own scope before any update work, so it is
                    // stored independently of later steps.
                    scope.Commit();
                }

                using (_uowService.GetReadonlyScope())
                {
                    var pribevioConnectionParam = new PribevioConnectionQueryParam
                    {
                        IsAvailable = true,
                        ForArchiveCompany = false
                    };
                    // With no available, non-archive connections there is nothing to update; the
                    // lock is still released in the finally block.
                    if (_dalFacade.Repositories.ConnectionRepository.QueryCount(pribevioConnectionParam) == 0)
                        return;
                }

                OnDisplayPercent(new PercentRecalcEventArgs(this, -1));

                IUpdatePribevioClient client = _updateClientFactory.GetUpdateClient(UpdateMode, progress);

                // The non-short-circuit | makes both update calls run even when the first returns
                // true. UpdatesCount rises by at most 1 per run.
                if (client.UpdatePribevioCert() | client.UpdateElnCert())
                    UpdatesCount += 1;
            }
            finally
            {
                // The lock is released only when a lock object was obtained, in a separate
                // read-write scope that commits the release.
                if (updateLock != null)
                {
                    using (IUnitOfWorkScope scope = _uowInfrastructureService.GetReadWriteScope(isEditableByDefault: false))
                    {
                        _updateLockRepository.ReleaseLock(updateLock);
                        scope.Commit();
                    }
                }
            }
        }
    }
}
