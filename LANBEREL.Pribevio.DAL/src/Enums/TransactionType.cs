using LANBEREL.Resources.Pribevio;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Pribevio.DAL.Enums
{
    /// <summary>
    /// Stored as a byte. Value 3 is never assigned, so Awaiting restarts the numbering at 4.
    /// </summary>
    [FriendlyName(typeof(Text))]
    public enum TransactionType : byte
    {
        [StringValue("Отчет")]
        Report,

        /// <summary>
        /// ReportConfirm, PovedReportConfirm and IncentivePaymentsReportConfirm share the same
        /// string value. Mapping that text back to a member cannot tell them apart.
        /// </summary>
        [StringValue("Протокол с квитанцией")]
        ReportConfirm,

        [StringValue("Ошибка")]
        Error,

        /// <summary>
        /// Awaiting is pinned to 4. Every later member counts on from it: ReportNotConfirm is 5,
        /// ErServerConfirm is 7 and PvsoNotice is 10.
        /// </summary>
        [StringValue("Ожидание")]
        Awaiting = 4,

        /// <summary>
        /// ReportNotConfirm is 5. Inserting a member anywhere between here and the end shifts all
        /// following stored values.
        /// </summary>
        [StringValue("Протокол об ошибках")]
        ReportNotConfirm,

        /// <summary>
        /// EVENT_LIFE.ER_MESSAGE
        /// </summary>
        [StringValue("Уведомление об ошибке")]
        ErrorMessage,

        /// <summary>
        /// ErServerConfirm is 7.
        /// </summary>
        [StringValue("Подтверждение транспортного сервера")]
        ErServerConfirm,

        /// <summary>
        /// PovedReportConfirm is 8 and IncentivePaymentsReportConfirm is 9. Both share their text
        /// with ReportConfirm.
        /// </summary>
        [StringValue("Протокол с квитанцией")]
        PovedReportConfirm,
        /// <summary>
        /// IncentivePaymentsReportConfirm is 9. PvsoNotice then follows at 10 and
        /// ApproveSocialAssist ends the list at 23.
        /// </summary>
        [StringValue("Протокол с квитанцией")]
        IncentivePaymentsReportConfirm,

        /// <summary>
        /// PVSO_NOTICE
        /// </summary>
        [StringValue("Извещение проактивного назначения пособия")]
        PvsoNotice,
        /// <summary>
        /// PVSO_CONFIRM
        /// </summary>
        [StringValue("Подтверждение принятия извещения проактивного назначения пособия")]
        PvsoNoticeConfirm,
        /// <summary>
        /// PVSO_CONFIRM_RESULT
        /// </summary>
        [StringValue("Результат подтверждение принятия извещения проактивного назначения пособия")]
        PvsoNoticeConfirmResult,

      /// <summary>
        /// 4.1.	Регистрация сведений о застрахованном лице
        /// INSURED_PERSON_RESPONSE
        /// </summary>
        [StringValue("Результат регистрации сведений о застрахованном лице")]
        InsuredPersonResponse,

        /// <summary>
        /// 4.4.	Передача информации о несоответствии сведений о застрахованном лице с соответствующими
        ///         сведениями в ПФР
        /// MISMATCH_INFO
        /// </summary>
        [StringValue("Информация о несоответствии сведений о застрахованном лице")]
        MismatchInfo,

        /// <summary>
        /// 4.2.	Передача информации о жизненных событиях застрахованного лица от ПФР в ФСС
        /// INSURED_STATE_RESPONSE
        /// </summary>
        [StringValue("Результат обработки информации о жизненных событиях")]
        EventLifeResult,

        /// <summary>
        /// 4.3.	Запрос в ФСС недостающих сведений о застрахованном лице
        /// ConfirmationRequest
        /// </summary>
        [StringValue("Запрос недостающих сведений")]
        ConfirmationRequest,

        /// <summary>
        /// 4.10.	Уведомление о статусе выплаты пособия
        /// PAYMENT_STATUS_NOTICE
        /// </summary>
        [StringValue("Уведомление о статусе выплаты пособия")]
        PaymentStatusNotice,
        /// <summary>
        /// 4.11.	Уведомление об изменении ЭЛН
        /// CHANGE_ELN_NOTICE
        /// </summary>
        [StringValue("Уведомление об изменении ЭЛН")]
        ChangeElnNotice,

        /// <summary>
        /// 4.9.	Ответ на запрос проверки, подтверждения, корректировки сведений
        ///         проактивной выплаты страхового обеспечения
        ///
        /// APPROVE_SOCIAL_ASSIST_RESULT
        /// </summary>
        [StringValue("Результат обработки ответа на запрос проверки, подтверждения, корректировки сведений проактивной выплаты страхового обеспечения")]
        ApproveSocialAssistResult,
        /// <summary>
        /// 4.12.	Запрос статуса выплаты пособия по временной нетрудоспособности и
        ///         по беременности и родам
        /// PAYMENT_STATUS_REQUEST
        /// </summary>
        [StringValue("Запрос статуса выплаты пособия по временной нетрудоспособности и материнству")]
        PaymentStatusRequest,
        /// <summary>
        /// 4.12.	Запрос статуса выплаты пособия по временной нетрудоспособности и
        ///         по беременности и родам
        /// PAYMENT_STATUS_RESPONSE
        /// </summary>
        [StringValue("Статус выплаты пособия по временной нетрудоспособности и материнству")]
        PaymentStatusResponse,

        /// <summary>
        /// 4.18. Передача результатов в связи с уведомлением о прекращении
        /// отпуска по уходу за ребенком до полутора лет
        /// NOTICE_TERMINATION_RESPONSE
        /// </summary>
        [StringValue("Результат обработки уведомления о прекращении отпуска по уходу за ребенком до полутора лет")]
        NoticeTerminationResponse,

        /// <summary>
        /// 4.9.	Ответ на запрос проверки, подтверждения, корректировки сведений
        /// проактивной выплаты страхового обеспечения
        /// APPROVE_SOCIAL_ASSIST
        /// </summary>
        [StringValue("Ответ на запрос проверки, подтверждения, корректировки сведений проактивной выплаты страхового обеспечения")]
        ApproveSocialAssist,

        AknowledgementOfNotice,
        Bank,
        Buh,
        ConfirmMessageRead,
        DocForApprove,
        EmploymentInfo,
        EmploymentInfoResponse,
        FSSD_ApprovalReply,
        FSSD_Request,
        FSSD_RequestReply,
        FirstEmployer,
        IncentivePaymentsRegistryResult,
        Main,
        Notification,
        PackageReply,
        Povedomlenie,
        PribevioDocumentConfirm,
        PribevioDocumentOshibka,
        PribevioErServerGet,
        PribevioErrorIncome,
        PribevioIncentivePaymentsRegistryResultIncome,
        PribevioPovedIntegrationIncome,
        PribevioPovedIntegrationSend,
        PribevioPovedResultIncome,
        ProcessingResultIncomingMessage,
        ReceiveConfirmationIncomingMessage,
        ReceiveErrorIncomingMessage,
        ReceiveSuccessIncomingMessage,
        SedoInformIllHumanIncome,
        SedoLnConfirmationRecieve,
        SedoLnConfirmationRequestIncome,
        SedoLnConfirmationSend,
        SedoLnMismatchInfoIncome,
        SedoLnResponseSend,
        SetContributorComposition,
        StatusInquiry,
        Ticket,
        approveSocialAssistResultReceive,
        confirmationReceiveResult,
        confirmationRequestReceive,
        failReceive,
        insuredPersonMismatchReceive,
        insuredPersonResponseReceive,
        noticeReceive,
    }
}
