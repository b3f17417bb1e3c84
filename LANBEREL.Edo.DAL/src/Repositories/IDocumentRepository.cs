using System;
using System.Collections.Generic;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.UnitOfWork;
using LANBEREL.Edo.DAL.Builders;

namespace LANBEREL.Edo.DAL.Repositories
{
    /// <summary>
    /// Репозитарий документов
    /// </summary>
    public interface IDocumentRepository : IQueryObjectRepository<IDocument, IDocumentBuilder, EdoDocumentQueryParam>
    {
        /// <summary>
        /// Получает основной документ.
        /// Если пришел <see cref="IDocument"/> то возвращает его, <see cref="IAttachment"/> принадлежащего <seealso cref="IDocument"/> 
        /// </summary>
        IDocument GetMainDocument(IEdoExchangeMember document);

        /// <summary>
        /// Устанавливает пометку о просмотре документов удовлетворяющих параметрам <paramref name="query"/>
        /// </summary>
        /// <param name="query">Параметры запроса</param>
        /// <returns>Количество обновленных документов</returns>
        int SetViewed(EdoDocumentQueryParam query);

        /// <summary>
        /// Получает сведения о вложениях
        /// </summary>
        /// <param name="byIdentifiers">Идентификаторы вложений с документами</param>
        /// <returns>Сведения о вложениях</returns>
        IEnumerable<LANBEREL.Edo.DAL.Entities.AttachmentShortInfo> GetAttachmentsInfos(IEnumerable<Guid> byIdentifiers);

        /// <summary>
        /// Получить id документов из Repository cо свойствами, указанными в <see cref="query"/>
        /// </summary>
        /// <param name="query"> параметры запроса</param>
        /// <returns> Коллекция id документов </returns>
        IEnumerable<string> GetDocsIdentifiers(EdoDocumentQueryParam query);
    }
}
