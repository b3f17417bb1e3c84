using System.Collections.Generic;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.UnitOfWork;
using LANBEREL.Edo.DAL.Builders;

namespace LANBEREL.Edo.DAL.Repositories
{
    /// <summary>
    /// Репозитарий обмена документами между контрагентами
    /// </summary>
    public interface IDocumentExchangeRepository : IQueryObjectRepository<IDocumentExchange, IDocumentExchangeBuilder, EdoExchangeQueryParam>
    {
        /// <summary>
        /// Получает обмены с идентификаторами из <paramref name="identifiers"/>
        /// </summary>
        /// <param name="identifiers">Список с идентификаторами обменов</param>
        /// <returns>Список идентификаторов обменов, которые есть в БД</returns>
        IEnumerable<string> GetExistingExchangesIdentifiers(IEnumerable<string> identifiers);

        /// <summary>
        /// Сбрасывает счетчики по синхронизации квитанций
        /// </summary>
        void ResetExchangesSyncState(IConnection connection);

        /// <summary>
        /// Зыгружает данные по документам
        /// </summary>
        /// <param name="identifiers">Идентификаторы обменов</param>
        /// <returns>коллекция со списком obj с данными по дате, номеру и типу документа</returns>
        IEnumerable<ExchangeShortInfo> GetExchangesWithDocuments(IEnumerable<string> identifiers);
    }
}
