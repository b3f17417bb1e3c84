namespace LANBEREL.Pfr.LogicLayer.Enums
{
    /// <summary>
    /// Типы счетчиков
    /// </summary>
    public enum CounterType
    {
        /// <summary>
        /// Принят
        /// </summary>
        Accepted,
        /// <summary>
        /// Отвергнут
        /// </summary>
        Rejected,
        /// <summary>
        /// Принят с расхождениями
        /// </summary>
        Specification,
        /// <summary>
        /// На рассмотрении
        /// </summary>
        Processing,
        /// <summary>
        /// Отсылка на подпись пользователем из другого подразделения
        /// </summary>
        OutInfoRequest,
        /// <summary>
        /// Измененные и не отправленные
        /// </summary>
        Dirty,
        /// <summary>
        /// Ошибка
        /// </summary>
        Error,
        /// <summary>
        /// Транзакция в обработке на получателе
        /// </summary>
        ProcessingOutInfoRequest,
        /// <summary>
        /// Не подписанные из-за несоответствия подразделения
        /// </summary>
        RejectedOutInfoRequest,
        /// <summary>
        /// Непросмотренные
        /// </summary>
        NotProcessed,
        /// <summary>
        /// Входящие письма
        /// </summary>
        InComingLetters,
        /// <summary>
        /// Входящие рассылки
        /// </summary>
        InComingMalings,
        ConnectionStatementRequests,
        DeclarationCountProtocolReceived,
        DeclarationCountQuestionaryCreated,
        DeclarationCountQuestionaryReceived,
        DeclarationCountQuestionaryStatementReceived,
        IncomingLettersNew,
        IncomingLettersTotal,
        MailCreated,
        MailRejected,
        MsgsWithErrorsCount,
        OutgoingLettersNeedInvestigate,
        OutgoingLettersNew,
        OutgoingLettersTotal,
        Processed,
        QuestionaryReceivedCount,
        Queue,
        ReportingDetails,
        ReportingProtocol,
        ReportingSynchronization,
        Returned,
        Sending
    }
}
