namespace LANBEREL.Pribevio.LogicLayer.Entities.DocumentExchange
{
    using LANBEREL.Pribevio.DAL.Entities;
    using LANBEREL.Pribevio.DAL.Enums;

    /// <summary>
    /// Объект для управления сменой статусов у обменов
    /// </summary>
    public interface IExchangeStatusService
    {
        /// <summary>
        /// Выполнить обновление статуса обмена
        /// </summary>
        /// <param name="exchange">Обмен, статус которого требует обновления</param>
        /// <param name="transaction">Транзакция, которая порождает обновление статуса</param>
        /// <param name="status">Новый статус</param>
        void UpdateStatus(IDocumentExchange exchange, ITransaction transaction, TransactionStatus status);
    }
}
