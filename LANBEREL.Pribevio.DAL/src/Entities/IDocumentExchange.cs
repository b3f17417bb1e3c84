namespace LANBEREL.Pribevio.DAL.Entities
{
    using System;
    using System.Collections.Generic;
    using LANBEREL.Pribevio.DAL.Enums;
    using LANBEREL.Pribevio.Repository.Enums;
    using LANBEREL.Repository.DAL.Entities;

    /// <summary>
    /// Интерфейс обмена
    /// </summary>
    public interface IDocumentExchange : IEntity
    {
        /// <summary>
        /// Gets or sets связанное соединение
        /// </summary>
        IConnection Connection { get; set; }

        /// <summary>
        /// Gets or sets дата создания
        /// </summary>
        DateTime CreateDate { get; set; }

        /// <summary>
        /// Gets or sets дата старта
        /// </summary>
        DateTime? StartDate { get; set; }

        /// <summary>
        /// Gets or sets дата завершения
        /// </summary>
        DateTime? FinishDate { get; set; }

        /// <summary>
        /// Gets or sets статус обмена
        /// </summary>
        DocumentExchangeStatus Status { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether признак определяющий прошли ли проверку электронные подписи
        /// </summary>
        bool IsSignaturesOk { get; set; }

        /// <summary>
        /// Gets or sets комментарий к обмену
        /// </summary>
        string Comment { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether флаг определяющий, что документ находится в архиве
        /// </summary>
        bool IsArchive { get; set; }

        /// <summary>
        ///  Gets or sets a value indicating whether удален?
        /// </summary>
        bool IsDeleted { get; set; }

        /// <summary>
        /// Gets or sets год
        /// </summary>
        int? Year { get; set; }

        /// <summary>
        /// Gets or sets отчетный период
        /// </summary>
        PribevioReportingPeriodType? Quart { get; set; }

        /// <summary>
        /// Gets or sets ExchangeID
        /// </summary>
        string ExchangeID { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether были ли документы просмотрены.
        /// </summary>
        bool Viewed { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether был ли обмен синхронизирован с сервером
        /// </summary>
        bool IsSynchronized { get; set; }

        /// <summary>
        /// Gets a value indicating whether признак, определяющий произошла ли миграция
        /// </summary>
        bool IsExternalMigrated { get; }

        /// <summary>
        /// Gets транзакции находящиеся в стадии упаковки.
        /// </summary>
        IEnumerable<ITransaction> PackedTransactions { get; }

        /// <summary>
        /// Gets транзакции для упаковки
        /// </summary>
        IEnumerable<ITransaction> ReadyToSendTransactions { get; }

        /// <summary>
        /// Gets or sets коллекция транзакций
        /// </summary>
        IEnumerable<ITransaction> Transactions { get; set; }

        /// <summary>
        /// Добавление транзакции
        /// </summary>
        /// <param name="type">Тип транзакции</param>
        /// <returns></returns>
        ITransaction AddTransaction(TransactionType type);

        /// <summary>
        ///  Gets значение даты создания на локальной машине
        /// </summary>
        string CreateDateLocal { get; }

        /// <summary>
        /// Gets значение даты старта на локальной машине
        /// </summary>
        string StartDateLocal { get; }

        /// <summary>
        /// Gets значение даты завершения на локальной машине
        /// </summary>
        string FinishDateLocal { get; }

        /// <summary>
        /// Gets значениие IsSignaturesOkUI
        /// </summary>
        string IsSignaturesOkUI { get; }

        /// <summary>
        /// Gets показание статуса в интерефейсной виде
        /// </summary>
        string StatusUI {  get;  }

        /// <summary>
        /// Gets год в интерфейсном виде
        /// </summary>
        string YearUI { get; }

        /// <summary>
        /// Gets отчетный период в интерфейсном виде
        /// </summary>
        string QuartUI { get; }

        /// <summary>
        /// Gets or sets записи истории
        /// </summary>
        IEnumerable<IHistoryRecord> HistoryRecords { get; set; }

        /// <summary>
        /// Gets a value indicating whether были ли добавлены записи в историю
        /// </summary>
        bool IsHistoryRecordsChanged { get; }

        /// <summary>
        /// Добавление записи в историю
        /// </summary>
        /// <param name="action">Действие пользователя, хранится в отдельной таблице</param>
        /// <param name="date">Дата действия</param>
        /// <param name="details">Пояснение действия</param>
        /// <returns>Builder записи истории</returns>
        IHistoryRecord AddHistoryRecord(DocumentHistoryAction action, DateTime date, string details);
    }
}
