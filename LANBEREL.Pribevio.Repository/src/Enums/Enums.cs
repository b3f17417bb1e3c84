using LANBEREL.Resources.Pribevio;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Pribevio.Repository.Enums
{
    /// <summary>
    /// Состояние ЛН
    /// </summary>
    public enum DisabiltySheetState
    {
        /// <summary>
        /// черновик
        /// </summary>
        [StringValue("Черновик")]Dirty,
        /// <summary>
        /// черновик на добавление исправлении
        /// </summary>
        [StringValue("Черновик исправлений")] CorrectedDirty,
        /// <summary>
        /// Ошибка при обработке ФСС
        /// </summary>
        [StringValue("Ошибка")] Error = 3,
        /// <summary>
        /// открыт - Установите признак вводится впервые  
        /// </summary>
        [StringValue("Открыт")] Open,
        /// <summary>
        /// продлен - Укажите причину продления
        /// </summary>
        [StringValue("Продлен")] Extended,
        /// <summary>
        /// закрыт - Укажите дату закрытия ЛН код ЛПУ 
        /// </summary>
        [StringValue("Закрыт")] Closed,
        /// <summary>
        /// обратился на МСЭ - Укажите место направления 
        /// </summary>
        [StringValue("Направление на МСЭ")] ReferralMSE,
        /// <summary>
        /// дополнен по результатом МСЭ - Укажите причину изменения по результатам МСЭ 
        /// </summary>
        [StringValue("Дополнен МСЭ")] UpdatedMSE,
        /// <summary>
        /// заполнен для выплаты ПВСО ( для выплаты пособия страхователем )
        /// </summary>
        [StringValue("Заполнен Страхователем")] Filled,//заполнен для выплаты ПВСО ( для выплаты пособия страхователем) 
        /// <summary>
        /// заполнен для включения в реестр ПВСО
        /// </summary>
        [StringValue("Заполнен Страхователем (реестр ПВСО)")] FilledReestr,//заполнен для включения в реестр ПВСО
        /// <summary>
        /// пособие выплачено
        /// </summary>
        [StringValue("Пособие выплачено")] BenefitPaid,//пособие выплачено
        /// <summary>
        /// действия прекращены
        /// </summary>
        [StringValue("Действия прекращены")] ActionsTerminated,//действия прекращены
        /// <summary>
        /// Корректировка ошибки(а) по данныем перерачета.
        /// </summary>
        [StringValue("Ошибка")] ErrorCorrected,//ошибка 
        /// <summary>
        /// Отправлен запрос в ФСС
        /// </summary>
        [StringValue("Запрос ЭЛН")] Request,

        // Состояния ЭЛН 2.0, по которым проверяются поля листка: те же коды ФСС, что и выше
        // (010 открыт, 020 продлен, 030 закрыт, 040 направлен на МСЭ, 050 дополнен МСЭ,
        // 060 заполнен страхователем).
        [StringValue("Открыт")] OpenFirst = Open,
        [StringValue("Продлен")] OpenDouble = Extended,
        [StringValue("Закрыт")] CloseTreat = Closed,
        [StringValue("Направление на МСЭ")] OpenContinue = ReferralMSE,
        [StringValue("Дополнен МСЭ")] OpenContinueDouble = UpdatedMSE,
        [StringValue("Заполнен Страхователем")] CloseEmployer = Filled,

        // Состояния листка в программе (черновики, отправка, подписание, ответы ФСС)
        [StringValue("Черновик")] Draft = Request + 1,
        [StringValue("Сохранен")] Saved,
        [StringValue("Создан")] Created,
        [StringValue("Новый")] New,
        [StringValue("Демо")] Demo,
        [StringValue("Записан")] Recorded,
        [StringValue("Дополнен")] Appended,
        [StringValue("Номер уже присвоен")] AlreadyNumbered,
        [StringValue("Для МЛ")] ForMl,
        [StringValue("Отправлен для МЛ")] SentForMl,
        [StringValue("МЛ не создан")] MlNotCreated,
        [StringValue("Ошибка отправки")] SendError,
        [StringValue("Запрос исправления")] RequestCorrection,
        [StringValue("Отправлен")] Completed,
        [StringValue("Аннулирован")] Canceled,
        [StringValue("Недействителен")] Void,
        [StringValue("Повторная нетрудоспособность")] RepeatedIncapacitance,
        [StringValue("Временно нетрудоспособен")] TemporarilyInvalid,
        [StringValue("Смена ухода за ребенком")] ShiftCareOfChild,
        [StringValue("Ожидает подписания")] WaitingForSigning,
        [StringValue("Ошибка подписи")] HasSignError,
        [StringValue("Ошибка сервера")] ServerError,
        [StringValue("Ошибка повторного запроса")] RequestAgainError,
        [StringValue("Требует повторной корректировки")] NeedReCorrecting,
        [StringValue("Создается")] InCreating,
        [StringValue("Зарегистрирован")] Registred,
        [StringValue("Предварительная проверка на сервере")] PreServerCheck,
        [StringValue("Предварительное решение врача")] PreMedicalDecision,
        [StringValue("Есть решение врача")] HasMedicalDecision,
        [StringValue("Ошибка проверки обоснованности")] HasReasonablenessCheckError,
        [StringValue("Закрыт успешно")] ClosedSuccesfull,
        [StringValue("Закрыт (ЭСТД)")] ESTDClosed
    }

    /// <summary>
    /// Вид документа ( тран документа )
    /// </summary>
    [FriendlyName(typeof(Text))]
    public enum DocumentType : byte
    {
        /// <summary>
        /// Пфсс
        /// </summary>
        [EnumDescription("Расчёт форма-4 ФСС РФ")]
        [StringValue("Pribevio4")]
        Pribevio4,
        /// <summary>
        /// Квитанция об ошибках
        /// </summary>
        [EnumDescription("Квитанция о получении Расчёта с ошибками")]
        [StringValue("TicketWithErrors")]
        TicketWithErrors,
        /// <summary>
        /// Kвитанция
        /// </summary>
        [EnumDescription("Квитанция о получении Расчёта")]
        [StringValue("Ticket")]
        Ticket,
        /// <summary>
        /// Пакет вложения p7m
        /// </summary>
        [EnumDescription("Вложение в протокол")]
        [StringValue("P7M")]
        P7M,
        /// <summary>
        /// Текстовое описание ошибки
        /// </summary>
        [EnumDescription("Описание ошибки")]
        [StringValue("ErrorDescription")]
        ErrorDescription,
        /// <summary>
        /// Подтверждение получения сервером
        /// </summary>
        [EnumDescription("Подтверждение сервера")]
        [StringValue("ErServerConfirmation")]
        ErServerConfirmation,
        /// <summary>
        /// Реестр сведений
        /// </summary>
        [EnumDescription("Реестр сведений")]
        [StringValue("RegistryInfo")]
        RegistryInfo,
        /// <summary>
        /// Пфсс. Подтверждение ОВЭД
        /// </summary>
        [EnumDescription("Подтверждение ОВЭД")]
        [StringValue("POVED")]
        POVED,
        /// <summary>
        /// Плсс
        /// </summary>
        [EnumDescription("Реестр сведений о получателях специальных социальных выплат")]
        [StringValue("IncentivePayments")]
        IncentivePayments,

        //ПВСО
        /// <summary>
        /// Извещение ПВСО
        /// </summary>
        [EnumDescription("Извещение ПВСО")]
        [StringValue("PvsoNotice")]
        PvsoNotice,
        /// <summary>
        /// Подтверждение принятия ПВСО
        /// </summary>
        [EnumDescription("Подтверждение принятия ПВСО")]
        [StringValue("PvsoNoticeConfirm")]
        PvsoNoticeConfirm,
        /// <summary>
        /// Результат подтверждение принятия ПВСО
        /// </summary>
        [EnumDescription("Результат подтверждение принятия ПВСО")]
        [StringValue("PvsoResultNoticeConfirm")]
        PvsoResultNoticeConfirm,

        // Пособие по погребению ЭЛН
        /// <summary>
        /// Реестр сведений о пособии по погребению
        /// </summary>
        [EnumDescription("Реестр сведений о пособии по погребению")]
        [StringValue("ReestrPosobPoPogr")]
        ReestrPosobPoPogr,

        // Пособие по оплате дополнительных дней  ЭЛН
        /// <summary>
        /// Реестр сведений о пособии по оплате доп. 4 дней
        /// </summary>
        [EnumDescription("Реестр сведений о пособии по оплате доп. 4 дней")]
        [StringValue("ReestrDopOp4Day")]
        ReestrDopOp4Day,

        /// <summary>
        /// Сведения о застрахованном лице
        /// </summary>
        [EnumDescription("Сведения о застрахованном лице")]
        [StringValue("InsuredPerson")]
        InsuredPerson,

        /// <summary>
        /// Информация о несоответствии сведений о застрахованном лице
        /// </summary>
        [EnumDescription("Информация о несоответствии сведений о застрахованном лице")]
        [StringValue("mismatchInfo")]
        MismatchInfo,

        /// <summary>
        /// Запрос на проверку, подтверждение, корректировку сведений проактивной выплаты страхового обеспечения
        /// </summary>
        [EnumDescription("Запрос на проверку, подтверждение, корректировку сведений проактивной выплаты страхового обеспечения")]
        [StringValue("ConfirmationRequest")]
        ConfirmationRequest,

        /// <summary>
        /// Уведомление о статусе выплаты пособия
        /// </summary>
        [EnumDescription("Уведомление о статусе выплаты пособия")]
        [StringValue("paymentStatusNotice")]
        PaymentStatusNotice,

        /// <summary>
        /// Уведомление об изменении ЭЛН
        /// </summary>
        [EnumDescription("Уведомление об изменении ЭЛН")]
        [StringValue("changeElnNotice")]
        ChangeElnNotice,

        /// <summary>
        /// Результат регистрации сведений о застрахованном лице
        /// </summary>
        [EnumDescription("Результат регистрации сведений о застрахованном лице")]
        [StringValue("InsuredPersonResponse")]
        InsuredPersonResponse,

        /// <summary>
        /// Информация о жизненных событиях
        /// </summary>
        [EnumDescription("Информация о жизненных событиях")]
        [StringValue("EventLife")]
        EventLife,


        /// <summary>
        /// Результат обработки информации о жизненных событиях
        /// </summary>
        [EnumDescription("Результат обработки информации о жизненных событиях")]
        [StringValue("EventLifeResult")]
        EventLifeResult,

        /// <summary>
        /// Ответ на запрос проверки, подтверждения, корректировки сведений проактивной выплаты страхового обеспечения
        /// </summary>
        [EnumDescription("Ответ на запрос проверки, подтверждения, корректировки сведений проактивной выплаты страхового обеспечения")]
        [StringValue("ApproveSocialAssist")]
        ApproveSocialAssist,

        /// <summary>
        /// Результат обработки ответа на запрос проверки, подтверждения, корректировки сведений проактивной выплаты страхового обеспечения
        /// </summary>
        [EnumDescription("Результат обработки ответа на запрос проверки, подтверждения, корректировки сведений проактивной выплаты страхового обеспечения")]
        [StringValue("ApproveSocialAssistResult")]
        ApproveSocialAssistResult,

        /// <summary>
        /// Запрос статуса выплаты пособия по временной нетрудоспособности и материнству
        /// </summary>
        [EnumDescription("Запрос статуса выплаты пособия по временной нетрудоспособности и материнству")]
        [StringValue("PaymentStatusRequest")]
        PaymentStatusRequest,

        /// <summary>
        /// Статус выплаты пособия по временной нетрудоспособности и материнству
        /// </summary>
        [EnumDescription("Статус выплаты пособия по временной нетрудоспособности и материнству")]
        [StringValue("PaymentStatusResponse")]
        PaymentStatusResponse,

        /// <summary>
        /// Уведомление о прекращении отпуска по уходу за ребенком до полутора лет
        /// </summary>
        [EnumDescription("Уведомление о прекращении отпуска по уходу за ребенком до полутора лет")]
        [StringValue("NoticeTerminationRequest")]
        NoticeTerminationRequest,

        /// <summary>
        /// Результат обработки уведомления о прекращении отпуска по уходу за ребенком до полутора лет
        /// </summary>
        [EnumDescription("Результат обработки уведомления о прекращении отпуска по уходу за ребенком до полутора лет")]
        [StringValue("NoticeTerminationResponse")]
        NoticeTerminationResponse,

        /// <summary>
        /// Ошибка запроса
        /// </summary>
        [EnumDescription("Ошибка запроса")]
        [StringValue("ProactiveError")]
        ProactiveError,

        /// <summary>
        /// Уведомление о снятии с учета
        /// </summary>
        [EnumDescription("Уведомление о снятии с учета")]
        [StringValue("pribevioUnregisterNotice")]
        pribevioUnregisterNotice,

        [StringValue("AccidentIndex")]
        AccidentIndex,
        [StringValue("ConfirmMessageReadRequest")]
        ConfirmMessageReadRequest,
        [StringValue("Correction")]
        Correction,
        [StringValue("DescriptionOpis")]
        DescriptionOpis,
        [StringValue("Eln090")]
        Eln090,
        [StringValue("ElnRequest")]
        ElnRequest,
        [StringValue("EmploymentInfo")]
        EmploymentInfo,
        [StringValue("EmploymentInfoResponse")]
        EmploymentInfoResponse,
        [StringValue("FirstEmployerDeclaration")]
        FirstEmployerDeclaration,
        [StringValue("FormClarificationExplanation")]
        FormClarificationExplanation,
        [StringValue("FormClarificationRequest")]
        FormClarificationRequest,
        [StringValue("FormProactiveCancellation")]
        FormProactiveCancellation,
        [StringValue("FormProactiveCancellationWithClarification")]
        FormProactiveCancellationWithClarification,
        [StringValue("FormProactivePayout")]
        FormProactivePayout,
        [StringValue("FormProactivePayoutWithClarification")]
        FormProactivePayoutWithClarification,
        [StringValue("FormProactiveRejectedPaymentOrder")]
        FormProactiveRejectedPaymentOrder,
        [StringValue("FormProactiveRejectedPaymentOrderWithClarification")]
        FormProactiveRejectedPaymentOrderWithClarification,
        [StringValue("INN")]
        INN,
        [StringValue("IncentivePaymentsRegistry")]
        IncentivePaymentsRegistry,
        [StringValue("Information")]
        Information,
        [StringValue("InformationBank")]
        InformationBank,
        [StringValue("MSG_104")]
        MSG_104,
        [StringValue("None")]
        None,
        [StringValue("Notice")]
        Notice,
        [StringValue("OtherAccidentIndex")]
        OtherAccidentIndex,
        [StringValue("OtherAccounting")]
        OtherAccounting,
        [StringValue("OtherEln090")]
        OtherEln090,
        [StringValue("OtherElnRequest")]
        OtherElnRequest,
        [StringValue("OtherReestr")]
        OtherReestr,
        [StringValue("OtherStateRegistrationAccounting")]
        OtherStateRegistrationAccounting,
        [StringValue("OtherStateRegistrationReestr")]
        OtherStateRegistrationReestr,
        [StringValue("OtherUncompletedDocuments")]
        OtherUncompletedDocuments,
        [StringValue("PaymentRegistry")]
        PaymentRegistry,
        [StringValue("PostForInfo")]
        PostForInfo,
        [StringValue("PostForStrah")]
        PostForStrah,
        [StringValue("PovedContentRequest")]
        PovedContentRequest,
        [StringValue("PovedRegistry")]
        PovedRegistry,
        [StringValue("ProactiveAct")]
        ProactiveAct,
        [StringValue("ProactiveAktSverki")]
        ProactiveAktSverki,
        [StringValue("ProactiveArchive")]
        ProactiveArchive,
        [StringValue("ProactiveDeclaration")]
        ProactiveDeclaration,
        [StringValue("ProactiveOrder")]
        ProactiveOrder,
        [StringValue("PvsoIllNoticeRequestCommit")]
        PvsoIllNoticeRequestCommit,
        [StringValue("PvsoIllNoticeRequestConf")]
        PvsoIllNoticeRequestConf,
        [StringValue("PvsoIllNoticeRequestInitiate")]
        PvsoIllNoticeRequestInitiate,
        [StringValue("PvsoNoticeRequestConf")]
        PvsoNoticeRequestConf,
        [StringValue("PvsoNoticeRequestInitiate")]
        PvsoNoticeRequestInitiate,
        [StringValue("ReceiptProtocol")]
        ReceiptProtocol,
        [StringValue("RegistryCustomerInfo")]
        RegistryCustomerInfo,
        [StringValue("StateRegistrationAccounting")]
        StateRegistrationAccounting,
        [StringValue("StateRegistrationReestr")]
        StateRegistrationReestr,
        [StringValue("Statement")]
        Statement,
        [StringValue("UncompletedDocuments")]
        UncompletedDocuments,
        [StringValue("Unknow")]
        Unknow,
        [StringValue("XmlAttachmentConfirm")]
        XmlAttachmentConfirm,
        [StringValue("XmlAttachmentError")]
        XmlAttachmentError,
        [StringValue("XmlAttachmentPoved")]
        XmlAttachmentPoved,
        [StringValue("XmlAttachmentSuccess")]
        XmlAttachmentSuccess,
        [StringValue("_0500114")]
        _0500114,
        [StringValue("approveSocialAssistResultGuid")]
        approveSocialAssistResultGuid,
        [StringValue("confirmReadGuid")]
        confirmReadGuid,
        [StringValue("confirmationRequestDocGuid")]
        confirmationRequestDocGuid,
        [StringValue("failDocGuid")]
        failDocGuid,
        [StringValue("insuredPersonMismatchGuid")]
        insuredPersonMismatchGuid,
        [StringValue("insuredPersonRequestDocGuid")]
        insuredPersonRequestDocGuid,
        [StringValue("insuredPersonResponseGuid")]
        insuredPersonResponseGuid,
        [StringValue("noticeDocGuid")]
        noticeDocGuid,
        OutsouceEmploeeCsvFile,
        NDS,
        FormOfVoucherForPregnancyAndChildbirth,
        DivorceReport2012,
        FormOfVoucherForSettlingForTravel,
        BirthReport2012,
        InformationForSocialAssistance490,
        ELN_189N,
        FormScanDoc,
        FormDecisionActionCancelElectron,
        SurchargeReport,
        Report,
        PacketMessage,
        EKVED,
        AttachmentsList,
        EP3C,
        EP3F,
        EP3L,
        EP3P,
        EP3V,
        SubdividionsData,
        WorkersListData,
    }
}
