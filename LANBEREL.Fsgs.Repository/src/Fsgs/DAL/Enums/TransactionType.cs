using LANBEREL.Fsgs.DAL.Attributes;
using LANBEREL.Resources.Fsgs;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Fsgs.DAL.Enums
{
    /// <summary>
    /// Определяет значения для типов транзакций.
    /// </summary>
    [FriendlyName(typeof(Text))]
    public enum TransactionType : byte
    {
        /// <summary>
        /// Неизвестный тип.
        /// </summary>
        [EnumDescription("неизвестно")]
        [StringValue("Неизвестно")]
        Unknown,

        /// <summary>
        /// Письмо.
        /// </summary>
        [EnumDescription("письмо")]
        [TransactionCode(1)]
        [StringValue("Письмо")]
        Letter,

        /// <summary>
        /// Подтверждение.
        /// </summary>
        [EnumDescription("подтверждение")]
        [TransactionCode(2)]
        [StringValue("Подтверждение")]
        Confirm,

        /// <summary>
        /// Извещение.
        /// </summary>
        [EnumDescription("извещение")]
        [TransactionCode(3, ExchangeType.RespondentLetter)]
        [TransactionCode(3, ExchangeType.FsgsLetter)]
        [TransactionCode(2, ExchangeType.CertificateRegistration)]
        [TransactionCode(2, ExchangeType.TemplateMailing)]
        [StringValue("Извещение")]
        Notification,
        
        /// <summary>
        /// Отчет.
        /// </summary>
        [EnumDescription("отчет")]
        [TransactionCode(1)]
        [StringValue("Отчет")]
        Report,

        /// <summary>
        /// ОтчетИзвещение.
        /// </summary>
        [EnumDescription("отчетИзвещение")]
        [TransactionCode(2)]
        [StringValue("Отчет извещение")]
        ReportNotification,

        /// <summary>
        /// Протокол.
        /// </summary>
        [EnumDescription("протокол")]
        [TransactionCode(3)]
        [StringValue("Протокол")]
        Protocol,

        /// <summary>
        /// ПротоколИзвещение.
        /// </summary>
        [EnumDescription("протоколИзвещение")]
        [TransactionCode(4)]
        [StringValue("Протокол извещение")]
        ProtocolNotification,

        /// <summary>
        /// УведомлениеОбОшибке.
        /// </summary>
        [EnumDescription("уведомлениеОбОшибке")]
        [TransactionCode(1)]
        [StringValue("Уведомление об ошибке")]
        ErrorNotification,
        
        /// <summary>
        /// Регистрация.
        /// </summary>
        [EnumDescription("регистрация")]
        [TransactionCode(1)]
        [StringValue("Регистрация")]
        Registration,

        /// <summary>
        /// Рассылка.
        /// </summary>
        [EnumDescription("рассылка")]
        [TransactionCode(1)]
        [StringValue("Рассылка")]
        Mailing,

        /// <summary>
        /// РассылкаШаблонов.
        /// </summary>
        [EnumDescription("рассылкаШаблонов")]
        [TransactionCode(1)]
        [StringValue("Рассылка шаблонов")]
        TemplateMailing,

        /// <summary>
        /// Документооборот завершен.
        /// </summary>
        [EnumDescription("документооборотЗавершен")]
        [StringValue("Документооборот завершен")]
        ExchangeDone,
    }
}
