using System;
using System.Collections.Generic;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Edo.Repository.Enums;

namespace LANBEREL.Edo.DAL.Entities
{
    /// <summary>
    /// Обмен документами
    /// </summary>
    public interface IDocumentExchange : IEntity
    {
        /// <summary>
        /// Контрагент
        /// </summary>
        IContractingParty TargetContractingParty { get; set; }

        /// <summary>
        /// Связанное соединение
        /// </summary>
        IConnection AssociatedConnection { get; set; }

        /// <summary>
        /// Дата создания
        /// </summary>
        DateTime CreationDate { get; set; }

        /// <summary>
        /// Дата начала
        /// </summary>
        DateTime? StartDate { get; set; }

        /// <summary>
        /// Дата окончания
        /// </summary>
        DateTime? FinishDate { get; set; }

        /// <summary>
        /// Статус
        /// </summary>
        DocumentExchangeStatus Status { get; set; }
 
        /// <summary>
        /// Тип обмена
        /// </summary>
        DocumentExchangeType Type { get; set; }

        /// <summary>
        /// Идентификатор полученный сagent`а
        /// </summary>
        string ExchangeGuid { get; set; }
        
        /// <summary>
        /// Идентификатор группового обмена
        /// </summary>
        string GroupExchangeIdentifier { get; set; }

        /// <summary>
        /// История операций
        /// </summary>
        IEnumerable<IHistoryRecord> HistoryRecords { get; set; }

        /// <summary>
        /// Синхронизирован ли обмен
        /// </summary>
        bool IsSynchronized { get; set; }

        /// <summary>
        /// Список связанных транзакций
        /// </summary>
        IEnumerable<IDocExTransaction> RelatedTransactions { get; set; }

        /// <summary>
        /// Первая трансакция. Из квитанции. Попытка вытащить из Сообщения.
        /// </summary>
        IDocExTransaction FirstTransaction { get; }

        /// <summary>
        /// Добавляет новую трансакцию и ассоциирует ее с данным обменом.
        /// Если у сообщения с такой письменной транзакцией есть XMessageID, то добавляет его
        /// </summary>
        IDocExTransaction AddTransaction(string fromEmail, string toEmail, string subject, string warning,
            TransactionDirection direction, TransactionStatus status, TransactionType type, byte serialNumber);

        /// <summary>
        /// Добавляет новую запись в историю документооборота
        /// и ассоциирует запись с данным обменом
        /// </summary>
        /// <param name="action">Действие выполняемое в системе в связи с документооборотом</param>
        /// <param name="details">Детали действия</param>
        IHistoryRecord CreateHistoryRecord(ActionType action, string details);
    }
}
