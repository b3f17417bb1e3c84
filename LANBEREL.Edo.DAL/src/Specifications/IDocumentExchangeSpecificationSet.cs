namespace LANBEREL.Edo.DAL.Specifications
{
    using System;

    using LANBEREL.Edo.DAL.Entities;
    using LANBEREL.Utility.Specifications;

    /// <summary>
    /// Специфификации на поиск обменов документов.
    /// </summary>
    public interface IDocumentExchangeSpecificationSet
    {
        /// <summary>
        /// Получить все содержимое коллекции обменов документами
        /// </summary>
        /// <returns>Спецификация</returns>
        ISpecification<IDocumentExchange> GetAll();

        /// <summary>
        /// Получить все обмены документами для определенного соединения.
        /// </summary>
        /// <param name="conn">Соединение для пследующего поиска.</param>
        /// <returns>Спецификация.</returns>
        ISpecification<IDocumentExchange> GetAllForConnection(IConnection conn);

        /// <summary>
        /// Получить из документооборотов по контрагенту которые еще не в синхронизированы в Сбисе.
        /// </summary>
        /// <param name="party">Контрагент.</param>
        /// <returns>Спецификация.</returns>
        ISpecification<IDocumentExchange> GetAllRelatedForContrParty(IContractingParty party);

        /// <summary>
        /// Получить грязную информацию об обменах документами.
        /// </summary>
        /// <returns>Грязные обмены.</returns>
        /// <remarks>
        /// В данном случае грязными будут считаться все обмены на которых просрочен таймаут
        /// устаревания и при этом они находятся в статусе отличном от "Завершен".
        /// </remarks>
        ISpecification<IDocumentExchange> GetDirtyDocumentExchange();

        /// <summary>
        /// Локализовать открытые обмены.
        /// </summary>
        /// <returns>Найденные обмены.</returns>
        /// <remarks>
        /// Открытыми считаем обмены не имеющие даты завершения и не находящеся в статусе "Завершен".
        /// </remarks>
        ISpecification<IDocumentExchange> GetStartedDocumentExchange();

        /// <summary>
        /// Локализовать активные обмены документами.
        /// </summary>
        /// <returns>Спецификация на поиск активных обменов таможенными документами.</returns>
        ISpecification<IDocumentExchange> GetActiveDocumentExchange();

        /// <summary>
        /// Локализовать обмен по гуиду обмена, причем обмен может отсутствовать у соединения.
        /// </summary>
        /// <param name="connection">Соединение для поиска.</param>
        /// <param name="exchangeGuid">Идентификатор обмена на поиске.</param>
        /// <returns>Спецификация - поиск обменов документами для заданного соединения по идентификатору обмена.</returns>
        ISpecification<IDocumentExchange> GetExchangeByGuidForConnection(IConnection connection, string exchangeGuid);

        /// <summary>
        /// Получить список обменов, начатых после заданной даты.
        /// </summary>
        /// <param name="date">Дата, после которой начат обмен.</param>
        /// <returns>Спецификация на поиск обменов, начатых после заданной даты.</returns>
        ISpecification<IDocumentExchange> GetExchangesCreatedAfterDate(DateTime date);

        /// <summary>
        /// Получить список обменов, начатых до заданной даты.
        /// </summary>
        /// <param name="date">Дата, до которой начат обмен.</param>
        /// <returns>Спецификация на поиск обменов котрые начаты до заданной даты.</returns>
        ISpecification<IDocumentExchange> GetExchangeCreatedBeforeDate(DateTime date);

        /// <summary>
        /// Get ended document exchanges after the given date.
        /// </summary>
        /// <param name="date">Date time.</param>
        /// <returns>Document exchange specification.</returns>
        ISpecification<IDocumentExchange> GetExchangeProcessedAfterDate(DateTime date);

        /// <summary>
        /// Get ended document exchanges before the given date.
        /// </summary>
        /// <param name="date">Date time.</param>
        /// <returns>Document exchange specification.</returns>
        ISpecification<IDocumentExchange> GetExchangeProcessedBeforeDate(DateTime date);

        /// <summary>
        /// Get all document exchange for the given connection, which are ready for completion.
        /// </summary>
        /// <param name="connection">Connection</param>
        /// <returns>Document exchange specification</returns>
        ISpecification<IDocumentExchange> ReadyToCompleteForConnection(IConnection connection);

        /// <summary>
        /// Get out document exchange
        /// </summary>
        /// <returns>Document exchange specification</returns>
        ISpecification<IDocumentExchange> GetOutExchanges();

        /// <summary>
        /// Get IProdRefinementDocuments document exchange
        /// </summary>
        /// <returns>Document exchange specification</returns>
        ISpecification<IDocumentExchange> GetRefinementExchanges();

        /// <summary>
        /// Get all documents, input type.
        /// </summary>
        /// <returns>ISpecification of Document exchange for input type</returns>
        ISpecification<IDocumentExchange> GetInputExchanges();

        /// <summary>
        /// Received finished documents for a given connection
        /// </summary>
        /// <param name="connection">Connection</param>
        /// <returns>Document exchange specification</returns>
        ISpecification<IDocumentExchange> FinishedForConnection(IConnection connection);

        /// <summary>
        /// Received all finished documents
        /// </summary>
        /// <returns>Document exchange specification</returns>
        ISpecification<IDocumentExchange> AllFinished();

        /// <summary>
        /// Received document exchange, created with outgoing letters
        /// </summary>
        /// <returns>Document exchange specification</returns>
        ISpecification<IDocumentExchange> RenouncedOutLetters();

        /// <summary>
        /// Document exchange, which has ODOCUMENT_TYPE_S.SENDLETTER_TYPE in document package 
        /// and StatusType != TRANSFERRED in reference for ETransportStatus.
        /// </summary>
        /// <returns>Document exchange specification.</returns>
        ISpecification<IDocumentExchange> RenouncedLetters();

        /// <summary>
        /// Document exchange, which are required to be signed according to renounedLetters of the xml.IProdLetters
        /// </summary>
        /// <returns>Document exchange specification.</returns>
        ISpecification<IDocumentExchange> RequireRenouncedSignatureLetter();

        /// <summary>
        /// Get received corrective document for commercial invoices
        /// </summary>
        /// <returns>Document exchange specification</returns>
        ISpecification<IDocumentExchange> CorrectionCommercialInvoices();

        /// <summary>
        /// Get DocumentExchanges by ExchangeGroupIdentifier.
        /// </summary>
        /// <param name="groupExchangeIdentifier">ExchangeGroupIdentifier.</param>
        /// <returns>Document exchange specification</returns>
        ISpecification<IDocumentExchange> GetExchangesGroup(string groupExchangeIdentifier);

        /// <summary>
        /// Retrieves a specification of Document exchange for the given attachment
        /// </summary>
        /// <param name="attach">Target Attachment</param>
        /// <returns>Specification of Document exchange</returns>
        ISpecification<IDocumentExchange> GetDocumentExchangeForAttachment(IAttachment attach);

        /// <summary>
        /// Get document exchange by message 
        /// </summary>
        /// <param name="message">Message associated with document exchange</param>
        /// <returns>Document exchange specification</returns>
        ISpecification<IDocumentExchange> GetDocumentExchangeByMessage(IMessage message);
    }
}
