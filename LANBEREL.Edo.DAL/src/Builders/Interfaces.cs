/*
 * Declares the staged fluent interfaces returned by the builders; each stage exposes only the next
 * allowed call, so call order is checked at compile time. Documents go Configure,
 * AssociateWithConnection, AssociateWithContractingParty, optional repeated AssociateMessage, then
 * AssociateWithTransaction. Exchanges go Configure then AssociateWithConnection. Messages go
 * Configure then SetTopMessage or IsTopMessage.
 */
using System;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Repository.DAL.Builders;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Edo.DAL.Builders
{
    /// <summary>
    /// Second stage of message building. Both methods return the base entity builder, so exactly
    /// one of them ends the chain.
    /// </summary>
    public interface IConfiguredMessage
    {
        IEntityBuilder<IMessage> SetTopMessage(IMessage topMessage);
        IEntityBuilder<IMessage> IsTopMessage();
    }

    public interface IMessageBuilder : IEntityBuilder<IMessage>
    {
        /// <summary>
        /// Arguments are positional and MessageBuilder copies each one straight onto the entity, so
        /// swapping the name and mail arguments would swap the stored values without any error.
        /// </summary>
        IConfiguredMessage Configure(
                                    IConnection connection,
                                    MessageDirection direction,
                                    string subject,
                                    string fromName,
                                    string fromMail,
                                    string toName,
                                    string toMail,
                                    DateTime createDate,
                                    string bodyText
                                    );
    }

    /// <summary>
    /// Returns the same builder type, so ForCompany can be called more than once; each call
    /// overwrites the company set before.
    /// </summary>
    public interface IConnectionBuilder : IEntityBuilder<IConnection>
    {
        IConnectionBuilder ForCompany(ICompany company);
    }

    public interface IConfiguredDocExchange
    {
        IEntityBuilder<IDocumentExchange> AssociateWithConnection(IConnection conn);
    }

    public interface IDocumentExchangeBuilder : IEntityBuilder<IDocumentExchange>
    {
        IConfiguredDocExchange Configure(DocumentExchangeStatus status, DocumentExchangeType type, string exchangeId);
    }

    /// <summary>
    /// Every setter returns the same builder, so the calls can be chained in any order and
    /// repeated.
    /// </summary>
    public interface IContractingPartyBuilder : IEntityBuilder<IContractingParty>
    {
        IContractingPartyBuilder SetCommonProperties(string mail, string identifier);

        IContractingPartyBuilder SetAbonentLegal(
                                                 string inn,
                                                 string organizationName,
                                                 string kpp,
                                                 string ogrn
                                                 );

        IContractingPartyBuilder SetAbonentIndividual(string inn,
                                                      string firstName,
                                                      string lastName,
                                                      string middleName,
                                                      string ogrn);
    }

    /// <summary>
    /// The IsViewed default of false applies only when Configure is called through an
    /// IDocumentBuilder reference. DocumentBuilder.Configure declares no default, and C# takes
    /// defaults from the static type at the call site.
    /// </summary>
    public interface IDocumentBuilder : IEntityBuilder<IDocument>
    {
        IConnectedDocument Configure(
                                String name,
                                String originalName,
                                String description,
                                DateTime creationDate,
                                DocumentType type,
                                Boolean IsViewed = false
                                );
    }

    public interface IContractingPartyDocument
    {
        IConfiguredDocument AssociateWithContractingParty(IContractingParty party);
    }

    public interface IConnectedDocument
    {
        IContractingPartyDocument AssociateWithConnection(IConnection conn);
    }

    /// <summary>
    /// Final document stage, and itself an entity builder, so building can stop here.
    /// AssociateMessage returns this same stage and can repeat, while AssociateWithTransaction
    /// returns the base builder.
    /// </summary>
    public interface IConfiguredDocument : IEntityBuilder<IDocument>
    {
        IEntityBuilder<IDocument> AssociateWithTransaction(IDocExTransaction transaction);

        IConfiguredDocument AssociateMessage(IMessage message);
    }
}
