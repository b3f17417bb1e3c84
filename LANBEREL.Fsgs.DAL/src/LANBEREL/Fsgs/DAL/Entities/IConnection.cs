using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.DAL.Validators;
using LANBEREL.Repository.Enums;
using LANBEREL.Fsgs.DAL.Validators;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Fsgs.DAL.Entities
{
    /// <summary>
    /// Информация о подключении
    /// </summary>
    public interface IConnection : IEntity, IConnectionWithSync
    {
        /// <summary>
        /// Компания
        /// </summary>
        [NotNullValidator(MessageTemplate = "Компания не указана")]
        ICompany Company { get; set; }

        /// <summary>
        /// Email компании
        /// </summary>
        [EmailValidator(true, Tag = "Email")]
        string Email { get; set; }

        /// <summary>
        /// ОКПО
        /// </summary>
        [OkpoValidator]
        string Okpo { get; set; }


        /// <summary>
        /// Направление сдачи отчетности
        /// </summary>
        [NotNullValidator(MessageTemplate = "Направление сдачи отчетности не указано", Tag = "Department")]
        IDepartment Department { get; set; }

        /// <summary>
        /// Код подразделения
        /// </summary>
        [DepartmentDivisionCodeValidator]
        string DepartmentDivisionCode { get; set; }

        /// <summary>
        /// Может ли обмениваться сообщениями.
        /// </summary>
        bool CanExchangeMail { get; set; }

        /// <summary>
        /// Последний номер синхронизированной транзакции
        /// (используется при синхронизации)
        /// </summary>
        long LastSyncTransactionNumber { get; set; }

        /// <summary>
        /// Последний номер синхронизированного документооборота
        /// (используется при синхронизации)
        /// </summary>
        long LastSyncExchangeNumber { get; set; }

        /// <summary>
        /// ID соединения при синхронизации
        /// </summary>
        string SyncConnectionIdentifier { get;set;}

        /// <summary>
        /// Признак того, что соединение является основным
        /// </summary>
        bool IsMain { get; set; }

        /// <summary>
        /// Примечание
        /// </summary>
        string Comment { get; set; }

        /// <summary>
        /// Режим работы шифрования и подписи документов
        /// </summary>
        CryptMode CryptMode { get; set; }

        /// <summary>
        /// Регистрация подключения на портале ФСГС
        /// </summary>
        bool ConnectionRegistered { get; set; }

        /// <summary>
        /// Дополнительное тело письма для регистрации подключения
        /// </summary>
        string AdditionalRegistrationMessage { get; set; }
    }
}
