using System;
using System.Collections.Generic;
using LANBEREL.Pfr.DAL.Builders;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.UnitOfWork;
using TORDALOR.Utility.Misc;

namespace LANBEREL.Pfr.DAL.Repositories
{
    /// <summary>
    /// Репозиторий обмена документами
    /// </summary>
    public interface IDocumentExchangeRepository :
        IQueryObjectRepository<IDocumentExchange, IDocumentExchangeBuilder, PfrExchangeQueryParam>
    {
        /// <summary>
        /// Получение списка отправленных отчетов
        /// </summary>
        /// <param name="reportsToFind">Список кортежей, где первый элемент - тип отчета, второй - отчетная дата</param>
        /// <param name="connectionIdentifier">Идентификатор соединения</param>
        IEnumerable<string> GetSendedReports(IEnumerable<TORDALOR.Utility.Misc.Tuple<string, DateTime>> reportsToFind, string connectionIdentifier);

        /// <summary>
        /// Получение списка отправленных отчетов
        /// </summary>
        /// <param name="reportsToFind">Список кортежей, где первый элемент - тип отчета, второй - отчетная дата</param>
        IDictionary<string, IEnumerable<string>> GetSendedReports(IEnumerable<TORDALOR.Utility.Misc.Tuple<string, DateTime>> reportsToFind);

        /// <summary>
        /// Установка документов обмена которые удовлетворяют критерию отбора в статус смотрено
        /// </summary>
        /// <param name="query">Параметры отбора</param>
        void SetViewed(PfrExchangeQueryParam query);

        /// <summary>
        /// Получить третий список - список идентификаторов, которые существуют в базе данных
        /// </summary>
        /// <param name="identifiers">Идентификаторы обменов</param>
        /// <returns>Список, которые существуют в базе</returns>
        IEnumerable<string> GetExistingExchangeIdentifiers(IEnumerable<string> identifiers);

        /// <summary>
        /// Метод для получения у вас списка Guid транзакций входяших в ДО и имеющих идентификаторы из указанного списка
        /// </summary>
        IEnumerable<string> GetExistingTransactionsIdentifiers(IEnumerable<string> identifiers);

        /// <summary>
        /// Создание нового обмена для импортированного документа
        /// </summary>
        IDocumentExchangeBuilder CreateNewExternalMigrated();

        /// <summary>
        /// Сброс синхронизации входящих и исходящих ДО для данного соединения
        /// </summary>
        void ResetExchangesSyncState(IConnection connection);

        /// <summary>
        /// Метод для получения информации о количестве обменов по соединениям
        /// </summary>
        IEnumerable<PfrConnectionExchngesCountInfo> GetExchangesCountByConnections(PfrExchangeQueryParam query);

        /// <summary>
        /// Получить типы документов обмена
        /// </summary>
        /// <param name="exchangeIdentifier">Идентификатор обмена</param>
        IEnumerable<string> GetExchangeDocumentTypes(Guid exchangeIdentifier);


        /// <summary>
        /// Был ли изменён DocumentExchange
        /// </summary>
        bool SessionIsChanged(IDocumentExchange exchange);

        /// <summary>
        /// Сохранить exchange, transaction после отправки 
        /// </summary>
        /// <param name="documentExchange"></param>
        /// <param name="transaction"></param>
        void SaveAfterSend(IDocumentExchange documentExchange, ITransaction transaction);
    }
}
