using LANBEREL.Utility.Reflection;

namespace LANBEREL.Infrastructure.DAL.Enums
{
    /// <summary>
    /// Состояние заявки.
    /// </summary>
    public enum StatementStatus
    {
        /// <summary>
        /// Не выбрано.
        /// </summary>
        [StringValue("Не выбрано")]
        None = 0,

        /// <summary>
        /// Принято.
        /// </summary>
        [StringValue("Принято")]
        Accepted = 1,

        /// <summary>
        /// Отвергнуто.
        /// </summary>
        [StringValue("Отвергнуто")]
        Rejected = 2,

        /// <summary>
        /// К уточнению.
        /// </summary>
        [StringValue("К уточнению")]
        SpecificationRequared = 3,

        /// <summary>
        /// В процессе.
        /// </summary>
        [StringValue("В процессе")]
        Processing = 4,

        /// <summary>
        /// Ошибка.
        /// </summary>
        [StringValue("Ошибка")]
        Error = 5,

        /// <summary>
        /// Черновик.
        /// </summary>
        [StringValue("Черновик")]
        Dirty = 6,

        /// <summary>
        /// В ожидании
        /// </summary>
        [StringValue("В ожидании")]
        Requirements = 7,

        /// <summary>
        /// Входящее
        /// </summary>
        [StringValue("Входящее")]
        Incoming = 8,

        /// <summary>
        /// К отправке
        /// </summary>
        [StringValue("К отправке")]
        ReadyToSend = 9,

        /// <summary>
        /// Сервис. Принято из-за наличия заявки на целиком
        /// </summary>
        [StringValue("Принято")]
        RequirementsAccepted = 10,

        /// <summary>
        /// Сервис. Отвергнуто из-за удалениия соответствующей заявки на целиком 
        /// </summary>
        [StringValue("Отвергнуто")]
        RequirementsRejected = 11,

        /// <summary>
        /// Просмотрено
        /// </summary>
        [StringValue("Просмотрено")]
        Viewed = 12,

        /// <summary>
        /// Подписано
        /// </summary>
        [StringValue("Подписано")]
        Signed = 13,

        /// <summary>
        /// Не подписано
        /// </summary>
        [StringValue("Не подписано")]
        UnSigned = 14,

        /// <summary>
        /// Не проверено
        /// </summary>
        [StringValue("Не проверено")]
        NotCheck = 15,

        /// <summary>
        /// Проверено
        /// </summary>
        [StringValue("Проверено")]
        Check = 16,

        /// <summary>
        /// Ошибки проверки
        /// </summary>
        [StringValue("Ошибки проверки")]
        CheckError = 17,

        /// <summary>
        /// Предупреждения проверки
        /// </summary>
        [StringValue("Предупреждения проверки")]
        CheckWarning = 18,

        /// <summary>
        /// Подпись недействительна
        /// </summary>
        [StringValue("Подпись недействительна")]
        SignatureIsInvalid = 19,

        /// <summary>
        /// Проверка подписи
        /// </summary>
        [StringValue("Проверка подписи")]
        SignatureVerification = 20,

        /// <summary>
        /// Консолидировано
        /// </summary>
        [StringValue("Консолидировано")]
        Konsolidated = 21,

        /// <summary>
        /// Ожидает проверки
        /// </summary>
        [StringValue("Ожидает проверки")]
        ToBeChecked = 22,

        [StringValue("Текущие")]
        Current = 23,

        [StringValue("Не отправлено")]
        NotSent = 24,

        [StringValue("Отправлено")]
        Sent = 25,

        [StringValue("Принято")]
        Adopted = 26,

        [StringValue("Приостановлено")]
        Paused = 27,

        NoFile,
        FileCreated,
        NotControled,
        NotDefined,
        Impossible,
        [StringValue("Отменено")]
        Canceled,
        [StringValue("Завершено")]
        Completed,
        [StringValue("Внесено")]
        Inserted,
        Skip,
        All,
        NotApproved,
        HasNotBeenSent,
        ApprovedKAL,
        RejectedKAL,
        RejectedAfterAccept,

        /// <summary>
        /// Принято частично.
        /// </summary>
        [StringValue("Принято частично")]
        PartiallyAccepted,

        /// <summary>
        /// Подтверждено.
        /// </summary>
        [StringValue("Подтверждено")]
        Confirmed,

        /// <summary>
        /// Проблемы маршрутизации: документ не удалось направить по маршруту.
        /// </summary>
        [StringValue("Проблемы маршрутизации")]
        RoutingProblems,

        /// <summary>
        /// Требования без состояния приёма: квитанция о приёме ещё не подписана.
        /// </summary>
        [StringValue("Квитанция не подписана")]
        AswerOnlyNotSign,

        /// <summary>
        /// Сервис. Отбор, не возвращающий документов.
        /// </summary>
        ReturnEmpty,

        /// <summary>
        /// Документ без отправки (черновик, по которому обмена ещё нет).
        /// </summary>
        [StringValue("Черновик")]
        NonExisent,

        // Синонимы существующих состояний; стоят последними, чтобы не сдвигать нумерацию.

        /// <summary>
        /// Новый (ещё не отправленный) документ, то же, что <see cref="Dirty"/>.
        /// </summary>
        [StringValue("Черновик")]
        New = Dirty,

        /// <summary>
        /// Изменённый документ, то же, что <see cref="Dirty"/>.
        /// </summary>
        [StringValue("Черновик")]
        Changed = Dirty,

        /// <summary>
        /// Отправляется или ожидает ответа, то же, что <see cref="Processing"/>.
        /// </summary>
        [StringValue("В процессе")]
        IsSending = Processing,

        /// <summary>
        /// Ответ отредактирован и отправлен, то же, что <see cref="Sent"/>.
        /// </summary>
        [StringValue("Отправлено")]
        EditedSended = Sent,
    }
}
