namespace LANBEREL.Pribevio.LogicLayer.Synchronization
{
    using System;
    using System.Collections.Generic;

    using LANBEREL.Pribevio.DAL.Entities;
    using LANBEREL.Infrastructure.DAL.Entities;
    using LANBEREL.Repository;

    /// <summary>
    /// Интерфейс клиента синхронизации
    /// </summary>
    public interface IAuthenticatedSyncClient : IDisposable
    {
        /// <summary>
        /// Операция выполняет синхронизацию данных учетной записи (подключение) с сервером 
        /// </summary>
        /// <param name="connection">Данные подключения</param>
        /// <returns>Результат операции</returns>
        OperationStatus SetConnectionToServer(IConnection connection);

        /// <summary>
        /// Операция выполняет получение параметров подключения с сервера
        /// </summary>
        /// <param name="connection">Подключение для получения параметров</param>
        /// <returns>Результат операции</returns>
        OperationStatus GetConnectionFromServer(IConnection connection);

        /// <summary>
        /// Операция получает все подключения компании с сервера
        /// </summary>
        /// <param name="company">компания</param>
        /// <param name="connections">результат загрузки подключений</param>
        /// <returns>Результат операции</returns>
        OperationStatus GetConnectionsFromServer(ICompany company, ICollection<IConnection> connections);

        /// <summary>
        /// Операция проверяет наличие подключения на сервере
        /// </summary>
        /// <param name="syncAccountIdentifier">синхронизирующий идентификатор клиента</param>
        /// <returns>Наличие подключения на сервере</returns>
        bool IsSyncAccountConnectionExist(string syncAccountIdentifier);

        /// <summary>
        /// Операция проверяет наличие подключения на сервере
        /// </summary>
        /// <param name="syncAccountIdentifier">синхронизирующий идентификатор клиента</param>
        /// <param name="email">емаил абонента</param>
        /// <returns>Наличие подключения на сервере</returns>
        bool IsSyncAccountConnectionExist(string syncAccountIdentifier, string email);

        /// <summary>
        /// Операция производит проверку актуальности данных подключения
        /// </summary>
        /// <param name="connection">подключение для сравнения данных</param>
        /// <returns>Признак актуальности</returns>
        bool IsActualConnectionData(IConnection connection);

        /// <summary>
        /// Операция производит обновление подключения на сервере
        /// </summary>
        /// <param name="connection">подключения для сравнения данных</param>
        /// <returns>Результата обновления</returns>
        OperationStatus UpdateConnectionData(IConnection connection);

        /// <summary>
        /// Метод получает новые обмены конкретного клиента
        /// </summary>
        /// <param name="connection">подключение для сравнения данных</param>
        /// <returns>Коллекция новых обменов</returns>
        IDictionary<IDocumentExchange, long?> GetExchanges(IConnection connection);

        /// <summary>
        /// Операция возвращает новые (не загруженные в базу данных) транзакции
        /// с сервера для текущего клиента
        /// </summary>
        /// <param name="connection">подключение для сравнения данных</param>
        /// <returns>Коллекция новых транзакций</returns>
        IDictionary<LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.TransactionDTO, string> GetTransactions(IConnection connection);

        /// <summary>
        /// Операция проверяет список существующих обменов с сервера и возвращает
        /// список обменов изходя из заданных идентификаторов
        /// </summary>
        /// <param name="identifiers">проверяемый список идентификаторов обменов</param>
        /// <returns>Коллекция несуществующих обменов</returns>
        IEnumerable<string> GetExistingExchanges(IEnumerable<string> identifiers);

        /// <summary>
        /// Операция возвращает полную информацию о выбранном идентификаторе обмена с сервера
        /// </summary>
        /// <param name="exchange">выбранный локальный обмен</param>
        /// <param name="serialNumber">идентификатор обмена для поиска</param>
        /// <returns>Полная информация об обмене</returns>
        OperationStatus GetExchange(IDocumentExchange exchange, long serialNumber);

        /// <summary>
        /// Операция возвращает полную информацию об обменах изходя из выбранных идентификаторов обменов
        /// </summary>
        /// <param name="identifiers">Идентификаторы обменов</param>
        /// <returns>полная информация об обменах</returns>
        IEnumerable<LANBEREL.PribevioSyncServiceProxy.PribevioSyncService.ExchangeDTO> GetExchangesByIdentifiers(IEnumerable<string> identifiers);

        /// <summary>
        /// Операция возвращает полную информацию о выбранной транзакции с сервера
        /// </summary>
        /// <param name="transaction">выбранная локальная транзакция</param>
        /// <param name="serialNimber">требуемая информация по серийному номеру транзакции</param>
        /// <param name="isHalted">Приостановка работы</param>
        /// <param name="connection">Активное подключение</param>
        /// <returns>Полная информация о транзакции</returns>
        OperationStatus GetTransaction(ITransaction transaction, long serialNimber, Func<bool> isHalted, IConnection connection);

        /// <summary>
        /// Операция производит отправку локального обмена на сервер
        /// </summary>
        /// <param name="exchange">выбранный обмен на отправку</param>
        /// <param name="isHalted">Приостановка работы</param>
        /// <returns>Результат операции</returns>
        OperationStatus SendExchange(IDocumentExchange exchange, Func<bool> isHalted);

        /// <summary>
        /// Операция проверяет существование обмена на сервере, если существует, то обменивает статусы обмена
        /// </summary>
        /// <param name="exchange">выбранный обмен</param>
        /// <param name="isHalted">Приостановка работы</param>
        /// <returns>Результат операции</returns>
        OperationStatus UpdateExchange(IDocumentExchange exchange, Func<bool> isHalted);
    }
}
