using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.Repository.Enums;

namespace LANBEREL.Edo.DAL.Entities
{
    /// <summary>
    /// Короткие формы добавления трансакции в обмен
    /// </summary>
    public static class DocumentExchangeExtensions
    {
        /// <summary>
        /// Добавляет трансакцию без темы и предупреждения; порядковый номер - ее место в обмене
        /// </summary>
        public static IDocExTransaction AddTransaction(this IDocumentExchange exchange, string fromEmail, string toEmail,
            TransactionType TransType, byte order, TransactionStatus enTransactionStatus = TransactionStatus.Awaiting,
            TransactionDirection enTransactionDirection = TransactionDirection.In)
        {
            return exchange.AddTransaction(fromEmail, toEmail, string.Empty, string.Empty, enTransactionDirection, enTransactionStatus, TransType, order);
        }

        /// <summary>
        /// Добавляет трансакцию, где действие - тема, а причина - предупреждение
        /// </summary>
        public static IDocExTransaction AddTransaction(this IDocumentExchange exchange, string toEmail, string fromEmail, string action, string reason,
            TransactionDirection direction, TransactionStatus status, TransactionType TransType, byte actionState)
        {
            return exchange.AddTransaction(fromEmail, toEmail, action, reason, direction, status, TransType, actionState);
        }
    }
}
