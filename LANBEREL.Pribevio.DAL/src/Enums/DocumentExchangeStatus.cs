namespace LANBEREL.Pribevio.DAL.Enums
{
    using LANBEREL.Resources.Pribevio;
    using LANBEREL.Utility.Reflection;

    /// <summary>
    /// Статус обмена
    /// </summary>
    [FriendlyName(typeof(Text))]
    public enum DocumentExchangeStatus : byte
    {
        /// <summary>
        /// Создан
        /// </summary>
        Created = 0,

        /// <summary>
        /// Упакован
        /// </summary>
        Packed = 1,

        /// <summary>
        /// Отчет отправлен
        /// </summary>
        ReportSended = 2,

        /// <summary>
        /// Завершен
        /// </summary>
        Done = 3,

        /// <summary>
        /// Ошибка
        /// </summary>
        Error = 4,

        /// <summary>
        /// Неопознанная ошибка
        /// </summary>
        ErrorUnhandledMessage = 5, 
        
        /// <summary>
        /// Не принят
        /// </summary>
        NotAccepted = 6, 

        /// <summary>
        /// Сервер подтвердил
        /// </summary>
        ErServerConfirm = 7,

        /// <summary>
        /// ПВСО уведомление получено
        /// </summary>
        PvsoNoticeReceived = 8,

        Accepted,
        Cancelled,
        Confirmed,
        Declined,
        Delivered,
        DispatchError,
        Failed,
        FileCreated,
        Handling,
        InProgress,
        Insert,
        New,
        NotConfirmed,
        ReadyForCryptAndSign,
        ReadyForSent,
        ReadyToAppoint,
        ReceiptError,
        ReceiveResolution,
        Received,
        Report,
        SendError,
        Sended,
        Sent,
        Signed,
        SignedDocumentSent,
        StatusRejected,
        TransformError,
        WaitForAck,
        WaitForAppointment,
        WaitForResponse,
        WaitResponse,
        WaitTransaction,
        ConfirmationReceived,
        ReportReceived,
        ConfirmationSent,
        NotDelivered,
        RecipientReceive,
        ReturnedAsLogical,
        ConfirmedByOperator,
        ProcessedByOperator,
        Queued,
    }
}
