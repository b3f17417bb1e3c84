using LANBEREL.Utility.Reflection;
using ExchangeTypeResources = LANBEREL.Resources.Fsgs.Text;

namespace LANBEREL.Fsgs.DAL.Enums
{
    /// <summary>
    /// Направление пакета (обмена).
    /// </summary>
    [FriendlyName(typeof(ExchangeTypeResources))]
    public enum ExchangeType : byte
    {
        /// <summary>
        /// Неопределенный тип пакета.
        /// </summary>
        [EnumDescription("неизвестно")]
        Unknown = byte.MinValue,

        /// <summary>
        /// Пакет, представляющий письмо от респондента для органа ФСГС.
        /// </summary>
        [EnumDescription("письмоРеспондент")]
        RespondentLetter,

        /// <summary>
        /// Пакет. представляющий письмо органа ФСГС для респондента.
        /// </summary>
        [EnumDescription("письмоОрганФСГС")]
        FsgsLetter,

        /// <summary>
        /// Values are stored as bytes starting at 0 for Unknown, in declaration order, so inserting
        /// or reordering members changes the stored numbers.
        /// </summary>
        [EnumDescription("рассылка")]
        Mailing,

        /// <summary>
        /// Пакет № 3, представляющий статистический отчет от респондента в орган ФСГС.
        /// </summary>
        [EnumDescription("отчетСтат")]
        Report,

        /// <summary>
        /// Пакет, представляющий уведомление о возникших ошибках при обработке какого-либо пакета.
        /// </summary>
        [EnumDescription("ошибкаОбработкиПакета")]
        Error,

        /// <summary>
        /// Пакет, предназначенный для регистрации сертификатов респондентов в ФСГС
        /// </summary>
        [EnumDescription("регистрацияСертификатов")]
        CertificateRegistration,

        /// <summary>
        /// Пакет, предназначенный для рассылки шаблонов респондентам
        /// </summary>
        [EnumDescription("рассылкаШаблонов")]
        TemplateMailing
    }

    /// <summary>
    /// Номер(Версия) структуры пакета
    /// </summary>
    public enum PackageVersion : byte
    {
        /// <summary>
        ///  Стат:1.0
        /// </summary>
        [EnumDescription("Стат:1.0")]
        Ver_1_1 = byte.MinValue,        
    }
}
