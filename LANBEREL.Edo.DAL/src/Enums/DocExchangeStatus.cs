/*
 * Numeric enumerations for EDO state: the status of a document exchange, bit flags for a
 * document's state, a document's unload state, and the status of an EdoStatement application.
 * Every member has an explicit number, so values do not depend on declaration order. Only some
 * members carry display text through StringValue and EnumDescription attributes.
 * DocumentExchangeStatus and DocumentFlags also point FriendlyName at the Text resource type.
 */
using LANBEREL.Utility.Reflection;
using LANBEREL.Resources.Edo;
using System;

namespace LANBEREL.Edo.DAL.Enums
{
    /// <summary>
    /// Статусы обмена документами
    /// </summary>
    [FriendlyName(typeof(Text))]
    public enum DocumentExchangeStatus : byte
    {
        /// <summary>
        /// Создан
        /// </summary>
        [EnumDescription("Создан")]
        Created = 0,

        /// <summary>
        /// Начат
        /// </summary>
        [EnumDescription("Начат")]
        Started = 2,

        /// <summary>
        /// Окончен
        /// </summary>
        [EnumDescription("Окончен")]
        Finished = 3,

        /// <summary>
        /// Error and Posted carry no EnumDescription, unlike Created, Started and Finished; no
        /// member of this enum uses the value 1.
        /// </summary>
        Error = 4,

        Posted = 5
    }

    /// <summary>
    /// Статусы состояния документа
    /// </summary>
    [Flags]
    [FriendlyName(typeof(Text))]
    public enum DocumentFlags
    {
        /// <summary>
        /// Each non-zero member is a separate bit, so states combine: Deleted|Viewed is 5, and
        /// Signed is tested by bit value 2; None means no bit is set.
        /// </summary>
        None = 0,
        Deleted = 1,
        Signed = 2,
        Viewed = 4,
    }

    /// <summary>
    /// состояние документа по выгрузке (для EdoStatement)
    /// </summary>
    public enum DocumentUnload
    {
        /// <summary>
        /// The short StringValue and the EnumDescription hold the same text here; in
        /// EdoStatementStatus they can differ.
        /// </summary>
        [StringValue("Не выбрано")]
        [EnumDescription("Не выбрано")]
        None = 0,
        [StringValue("Выгружен")]
        [EnumDescription("Выгружен")]
        Unload = 1,
        [StringValue("Не выгружен")]
        [EnumDescription("Не выгружен")]
        NotUnload = 2
    }

    /// <summary>
    /// Статус заявления в Edostatement
    /// </summary>
    public enum EdoStatementStatus
    {
        /// <summary>
        /// None is 0, the default of an unset field of this type; members 1 to 20 carry both a
        /// short label and a description.
        /// </summary>
        [StringValue("Не выбрано")]
        [EnumDescription("Не выбрано")]
        None = 0,
        [StringValue("Черновик")]
        [EnumDescription("Черновик")]
        Dirty = 1,
        [StringValue("В процессе")]
        [EnumDescription("В процессе")]
        Processed = 2,
        [StringValue("Принято")]
        [EnumDescription("Принято")]
        Accepted = 3,
        /// <summary>
        /// Here EnumDescription adds the condition in parentheses while StringValue keeps only the
        /// short label, so the two attributes yield different text.
        /// </summary>
        [StringValue("Доставлено")]
        [EnumDescription("Доставлено (после получения извещения от получателя)")]
        DeliveredAfterReceiptNoticeRecipient = 4,
        [StringValue("К отправке")]
        [EnumDescription("К отправке")]
        ReadyToSend = 5,
        [StringValue("Ожидание подписи")]
        [EnumDescription("Ожидание подписи (после получения извещения от получателя, если требуется ответная подпись)")]
        WaitingSignature = 6,
        [StringValue("Не подписан")]
        [EnumDescription("Не подписан")]
        ForSignature = 7,
        [StringValue("Отказано в подписи")]
        [EnumDescription("Отказано в подписи")]
        DeniedSign = 8,
        [StringValue("Подписано")]
        [EnumDescription("Подписано")]
        Signed = 9,
        [StringValue("Требует уточнения")]
        [EnumDescription("Требует уточнения (после получения извещения от получателя, если требуется ответная подпись)")]
        RequiresClarification = 10,
        [StringValue("Затребовано уточнение")]
        [EnumDescription("Затребовано уточнение")]
        RequestedClarification = 11,
        [StringValue("Отправлено")]
        [EnumDescription("Отправлено")]
        InviteSended = 12,
        [StringValue("Подтверждено")]
        [EnumDescription("Подтверждено")]
        InviteConfirmed = 13,
        [StringValue("Ожидание")]
        [EnumDescription("Ожидание")]
        InviteWaiting = 14,
        [StringValue("Отказано")]
        [EnumDescription("Отказано")]
        InviteRejected = 15,
        [StringValue("Удален")]
        [EnumDescription("Удален")]
        InviteDeleted = 16,
        [StringValue("Ошибка")]
        [EnumDescription("Ошибка")]
        Error = 17,
        [StringValue("Начато аннулирование")]
        [EnumDescription("Начато аннулирование")]
        Cancelling = 18,
        [StringValue("Аннулировано")]
        [EnumDescription("Аннулировано")]
        Cancelled = 19,
        /// <summary>
        /// Торговый документ отклонен (титул не принят).
        /// </summary>
        [StringValue("Отклонено")]
        [EnumDescription("Отклонено")]
        Rejected = 20,

        /// <summary>
        /// From here to Sending the values run on consecutively from 21 to 33 with no StringValue
        /// or EnumDescription attribute.
        /// </summary>
        AttachmentsFailed = 21,

        AttachmentsProcessing = 22,

        AttachmentsReceiving = 23,

        AttachmentsSending = 24,

        Completed = 25,

        CompletedByCounterparty = 26,

        ExchangeTerminated = 27,

        InProgress = 28,

        InvitationReceived = 29,

        NotSent = 30,

        Processing = 31,

        RejectedByUs = 32,

        Sending = 33
    }
}
