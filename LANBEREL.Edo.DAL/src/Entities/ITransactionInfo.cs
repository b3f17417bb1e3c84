using System;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.Repository.Enums;

namespace LANBEREL.Edo.DAL.Entities
{
    /// <summary>
    /// Информация о транзакции которая была совершена в рамках обмена
    /// </summary>
    public interface ITransactionInfo
    {
        /// <summary>
        /// Дата создания
        /// </summary>
        DateTime CreationDate { get; set; }

        /// <summary>
        /// Тип транзакции
        /// </summary>
        TransactionType Type { get; set; }

        /// <summary>
        /// Направление транзакции
        /// </summary>
        TransactionDirection Direction { get; set; }

        /// <summary>
        /// Статус транзакции
        /// </summary>
        TransactionStatus Status { get; set; }
    }
}
