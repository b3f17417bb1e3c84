using System;
using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Repository;

namespace LANBEREL.Pfr.LogicLayer.Synchronization
{
    /// <summary>
    /// Клиент синхронизации для учреждения с произведенной аутентификацией
    /// </summary>
    public interface IAuthenticatedSyncClient : IDisposable
    {
        #region Установить информацию о подключении

        /// <summary>
        /// Устанавливает на сервере параметры подключения
        /// </summary>
        /// <param name="connection">Объект подключения</param>
        /// <param name="connectionsWithSameDepartmentIds">Текущие подключения с теми же кодами подразделений, что и в текущем подключении</param>
        /// <param name="askAction">Функция, получающая информацию из сети для заполнения кодов текущего подразделения</param>
        OperationStatus SetConnectionInfo(IConnection connection, IEnumerable<string> connectionsWithSameDepartmentIds, Func<bool> askAction);

        /// <summary>
        /// Обновляет на сервере информацию о терр. органе, согласно параметрам подключения
        /// </summary>
        /// <param name="connection">Параметры подключения</param>
        /// <param name="connectionsWithSameDepartmentIds">Текущие подключения с теми же кодами подразделений, что и в текущем подключении</param>
        OperationStatus UpdateCompanyInfo(IConnection connection, IEnumerable<string> connectionsWithSameDepartmentIds);

        #endregion Установить информацию о подключении

        #region Информация о подключениях

        /// <summary>
        /// Получить информацию о подключениях для данного учреждения
        /// </summary>
        /// <param name="company">Учреждение</param>
        /// <param name="connections">Подключления для данного учреждения(запись)</param>
        OperationStatus GetConnectionsData(ICompany company, ICollection<IConnection> connections);

        /// <summary>
        /// Получить подключение на сервере
        /// </summary>
        /// <param name="connection">Подключление для данного учреждения(запись)</param>
        OperationStatus GetConnectionData(IConnection connection);

        #endregion Информация о подключениях

        #region Подключения для синхронизации

        /// <summary>
        /// Проверить наличие подключения на сервере
        /// </summary>
        /// <param name="syncAccountIdentifier">Идентификатор компании синхронизации</param>
        /// <param name="syncIdentifier">Код учреждения в базе ТУ</param>
        bool IsSyncAccountConnectionExist(string syncAccountIdentifier, string syncIdentifier);

        /// <summary>
        /// Проверить, является ли данное подключениепоследним
        /// </summary>
        /// <param name="connection">Подключление для данного учреждения(запись)</param>
        bool IsActualConnection(IConnection connection);

        /// <summary>
        /// Проверить, являются ли переданные подключения последними
        /// </summary>
        /// <param name="syncAccountIdentifier">Идентификатор учреждения на сервере синхронизации</param>
        /// <param name="connections">Подключления для данного учреждения(запись)</param>
        bool IsActualConnections(string syncAccountIdentifier, IEnumerable<IConnection> connections);

        /// <summary>
        /// Проверить, возможно ли сохранение подключения
        /// </summary>
        /// <param name="syncAccountIdentifier">Идентификатор учреждения на сервере синхронизации</param>
        /// <param name="syncIdentifier">Код учреждения в базе ТУ</param>
        /// <param name="email">Адрес электронной почты подключения ТУ</param>
        bool IsSaveConnectionAllow(string syncAccountIdentifier, string syncIdentifier, string email);

        #endregion Подключения для синхронизации

        #region Exchanges

        /// <summary>
        /// Получить контрольные суммы для обменов с них сервера
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="portionCount"></param>
        /// <returns>Словарь, где ключ - обмен, в значение - контрольная сумма</returns>
        IDictionary<IDocumentExchange, long?> GetExchanges(IConnection connection, int portionCount);

        /// <summary>
        /// Получить контрольные суммы для транзакций с них сервера
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="portionCount"></param>
        /// <returns>Словарь, где ключ - DTO транзакции, в значение - идентификатор обмена</returns>
        IDictionary<PfrSyncServiceProxy.PfrSyncService.TransactionDTO, string> GetTransactions(IConnection connection, int portionCount);


        /// <summary>
        /// Загрузить обмен с сервера
        /// </summary>
        OperationStatus GetExchange(IDocumentExchange exchange, long serialNumber);

        /// <summary>
        /// Получить обмены с сервера по идентификаторам без архивов
        /// </summary>
        /// <param name="identifiers">Идентификаторы обменов</param>
        /// <returns>Обмены со всей информацией</returns>
        IEnumerable<PfrSyncServiceProxy.PfrSyncService.ExchangeDTO> GetExchangesByIdentifiers(IEnumerable<string> identifiers);

        /// <summary>
        /// Получить идентификаторы обменов с сервера по переданным идентификаторам
        /// </summary>
        /// <param name="identifiers">Идентификаторы, для проверки</param>
        /// <returns>Существующие обмены</returns>
        IEnumerable<string> GetExistingExchanges(IEnumerable<string> identifiers);

        /// <summary>
        /// Загрузить транзакцию с сервера
        /// </summary>
        OperationStatus GetTransaction(ITransaction transaction, long serialNimber, Func<bool> isHalted, IConnection connection);

        /// <summary>
        /// Отправить обмен
        /// </summary>
        OperationStatus SendExchange(IDocumentExchange exchange, IConnection connection, Func<bool> isHalted);

        /// <summary>
        /// Обновить обмен
        /// </summary>
        OperationStatus UpdateExchange(IDocumentExchange exchange, IConnection connection, Func<bool> isHalted);

        /// <summary>
        /// Обновить свойства обменов
        /// </summary>
        /// <param name="exchanges"></param>
        void UpdateExchangesProperties(IEnumerable<IDocumentExchange> exchanges);

        #endregion Exchanges
    }
}
