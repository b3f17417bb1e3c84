/*
 * Builds a document through a staged fluent chain. Configure leads to AssociateWithConnection,
 * then AssociateWithContractingParty, then any number of AssociateMessage calls, and
 * AssociateWithTransaction ends the chain. One object implements every stage interface, so each
 * step returns this and writes onto the same entity.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Repository.DAL.Builders;
using System;
using LANBEREL.Edo.Repository.Enums;

namespace LANBEREL.Edo.DAL.Builders
{
    internal class DocumentBuilder : BaseEntityBuilder<IDocument>, IDocumentBuilder, IContractingPartyDocument, IConfiguredDocument, IConnectedDocument
    {
        public DocumentBuilder(IDocument document)
            : base(document)
        {
        }

        public IConnectedDocument Configure(String name,
                                            String originalName,
                                            String description,
                                            DateTime creationDate,
                                            DocumentType type,
                                            Boolean IsViewed)
        {
            _entity.CreationDate = DateTime.UtcNow;
            _entity.Name = name;
            _entity.OriginalName = originalName;
            _entity.Description = description;
            _entity.CreationDate = creationDate;
            _entity.Type = type;
            _entity.IsViewed = IsViewed;
            return this;
        }

        public IContractingPartyDocument AssociateWithConnection(IConnection conn)
        {
            _entity.Connection = conn;
            return this;
        }

        public IConfiguredDocument AssociateWithContractingParty(IContractingParty party)
        {
            _entity.AssociateContractingParty = party;
            return this;
        }

        public IEntityBuilder<IDocument> AssociateWithTransaction(IDocExTransaction transaction)
        {
            // Nothing is set on the document here; the document is appended to the transaction's
            // own list instead. The return type is the base entity builder, so no further staged
            // calls are offered.
            transaction.AddDocument(_entity);
            return this;
        }

        public IConfiguredDocument AssociateMessage(IMessage message)
        {
            // Only the message's Identifier is copied, so the document holds a key rather than a
            // reference to the message. The message argument must not be null.
            _entity.RelatedMessageIdentifier = message.Identifier;
            return this;
        }
    }
}
