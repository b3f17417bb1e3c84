using LANBEREL.Edo.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Edo.DAL.Includes
{
    /// <summary>
    /// Интерфейс предназначен для хранения <seealso cref="IInclude{TEntity}"/> для обменов докуметами
    /// </summary>
    public interface IDocumentExchangeIncludesSet
    {
        /// <summary>
        /// Загружает название и отпечаток сертификата подписи документа
        /// </summary>
        IInclude<IDocumentExchange> LoadDocumentSignatures { get; }

        /// <summary>
        /// Загружает метаданные вложений
        /// </summary>
        IInclude<IDocumentExchange> LoadDocumentAttachments { get; }
    }
}
