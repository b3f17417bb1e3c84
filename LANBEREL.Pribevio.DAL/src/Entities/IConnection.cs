namespace LANBEREL.Pribevio.DAL.Entities
{
    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
    using LANBEREL.Pribevio.DAL.Validators;
    using LANBEREL.Infrastructure.DAL.Entities;
    using LANBEREL.Repository.DAL.Entities;
    using LANBEREL.Repository.DAL.Validators;
    using LANBEREL.Resources.Pribevio;

    /// <summary>
    /// Интерфейс соединения ФСС
    /// </summary>
    public interface IConnection : IConnectionWithSync, IEntity
    {
        /// <summary>
        /// Gets or sets компания
        /// </summary>
        [NotNullValidator(MessageTemplate = "Компания не указана")]
        ICompany Company { get; set; }

        /// <summary>
        /// Gets or sets рег. номер отправителя
        /// </summary>
        [RegNumberValidator]
        string RegNumber { get; set; }

        /// <summary>
        /// Gets or sets емейл отправителя
        /// </summary>
        [EmailValidator(true, Tag = "Email")]
        string Email { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether можно отправлять письма через сервер
        /// </summary>
        bool CanExchangeMail { get; set; }

        /// <summary>
        /// Gets or sets последний синхронизированный номер транзакции
        /// </summary>
        long LastSyncTransactionNumber { get; set; }

        /// <summary>
        /// Gets or sets последний синхронизированный номер обмена
        /// </summary>
        long LastSyncExchangeNumber { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether флаг определяющий, что подключение неактивно (временно не используется)
        /// </summary>
        bool IsDisabled { get; set; }

        /// <summary>
        /// Gets or sets признак того, что коннекшн был перерегистрирован на сервере
        /// </summary>
        bool ConnectionRegistered { get; set; }

        /// <summary>
        /// Gets or sets сообщение дополнительной регистрации
        /// </summary>
        string AdditionalRegistrationMessage { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether есть ли разрешения на запрос СЭДО
        /// </summary>
        bool CanSedoRequest { get; set; }
    }
}
