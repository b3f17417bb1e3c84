using System.Collections.Generic;
using LANBEREL.Pribevio.DAL.Builders;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Pribevio.DAL.Repositories
{
    /// <summary>
    /// Задает поведение репозитория для объектов с интерфейсом <see cref="IDocumentExchange"/>
    /// </summary>
    public interface IDocumentExchangeRepository 
        : IQueryObjectRepository<IDocumentExchange, IDocumentExchangeBuilder, PribevioExchangeQueryParam>
    {
        /// <summary>
        /// Помечает все пакеты документов, полученные в результате запроса, как просмотренные посредством сохранения количества 
        /// просмотренных документов в каждом пакете
        /// </summary>
        /// <param name="query">Параметры запроса с включенными условиями на выборку</param>
        void SetViewed(PribevioExchangeQueryParam query);

        /// <summary>
        /// Извлекает из БД идентификаторы пакетов документов, которые уже присутствуют в базе данных, среди 
        /// коллекции переданных идентификаторов. Фактически служит для фильтрации уже загруженных из коробки транспорта пакетов
        /// </summary>
        /// <param name="identifiers">Коллекция идентификаторов-кандидатов, попавших под подозрение о наличии в БД</param>
        /// <returns>Коллекция идентификаторов, уже присутствующих в БД</returns>
        IEnumerable<string> GetExistingExchangeIdentifiers(IEnumerable<string> identifiers);

        /// <summary>
        /// Создает новый пакет документов, соответствующего мигрированной отчетности
        /// </summary>
        /// <returns>Инициализатор объекта, имеющего интерфейс <see cref="IDocumentExchange"/></returns>
        IDocumentExchangeBuilder CreateNewExternalMigrated();
        /// <summary>
        /// Acts on the exchanges tied to the given connection.
        /// </summary>
        void ResetExchangesSyncState(IConnection connection);
        /// <summary>
        /// Takes worker identifiers as strings and returns exchange identifiers as strings. Both
        /// sides are strings, not Guids.
        /// </summary>
        IEnumerable<string> GetExchangesByWorkersIdentifiers(IEnumerable<string> identifiers);
        /// <summary>
        /// Receives both the exchange and the transaction, so the two are saved together after
        /// sending.
        /// </summary>
        void SaveAfterSend(IDocumentExchange documentExchange, ITransaction transaction);
    }
}
