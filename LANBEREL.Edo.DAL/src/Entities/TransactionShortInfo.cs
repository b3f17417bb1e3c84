using System;
using System.Collections.Generic;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.Repository.Enums;

namespace LANBEREL.Edo.DAL.Entities
{

    /// <summary>
    /// Получает/отправляет данные документы из транзакции
    /// </summary>
    public class TransactionShortInfo : ITransactionInfo
    {
        #region ITransactionInfo Members

        /// <summary>
        /// Документы транзакции
        /// </summary>
        public IEnumerable<DocumentShortInfo> RelatedDocuments
        {
            // May be null when not filled in; consumers must not assume an empty sequence.
            get;
            set;
        }

        /// <summary>
        /// Время создания записи транзакции
        /// </summary>
        public DateTime CreationDate
        {
            get;
            set;
        }

        /// <summary>
        /// Тип транзакции
        /// </summary>
        public TransactionType Type
        {
            get;
            set;
        }

        /// <summary>
        /// Направление транзакции
        /// </summary>
        public TransactionDirection Direction
        {
            get;
            set;
        }

        /// <summary>
        /// Статус транзакции
        /// </summary>
        public TransactionStatus Status
        {
            get;
            set;
        }

        #endregion
    }
}
