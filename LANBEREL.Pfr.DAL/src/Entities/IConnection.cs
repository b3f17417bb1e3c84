using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Pfr.DAL.Validators;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.DAL.Validators;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Pfr.DAL.Entities
{
  /// <summary>
  /// Соединение налогоплательщика с СЭД
  /// </summary>
  public interface IConnection : IConnectionWithSync
  {
    /// <summary>
    /// Кому принадлежит данное соединение
    /// </summary>
    [NotNullValidator(MessageTemplate = "Компания не указана")]
    ICompany Company { get; set; }

    /// <summary>
    /// Регистрационный номер НП
    /// </summary>
    [RegNumberValidator]
    string RegistrationNumber { get; set; }

    /// <summary>
    /// E-mail
    /// </summary>
    [EmailValidator(true, Tag = "Email")]
    string Email { get; set; }

    /// <summary>
    /// Код Пенсионного фонда России (ответственное подразделение у ПФР)
    /// </summary>
    [NotNullValidator(MessageTemplate = "Обязательное поле")]
    IPFRDepartment MainPfrDepartment { get; set; }

    /// <summary>
    /// Код доп. Подразделения Пенсионного фонда России
    /// </summary>
    IPFRDepartment AdditionalPfrDepartment { get; set; }

    /// <summary>
    /// Идентификатор соединения для синхронизации
    /// </summary>
    string SyncIdentifier { get; set; }

    /// <summary>
    /// Порядковый номер пакета
    /// </summary>
    int? PackNumber { get; set; }

    /// <summary>
    /// Может синхронизировать письма
    /// </summary>
    bool CanExchangeMail { get; set; }

    /// <summary>
    /// Последняя синхронизация обновления письма
    /// </summary>
    long LastSyncExchangeNumber { get; set; }

    /// <summary>
    /// Последняя синхронизация обновления транзакции
    /// </summary>
    long LastSyncTransactionNumber { get; set; }

    /// <summary>
    /// Криптографический режим
    /// </summary>
    CryptMode CryptMode { get; set; }

    /// <summary>
    /// Устанавливает состояние зарегистрированности сертификата в ПФР
    /// </summary>
    bool ConnectionRegistered { get; set; }

    /// <summary>
    /// Идентификатор доп параметра регистрационного сообщения
    /// </summary>
    string AdditionalRegistrationMessage { get; set; }
  }
}
