using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Pribevio.DAL.Includes
{
    /// <summary>
    /// Типизированный IncludeSet для агрегата IDocumentExchange
    /// </summary>
    public interface IDocumentExchangeIncludesSet
    {
        /// <summary>
        /// Жадная загрузка объекта интерфейса <see cref="ITransaction"/>, получаемого методом-расширением <see cref="Transactions()"/> 
        /// объекта текущего интерфейса
        /// </summary>
        IInclude<IDocumentExchange> LoadTransactions { get; }

        /// <summary>
        /// Жадная загрузка объекта интерфейса <see cref="IDocument"/>, получаемого методом-расширением <see cref="Documents()"/> 
        /// объекта текущего интерфейса
        /// </summary>
        IInclude<IDocumentExchange> LoadDocuments { get; }

    }
}
