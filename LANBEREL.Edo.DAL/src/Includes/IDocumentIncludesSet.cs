using LANBEREL.Edo.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Edo.DAL.Includes
{
    /// <summary>
    /// Интерфейс предназначен для хранения <seealso cref="IInclude{TEntity}"/> для документов
    /// </summary>
    public interface IDocumentIncludesSet
    {
        /// <summary>
        /// Загружает тело документа
        /// </summary>
        IInclude<IDocument> IncludeContent { get; }

        /// <summary>
        /// Загружает отпечаток сертификата , на котором была сделана подпись, и содержимое документа подписи
        /// </summary>
        IInclude<IDocument> LoadSignatures { get; }

        /// <summary>
        /// Загружает отпечаток сертификата , на котором была сделана подпись, и содержимое документа подписи, название, описание, время создания вложения
        /// </summary>
        IInclude<IDocument> LoadAttachments { get; }

        /// <summary>
        /// Загружает из <seealso cref="IDocument"/> <see cref="IDocument.Connection"/>, <see cref="IDocument.AssociateContractingParty"/>
        /// </summary>
        IInclude<IDocument> LoadCommon { get; }
    }
}
