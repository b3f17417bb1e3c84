using LANBEREL.Utility.Reflection;
using LANBEREL.Edo.Repository.Resources;
using LANBEREL.Edo.Repository.Attributes;

namespace LANBEREL.Edo.Repository.Enums
{
    /// <summary>
    /// Тип транзакции документооборота.
    /// </summary>
    [FriendlyName(typeof(Text))]
    public enum TransactionType : byte
    {
        /// <summary>
        /// Первичный документ.
        /// </summary>
        [StringValue("счетФактура")]
        [EnumDescription("Первичный документ")]
        [DocumentTypeCapabilities(DocumentTypeCan.CanListVisible)]
        Invoice = 1,
        /// <summary>
        /// Подтверждение получения.
        /// </summary>
        [StringValue("подтверждениеПолучения")]
        [EnumDescription("Подтверждение получения (Первичный документ)")]
        ReceiveConfirm = 2,
        /// <summary>
        /// Извещение о получении подтверждения.
        /// </summary>
        [EnumDescription("Извещение о получении подтверждения")]
        [StringValue("извещениеОПолучении")]
        NoteConfirm = 3,
        /// <summary>
        /// Подтверждение отправки.
        /// </summary>
        [EnumDescription("Подтверждение отправки (Первичный документ)")]
        [StringValue("подтверждениеОтправки")]
        SendConfirm = 4,
        /// <summary>
        /// Извещение о получении подтверждения даты отправки.
        /// </summary>
        [EnumDescription("Извещение о получении подтверждения даты отправки")]
        [StringValue("извещениеОПолученииДата")]
        NoteConfirmDate = 5,
        /// <summary>
        /// Извещение о получении.
        /// </summary>
        [EnumDescription("Извещение о получении")]
        [StringValue("извещениеОПолученииИзвещениеСФ")]
        NoteConfirmInvoiceConf = 6,
        /// <summary>
        /// Извещение о получении подтверждения.
        /// </summary>
        [EnumDescription("Извещение о получении подтверждения")]
        [StringValue("извещениеОПолученииПодтверждениеСФ")]
        NoteConfirmInvoiceSend = 8,
        /// <summary>
        /// Подтверждение отправки (Извещение о получении).
        /// </summary>
        [EnumDescription("Подтверждение отправки (Извещение о получении)")]
        [StringValue("подтверждениеОтправкиИзвещение")]
        SendConfirmNoteInvoice = 7,
        /// <summary>
        /// Уведомление об уточнении.
        /// </summary>
        [EnumDescription("Уведомление об уточнении")]
        [StringValue("уведомлениеОбУточнении")]
        NoteOfClarification = 9,
        /// <summary>
        /// Извещение о получении уведомления об уточнении.
        /// </summary>
        [EnumDescription("Извещение о получении уведомления об уточнении")]
        [StringValue("извещениеОПолученииУточнение")]
        NoteConfirmClarification = 10,
        /// <summary>
        /// Письмо.
        /// </summary>
        [EnumDescription("Письмо")]
        [StringValue("письмо")]
        [DocumentTypeCapabilities(DocumentTypeCan.CanListVisible)]
        Letter = 11,
        /// <summary>
        /// Подтверждение оператора о получении письма.
        /// </summary>
        [EnumDescription("Подтверждение оператора о получении письма")]
        [StringValue("подтверждениеПолученияП")]
        ReceiveConfirmLetter = 12,
        /// <summary>
        /// Подтверждение оператора об отправке письма.
        /// </summary>
        [EnumDescription("Подтверждение оператора об отправке письма")]
        [StringValue("подтверждениеОтправкиП")]
        SendConfirmLetter = 13,
        /// <summary>
        /// Извещение о получении подтверждения оператора.
        /// </summary>
        [EnumDescription("Извещение о получении подтверждения оператора")]
        [StringValue("извещениеОПолученииПодтверждениеП")]
        NoteOfReceive = 14,
        /// <summary>
        /// Извещение о получении подтверждения оператора.
        /// </summary>
        [EnumDescription("Извещение о получении подтверждения оператора")]
        [StringValue("извещениеОПолученииДатаП")]
        NoteSendConfLetter = 15,
        /// <summary>
        /// Извещение о получении письма.
        /// </summary>
        [EnumDescription("Извещение о получении письма")]
        [StringValue("извещениеОПолученииП")]
        NoteRecLetter = 16,
        /// <summary>
        /// Подтверждение оператора об отправке извещения.
        /// </summary>
        [EnumDescription("Подтверждение оператора об отправке извещения")]
        [StringValue("подтверждениеОтправкиИзвещениеП")]
        ReceiveNoteConfirmLetter = 17,
        /// <summary>
        /// Извещение о получении подтверждения оператора.
        /// </summary>
        [EnumDescription("Извещение о получении подтверждения оператора")]
        [StringValue("извещениеОПолученииПодтверждениеОпП")]
        NoteRecConfLetter = 18,
        /// <summary>
        /// Ответ на письмо.
        /// </summary>
        [EnumDescription("Ответ на письмо")]
        [StringValue("ответПисьмо")]
        ResponseLetter = 19,
        /// <summary>
        /// Извещение о получении ответа на письмо.
        /// </summary>
        [EnumDescription("Извещение о получении ответа на письмо")]
        [StringValue("извещениеОПолученииОтвет")]
        NoteResponseLetter = 20,
        /// <summary>
        /// Ответная подпись.
        /// </summary>
        [StringValue("ответнаяПодпись")]
        [EnumDescription("Ответная подпись")]
        ResignAccepted = 31,
        /// <summary>
        /// Отказ в проставлении ответной подписи.
        /// </summary>
        [StringValue("отказОтветнаяПодпись")]
        [EnumDescription("Отказ в проставлении ответной подписи")]
        ResignRejected = 32,
        /// <summary>
        /// Подтверждение отправки от РЦ.
        /// </summary>
        [StringValue("подтверждениеОтправкиРЦ")]
        [EnumDescription("Подтверждение отправки от РЦ")]
        SendConfirmRC = 33,
        /// <summary>
        /// Подтверждение получения от РЦ.
        /// </summary>
        [StringValue("подтверждениеПолученияРЦ")]
        [EnumDescription("Подтверждение получения от РЦ")]
        AcceptConfirmRC = 34,
        /// <summary>
        /// Подтверждение получения от оператора-получателя.
        /// </summary>
        [StringValue("подтверждениеПолученияОператорРЦ")]
        [EnumDescription("Подтверждение получения от оператора-получателя")]
        ReceiveConfirmRC = 35,
        /// <summary>
        /// Ошибка.
        /// </summary>
        [StringValue("ошибка")]
        [EnumDescription("Ошибка")]
        Error = 36,
        /// <summary>
        /// Сообщение от РЦ.
        /// </summary>
        [StringValue("пакетОтРЦ")]
        [EnumDescription("Сообщение от РЦ")]
        IncomingRCPackage = 37,
        /// <summary>
        /// Торговый документ.
        /// </summary>
        [StringValue("торгДокумент")]
        [EnumDescription("Торговый документ")]
        TorgDoc = 38,
        /// <summary>
        /// Титул.
        /// </summary>
        [StringValue("титул")]
        [EnumDescription("Титул")]
        Title = 39,
        /// <summary>
        /// Предложение об аннулировании.
        /// </summary>        
        [StringValue("предложениеОбАннулировании")]
        [EnumDescription("Предложение об аннулировании")]
        Cancellation = 40,
        /// <summary>
        /// Извещение о получении документа.
        /// </summary>        
        [StringValue("извещениеОПолученииДокумент")]
        [EnumDescription("Извещение о получении документа")]
        NoteConfirmDocument = 41,
        /// <summary>
        /// Титул покупателя.
        /// </summary>
        [StringValue("титулПокупателя")]
        [EnumDescription("Титул покупателя")]
        TitleCustomer = 42,
        /// <summary>
        /// Титул заказчика.
        /// </summary>
        [StringValue("титулЗаказчика")]
        [EnumDescription("Титул заказчика")]
        TitleBuer = 43,
        /// <summary>
        /// Уведомление о принятии предложения об аннулировании.
        /// </summary>        
        [StringValue("уведомлениеОПринятииПОА")]
        [EnumDescription("Уведомление о принятии предложения об аннулировании")]
        NoteConfirmOfCancellation = 44,
        /// <summary>
        /// Уведомление об уточнении предложения об аннулировании.
        /// </summary>        
        [StringValue("уведомлениеОбУточнииПОА")]
        [EnumDescription("Уведомление об уточнении предложения об аннулировании")]
        NoteClarificationOfCancellation = 45,
        /// <summary>
        /// Неформализованный документ.
        /// </summary>        
        [StringValue("неформализованныйДокумент")]
        [EnumDescription("Неформализованный документ")]
        OuterDocument = 46,
        /// <summary>
        /// Уведомление о принятии документа.
        /// </summary>        
        [StringValue("уведомлениеОПринятииДокумента")]
        [EnumDescription("Уведомление о принятии документа")]
        NoteConfirmOfDocument = 47,
        
        /// <summary>
        /// Приглашение.
        /// </summary>        
        [StringValue("приглашение")]
        [EnumDescription("Приглашение")]
        Invitation = 48,

        /// <summary>
        /// Ответное Приглашение.
        /// </summary>        
        [StringValue("ответноеПриглашение")]
        [EnumDescription("Ответное Приглашение")]
        AcceptInvitation = 49,

        /// <summary>
        /// Разрыв Приглашения.
        /// </summary>        
        [StringValue("разрывПриглашения")]
        [EnumDescription("Разрыв Приглашения")]
        RejectInvitation = 50,

        /// <summary>
        /// Подтверждение получения ГИС МТ.
        /// </summary>        
        [EnumDescription("Подтверждение получения ГИС МТ")]
        [StringValue("подтверждениеОтправкиМОТП")]
        SendToMotpConfirm = 51,

        /// <summary>
        /// Результат обработки в ГИС МТ.
        /// </summary>        
        [EnumDescription("Результат обработки в ГИС МТ")]
        [StringValue("подтверждениеПолученияМОТП")]
        ReceiveMotpConfirm = 52,

        /// <summary>
        /// Подтверждение получения (Извещение о получении)
        /// </summary>
        [EnumDescription("Подтверждение получения (Извещение о получении) ")]
        [StringValue("подтверждениеПолученияИзвещение")]
        ReceiveConfirmNoteInvoice = 53,

        /// <summary>
        /// Подтверждение получения (Уведомление об уточнении)
        /// </summary>
        [EnumDescription("Подтверждение получения (Уведомление об уточнении) ")]
        [StringValue("подтверждениеПолученияУОУ")]
        ReceiveConfirmNoteOfClarification = 54,

        /// <summary>
        /// Подтверждение отправки (Уведомление об уточнении)
        /// </summary>
        [EnumDescription("Подтверждение отправки (Уведомление об уточнении)")]
        [StringValue("подтверждениеОтправкиУОУ")]
        SendConfirmNoteOfClarification = 55,

        /// <summary>
        /// Подтверждение получения (Титул покупателя)
        /// </summary>
        [EnumDescription("Подтверждение получения (Титул покупателя)")]
        [StringValue("подтверждениеПолученияТитул")]
        ReceiveConfirmTitleCustomer = 56,

        /// <summary>
        /// Подтверждение отправки (Титул покупателя)
        /// </summary>
        [EnumDescription("Подтверждение отправки (Титул покупателя)")]
        [StringValue("подтверждениеОтправкиТитул")]
        SendConfirmTitleCustomer = 57,

        [StringValue("APPROVE")]
        APPROVE = 58,

        AUTOREJECT = 59,

        AcknowledgedNoteOfClarification = 60,

        AnnulmentConfirm = 61,

        AnnulmentDeny = 62,

        AnnulmentRequest = 63,

        Answered = 64,

        ApprovedEU = 65,

        ApprovedOrgDoc = 66,

        CLARIFYING_NOTE_TO_DOCUMENT = 67,

        CancellationDeclination = 68,

        CancellationDoc = 69,

        CancellationProposed = 70,

        CertificationError = 71,

        Certified = 72,

        [StringValue("Confirm")]
        Confirm = 73,

        ConfirmationCancellation = 74,

        CreateInLetterFormal1_2 = 75,

        CreateNoteClarificationOfDocument = 76,

        DELIVERED = 77,

        DeletedNotification = 78,

        DeliveryDept = 79,

        DeliveryNotice = 80,

        DirectDeliveryAnnulment = 81,

        Document = 82,

        DocumentByRecipientError = 83,

        DocumentBySenderError = 84,

        DocumentConfirm = 85,

        DocumentExchangeRejected = 86,

        DocumentList = 87,

        DocumentListQuery = 88,

        DocumentListQueryAnswer = 89,

        ExchangePreparingError = 90,

        ExchangeTermination = 91,

        InvitationAcceptance = 92,

        InvitationRejection = 93,

        JointNotice = 94,

        KPrinVnUTOCH = 95,

        LetterReceipt = 96,

        /// <summary>
        /// Main document of an outer invoice exchange; shares the code of ReceiverUpdateSf, which its package carries.
        /// </summary>
        [StringValue("MainDocument")]
        MainDocument = 124,

        MemberDeny = 98,

        MemberСorrigendum = 99,

        NaznIzm = 100,

        NoteConfirmReceipt = 101,

        NoticeOnAnnulment = 102,

        OBLIGATORY_CONFIRMATION = 103,

        OperatorConfirmation = 104,

        OperatorInvitation = 105,

        OperatorSignConfirmation = 106,

        OperatorSignConfirmationRequest = 107,

        Original = 108,

        [StringValue("Outgoing")]
        Outgoing = 109,

        PartlyRejected = 110,

        PersonalInvitation = 111,

        PersonalInvitationChanges = 112,

        PrintedNotification = 113,

        ProcessingNotification = 114,

        [StringValue("REJECT")]
        REJECT = 115,

        ReadNotice = 116,

        RearrangementAccepted = 117,

        ReceiptCertified = 118,

        [StringValue("ReceiptNotice")]
        ReceiptNotice = 119,

        ReceiveConfirmation = 120,

        [StringValue("ReceiveConfirmationNotification")]
        ReceiveConfirmationNotification = 121,

        ReceiveConfirmationRequest = 122,

        ReceiverCreateTorgS = 123,

        ReceiverUpdateSf = 124,

        RejectCancellation = 125,

        Rejected = 126,

        Rejection = 127,

        RestrictedSend = 128,

        ResultInvitationAccept = 129,

        ResultInvitationReject = 130,

        ResultInvitationRequest = 131,

        [StringValue("SENTED")]
        SENTED = 132,

        SendConfirmation = 133,

        SendConfirmationRequest = 134,

        SendInvite = 135,

        SendOutLetterFormal1_2 = 136,

        SendReady = 137,

        SendReceipt = 138,

        SendResponse = 139,

        /// <summary>
        /// Letter sent in a letter exchange; shares the code of Letter, which its package carries.
        /// </summary>
        [StringValue("SentNotification")]
        SentNotification = 11,

        Signature = 141,

        SignatureRequest = 142,

        Signed = 143,

        SignedDocumentAccepted = 144,

        SignedNotification = 145,

        SupplementaryDelivery = 146,

        Syncronization = 147,

        TorgDeliveryConfirm = 148,

        /// <summary>
        /// Main document of a torg exchange; shares the code of ReceiverCreateTorgS, which its package carries.
        /// </summary>
        [StringValue("TorgMainDocument")]
        TorgMainDocument = 123,

        TorgReject = 150,

        UPD = 151,

        UVUTOCH = 152,

        UniversalDocument = 153,

        UniversalDocumentSignature = 154,

        ЗапросНаУточнениеОстованиеОтвержения = 155,

        ЗапросТитулаПокупателя = 156,

        ЗапросТитулаПродавца = 157,

        ОтветНаОстованиеОтвержения = 158,

        ОтветСОтвержениемПОА = 159,

        ПродлениеСрокаПредоставленияПоДокументу = 160,
        NoteSelfConfirm = 161,
        SelfSign = 162,
        NoteOfClarifyAccept = 163,
        SignReceived = 164
    }
}
