using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.DAL.Repositories
{
    /// <summary>
    /// Интерфейс хранилища полученных ИНН
    /// </summary>
    public interface IReceivedInnRepository
    {
        /// <summary>
        /// Добавляет запись
        /// </summary>
        /// <param name="receivedInn"></param>
        void AddReseivedInn(IReceivedInn receivedInn);
        /// <summary>
        /// Returns received INN records matching the query parameters; GetTotalCount counts every
        /// stored record, whatever filter was used.
        /// </summary>
        IEnumerable<IReceivedInn> GetReceivedInns(ReceivedInnQueryParam queryParam);

        int GetTotalCount();
    }
}
