using LANBEREL.Resources.Fsgs;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Fsgs.Repository.Enums
{
    /// <summary>
    /// Определяет тип документа ФСГС
    /// </summary>
    [FriendlyName(typeof(Text))]
    public enum DocumentType : byte
    {
        /// <summary>
        /// Неизвестный тип документа.
        /// </summary>
        [EnumDescription("неизвестно")]
        Unknown,

        /// <summary>
        /// Письмо.
        /// </summary>
        [EnumDescription("письмо")]
        Letter,

        /// <summary>
        /// ОписаниеПисьма.
        /// </summary>
        [EnumDescription("описаниеПисьма")]
        LetterDescription,

        /// <summary>
        /// ПриложениеПисьма.
        /// </summary>
        [EnumDescription("приложениеПисьма")]
        LetterAttachment,

        /// <summary>
        /// ПодтверждениеОператора.
        /// </summary>
        [EnumDescription("подтверждениеОператора")]
        OperatorConfirm,

        /// <summary>
        /// ИзвещениеОПолучении.
        /// </summary>
        [EnumDescription("извещениеОПолучении")]
        ReceiveNotification,

        /// <summary>
        /// Рассылка.
        /// </summary>
        [EnumDescription("рассылка")]
        Mailing,

        /// <summary>
        /// Отчет.
        /// </summary>
        [EnumDescription("отчет")]
        Report,

        /// <summary>
        /// ОписаниеОтчета.
        /// </summary>
        [EnumDescription("описаниеОтчета")]
        ReportDecription,

        /// <summary>
        /// УведомлениеОПриемеВОбработку.
        /// </summary>
        [EnumDescription("уведомлениеОПриемеВОбработку")]
        ReportAcceptedNotification,

        /// <summary>
        /// УведомлениеОНесоответствииФормату.
        /// </summary>
        [EnumDescription("уведомлениеОНесоответствииФормату")]
        ReportFormatMismatchNotification,

        /// <summary>
        /// УведомлениеОбУточнении.
        /// </summary>
        [EnumDescription("уведомлениеОбУточнении")]
        ReportSpecifyNotification,

        /// <summary>
        /// ОписаниеОшибки.
        /// </summary>
        [EnumDescription("описаниеОшибки")]
        ErrorDescription,
        /// <summary>
        /// ОписаниеОшибочногоПакета.
        /// </summary>
        [EnumDescription("описаниеОшибочногоПакета")]
        ErrorPackageDescription,

        /// <summary>
        /// РегистрационнаяИнформация.
        /// </summary>
        [EnumDescription("регистрационнаяИнформация")]
        RegistrationInfo,

        /// <summary>
        /// Отчет.
        /// </summary>
        [EnumDescription("отчет")]
        AccountantReport,

        /// <summary>
        /// Шаблон.
        /// </summary>
        [EnumDescription("шаблон")]
        Template,

        /// <summary>
        /// ОписаниеРассылкиШаблонов.
        /// </summary>
        [EnumDescription("описаниеРассылкиШаблонов")]
        TemplateMailingDescription,

        /// <summary>
        /// УведомлениеОбОтклоненииОтчета.
        /// </summary>
        [EnumDescription("уведомлениеОбОтклоненииОтчета")]
        ReportRejectedNotification,

        /// <summary>
        /// УведомлениеОбОтклонении.
        /// </summary>
        [EnumDescription("уведомлениеОбОтклонении")]
        RejectedNotification,

        TransferAct,

        NotificationOfInternalError,

        NReport,

        FirstReport,

        SecondReport,

        BirReport,

        VedSvMod,

        IncomeVat,

        CWorker,

        FGWorker,

        PFSpecial,

        FSRAR211,

        FSRAR212,

        FSRAR221,

        PFSchema,

        /// <summary>
        /// Пакет.
        /// </summary>
        PackageDescription = 255,
    }
}
