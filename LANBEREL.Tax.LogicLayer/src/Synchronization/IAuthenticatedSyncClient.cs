using System;
using System.Collections.Generic;
using LANBEREL.Repository;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.TaxSyncServiceProxy.TaxSyncService;

namespace LANBEREL.Tax.LogicLayer.Synchronization
{
    /// <summary>
    /// Класс методов клиента синхронизации. Предполагается, что все методы данного интерфейса возвращают данные в рамках одного сеанса.
    /// </summary>
    public interface IAuthenticatedSyncClient: IDisposable
    {
        /// <summary>
        /// Установка данных о компании. 
        /// </summary>
        /// <param name="connection">Информация о соединении.</param>
        /// <returns>Статус завершения операции.</returns>
        OperationStatus SetCompanyInfo(IConnection connection);

        /// <summary>
        /// Получение информации по соеденению.
        /// </summary>
        /// <param name="connection">Информация о соединении.</param>
        /// <returns>Статус завершения операции.</returns>
        OperationStatus GetConnectionData(IConnection connection);

        /// <summary>
        /// Получить признак наличия данного кабинета для указанного программного средства.
        /// </summary>
        /// <param name="syncAccountIdentifier">Уникальный идентификатор кабинета программного средства.</param>
        /// <returns><b>true</b> - существует соединение с данным кабинетом,<b>otherwise</b> - иначе.</returns>
        bool IsSyncAccountConnectionExist(string syncAccountIdentifier);
        
        /// <summary>
        /// Информации по соединению актуальна.
        /// </summary>
        /// <param name="connection">Информация о соединении.</param>
        /// <returns>Информация по соединению актуальна.</returns>
        bool IsActualConnectionData(IConnection connection);

        /// <summary>
        /// Получить список маршрутов. 
        /// Маршруты считаются создаваемыми, если не пусто идентификатор связи с сервером.
        /// </summary>
        /// <param name="connection">Информация о соединении.</param>
        /// <returns>Список полученных маршрутов. Ключом является маршрут, значением серийный номер маршрута.</returns>
        IDictionary<ITaxRoute, long?> GetRoutes(IConnection connection);

        /// <summary>
        /// Запрос серийных номеров обменов.
        /// </summary>
        /// <param name="connection">Информация о соединении.</param>
        /// <param name="route">Маршрут.</param>
        /// <param name="routeSerialNumber">Серийный номер марщрута.</param>
        /// <returns>Список серийных номеров обменов. Ключ серийный номер обмена, значение серийный номер комментрования.</returns>
        IDictionary<IDocument, long?> GetExchanges(IConnection connection, ITaxRoute route, long routeSerialNumber);


        /// <summary>
        /// Получить список транзакций.
        /// </summary>
        /// <param name="connection">Информация о соединении.</param>
        /// <param name="portionCount">Количество за сессию.</param>
        /// <returns>Список транзакций с их содержимым. Ключом является транзакция, значение серийный номр обмена.</returns>
        IDictionary<DocumentDTO, string> GetTransactions(IConnection connection, int portionCount);
        /// <summary>
        /// Returns those of the given exchange ids that already exist.
        /// </summary>
        IEnumerable<string> GetExistingExchanges(IEnumerable<string> identifiers);
        /// <summary>
        /// Loads the document by its server serial number within the current session.
        /// </summary>
        OperationStatus GetDocument(IDocument document, long serialNumber, IConnection connection);
        IEnumerable<DocumentDTO> GetExchangesByIdentifiers(IEnumerable<string> identifiers);
        /// <summary>
        /// History records of one exchange, by its serial number.
        /// </summary>
        IEnumerable<IHistoryRecord> GetDocumentHistories(long serialNumber);
        
        /// <summary>
        /// Отправить обмен.
        /// </summary>
        /// <param name="exchange">Обмен.</param>
        /// <param name="connection">Информация о соединении.</param>
        /// <param name="isHalted">Среда установки признака прекращения сеанса.</param>
        /// <returns>Статус завершения метода.</returns>
        OperationStatus SendExchange(IDocument exchange, IConnection connection, Func<bool> isHalted);

        /// <summary>
        /// Передача транзакций для серверной подписи.
        /// </summary>
        /// <param name="exchange">Обмен.</param>
        /// <param name="updatedTransactions">Транзакции для серверной подписи.</param>
        /// <param name="isHalted">Среда установки признака прекращения сеанса.</param>
        /// <returns>Статус завершения метода.</returns>
        OperationStatus UpdateTransactionsForExchange(IDocument exchange, IEnumerable<IDocument> updatedTransactions, Func<bool> isHalted);
        
        /// <summary>
        /// Updates an exchange that already exists on the server.
        /// </summary>
        OperationStatus UpdateExchange(IDocument exchange);
    }
}
