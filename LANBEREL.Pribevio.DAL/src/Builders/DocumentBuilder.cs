namespace LANBEREL.Pribevio.DAL.Builders
{
    using System;
    using LANBEREL.Pribevio.DAL.Entities;
    using LANBEREL.Pribevio.Repository.Enums;
    using LANBEREL.Repository.DAL.Builders;
    using LANBEREL.Repository.DAL.Entities;

    /// <summary>
    /// Построитель документа
    /// </summary>
    public class DocumentBuilder : BaseEntityBuilder<IDocument>, IDocumentBuilder
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса
        /// <see cref="DocumentBuilder"/>.
        /// </summary>
        /// <param name="document">
        /// Сущность документа
        /// </param>
        public DocumentBuilder(IDocument document)
            : base(document)
        {
        }

        /// <summary>
        /// Вызов построения сущности с учетом связанного соединения
        /// </summary>
        /// <param name="relatedConnection">
        /// Связанное соединение
        /// </param>
        /// <returns>
        /// Построитель
        /// </returns>
        public IDocumentBuilder ForConnection(IConnection relatedConnection)
        {
            // Only the identifier is copied, not the connection object. A null connection throws
            // here. On a ProxyDocumentEntity, this also sets IsConnectionChanged and means the
            // loader is not called.
            _entity.RelatedConnectionIdentifier = relatedConnection.Identifier;
            return this;
        }

        /// <summary>
        /// Вызов построения сущности с учетом даты создания
        /// </summary>
        /// <param name="creationDate">
        /// Дата создания
        /// </param>
        /// <returns>
        /// построитель
        /// </returns>
        public IEntityBuilder<IDocument> CreationDate(DateTime creationDate)
        {
            // The return type narrows to IEntityBuilder<IDocument>. SetTypeAndVersion and
            // ForConnection must therefore be chained before this call.
            _entity.CreationDate = creationDate;
            return this;
        }

        /// <summary>
        /// Вызов построения сущности с учетом типа документа и его версии
        /// </summary>
        /// <param name="type">
        /// Тип
        /// </param>
        /// <param name="version">
        /// Версия
        /// </param>
        /// <returns>
        /// Построитель
        /// </returns>
        public IDocumentBuilder SetTypeAndVersion(DocumentType type, string version)
        {
            // Type and version are always set together, so a type never goes without the version
            // it was built with.
            _entity.Type = type;
            _entity.Version = version;
            return this;
        }
    }
}
