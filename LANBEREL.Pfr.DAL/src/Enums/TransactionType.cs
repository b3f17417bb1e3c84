using System.Xml.Serialization;
using LANBEREL.Resources.Pfr;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Pfr.DAL.Enums
{
    /// <summary>
    /// Тип транзакции
    /// </summary>
    [FriendlyName(typeof(Text))]
    public enum TransactionType : byte
    {
        /// <summary>
        /// Неизвестно
        /// </summary>
        [EnumDescription("неизвестно")]
        Unknown = 0,

        /// <summary>
        /// Информация
        /// </summary>
        [EnumDescription("сведения")]
        Information = 1,

        /// <summary>
        /// Подтверждение получения
        /// </summary>
        [EnumDescription("подтверждениеПолучения")]
        ReceiveConfirm = 2,


        /// <summary>
        /// Протокол
        /// </summary>
        [EnumDescription("протокол")]
        Protocol = 3,


        /// <summary>
        /// Протокол-квитанция
        /// </summary>
        [EnumDescription("протоколКвитанция")]
        ProtocolConfirm = 4,


        /// <summary>
        /// Запрос
        /// </summary>
        [EnumDescription("запрос")]
        Request = 5,


        /// <summary>
        /// Запрос-квитанция
        /// </summary>
        [EnumDescription("запросКвитанция")]
        RequestConfirm = 6,


        /// <summary>
        /// Ответ
        /// </summary>
        [EnumDescription("ответ")]
        Response = 7,


        /// <summary>
        /// Ответ-квитанция
        /// </summary>
        [EnumDescription("ответКвитанция")]
        ResponceConfirm = 8,


        /// <summary>
        /// Декларация
        /// </summary>
        [EnumDescription("декларация")]
        Declaration = 9,


        /// <summary>
        /// Декларация-квитанция
        /// </summary>
        [EnumDescription("декларацияКвитанция")]
        DeclarationConfirm = 10,


        /// <summary>
        /// Письмо
        /// </summary>
        [EnumDescription("письмо")]
        Letter = 11,


        /// <summary>
        /// Письмо-квитанция
        /// </summary>
        [EnumDescription("письмоКвитанция")]
        LetterConfirm = 12,


        /// <summary>
        /// Уведомление об ошибке
        /// </summary>
        [EnumDescription("уведомлениеОбОшибке")]
        ErrorNotification = 13,


        /// <summary>
        /// Регистрация
        /// </summary>
        [EnumDescription("регистрация")]
        CertificateRegistration = 14,


        /// <summary>
        /// Регистрация-квитанция
        /// </summary>
        [EnumDescription("регистрацияКвитанция")]
        CertificateRegistrationConfirm = 15,

        /// <summary>
        /// Подтверждение сервера
        /// </summary>
        [EnumDescription("подтверждениеСервера")]
        ServerConfirm = 17,

        /// <summary>
        /// Рассылка
        /// </summary>
        [EnumDescription("рассылка")]
        Mailing = 18,

        /// <summary>
        /// УОД
        /// </summary>
        [EnumDescription("УОД")]
        DeliveryNotice = 19,

        /// <summary>
        /// УОПП
        /// </summary>
        [EnumDescription("УОПП")]
        RejectionNotice = 20,

        /// <summary>
        /// УУОН-ПУ
        /// </summary>
        [EnumDescription("УУОН-ПУ")]
        FixErrorNotice = 21,

        /// <summary>
        /// УППО
        /// </summary>
        [EnumDescription("УППО")]
        UnifiedVerificationProtocol = 22,

        /// <summary>
        /// УОРР
        /// </summary>
        [EnumDescription("УОРР")]
        ReviewResult = 23,
        FlkError = 24,
        TechnologicalError = 25,
        TransferData = 26,
        Packet = 27,
        GetDescription = 28,
        PensionFundClientRegisterAssignmentMessage = 29,
        RejectionNoticeSystemLevel = 30,
        ATStart,
        ConfirmedSendingReportsSz,
        DataCorrectionTransactionFromAT,
        DataOfEmployees,
        MessageForBank,
        NotConfirmedSendingReportsSzStrInvalid,
        NotObligatorySendingReportsSz
    }
}
