using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace LANBEREL.Infrastructure.DAL.Entities
{
    /// <summary>
    /// Тип блокировок механизма обновлений от системных ресурсов.
    /// </summary>
    public enum UpdateLockType
    {
        #region Бизнес-логика

        /// <summary>
        /// Подключение. Параметры.
        /// </summary>
        InfrastructureConnectionParams = 1,
        /// <summary>
        /// Подключение к ФНС. Параметры.
        /// </summary>
        TaxConnectionParams = 2,
        /// <summary>
        /// Подключение к ПФР. Параметры.
        /// </summary>
        PfrConnectionParams = 3,
        /// <summary>
        /// Подключение к ФСГС. Параметры.
        /// </summary>
        FsgsConnectionParams = 4,
        /// <summary>
        /// Подключение к ФСС. Параметры.
        /// </summary>
        PribevioConnectionParams = 5,
        /// <summary>
        /// Подключение к ЭДО. Параметры.
        /// </summary>
        EdoConnectionParams = 6,
        /// <summary>
        /// Шаблоны ФСГС.
        /// </summary>
        FsgsTemplates = 7,
        /// <summary>
        /// Шаблоны печати ФНС.
        /// </summary>
        TaxPrintTemplates = 8,
        /// <summary>
        /// ОКТМО, В именительном падеже, Код по ОКАТО.
        /// </summary>
        KLADR = 9,
        /// <summary>
        /// Справичники.
        /// </summary>
        Dictionaries = 10,
        /// <summary>
        /// ФСРАР.Параметры.
        /// </summary>
        FsrarConnectionParams = 11,
        /// <summary>
        /// Приложение.
        /// </summary>
        Application = 12,

        #endregion

        ForPribevioCertificate,
        PRIBEVIOPostServer,
    }

    /// <summary>
    /// Интерфейс сущности ключа блокировки механизма обновлений от системных ресурсов.
    /// </summary>
    public interface IUpdateLock
    {
        /// <summary>
        /// Имя.
        /// </summary>
        [NotNullValidator]
        string Key { get; set; }

        /// <summary>
        /// Тип блокировки.
        /// </summary>
        UpdateLockType Type { get; set; }
    }
}
