/*
 * Builds a document entity by filling the instance given to the constructor through fluent
 * setters, each of which changes that same entity and returns the builder. ForConnection is
 * declared with new, so it is reached only through this class or its own interface, not through
 * the base builder type.
 */
using System;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.DAL.Builders;

namespace LANBEREL.Fsgs.DAL.Builders
{
    /// <summary>
    /// Строитель объектов документа.
    /// </summary>
    public class DocumentBuilder : BaseEntityBuilder<IDocument>, IDocumentBuilder
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="DocumentBuilder" />,
        /// </summary>
        /// <param name="document">Документ</param>
        public DocumentBuilder(IDocument document)
            : base(document)
        {
        }

        /// <inheritdoc />
        public new IEntityBuilder<IDocument> ForConnection(IConnection relatedConnection)
        {
            // Only the connection's Identifier is kept, not the object, and a null connection
            // throws here.
            _entity.RelatedConnectionIdentifier = relatedConnection.Identifier;

            // Returns the base builder interface, so CreationDate cannot be chained after it
            // without a cast.
            return this;
        }

        /// <inheritdoc />
        public IDocumentBuilder CreationDate(DateTime creationDate)
        {
            // The date is stored as given, with no conversion of its Kind.
            _entity.CreateDate = creationDate;

            return this;
        }
    }
}
