using LANBEREL.UnitOfWork;

namespace LANBEREL.Infrastructure.DAL.Repositories
{
    /// <summary>
    /// Интерфейс контейнера репозиториев инфраструктуры.
    /// </summary>
    public interface IRepositorySet
    {
        /// <summary>
        /// Группы организаций.
        /// </summary>
        ICompanyGroupsRepository CompanyGroupsRepository { get; }

        /// <summary>
        /// Репозиторий учетов полученных ИНН
        /// </summary>
        IReceivedInnRepository ReceivedInnRepository { get; }

        /// <summary>
        /// Организации.
        /// </summary>
        ICompaniesRepository CompaniesRepository { get; }

        /// <summary>
        /// Настройки.
        /// </summary>
        ISettingsRepository SettingsRepository { get; }

        /// <summary>
        /// Параметры налогообложения.
        /// </summary>
        ITaxParamsRepository TaxparamsRepository { get; }

        /// <summary>
        /// Сессии.
        /// </summary>
        ISessionRepository SessionRepository { get; }

        /// <summary>
        /// Отложенные действия.
        /// </summary>
        IPendingActionRepository PendingActionRepository { get; }

        /// <summary>
        /// Хранилище информации для контроля доставки.
        /// </summary>
        IReportingInformationRepository ReportingInfoRepository { get; }

        /// <summary>
        /// Лока резервного копирования и восстановления.
        /// </summary>
        IBackupLockRepository BackupLockRepository { get; }

        /// <summary>
        /// Блокировки обновлений.
        /// </summary>
        IUpdateLockRepository UpdateLockRepository { get; }

        /// <summary>
        /// Хранилище отключенных столбцов окна "Контроль успешности передачи отчетности".
        /// </summary>
        IReportingDisabledColumnsRepository ReportingDisabledColumnsRepository { get; }

        /// <summary>
        /// Репозиторий записей о действиях пользователей.
        /// </summary>
        IUserActionsRepository UserActionsRepository { get; }

        /// <summary>
        /// Репозиторий учетных записей уапользователей.
        /// </summary>
        IUserRepository UserRepository { get; }
    }
}
