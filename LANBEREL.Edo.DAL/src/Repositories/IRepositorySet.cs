/*
 * Groups the six EDO repositories for connections, contracting parties, documents, document
 * exchanges, messages and contractor groups behind one interface, so callers reach each through
 * one set object.
 */
namespace LANBEREL.Edo.DAL.Repositories
{
    /// <summary>
    /// Хранит репозитарии для репозитария объекта
    /// </summary>
    public interface IRepositorySet
    {
        IConnectionRepository ConnectionRepository { get; }
        IContractingPartyRepository ContractingPartyRepository { get; }
        IDocumentRepository DocumentRepository { get; }
        IDocumentExchangeRepository DocumentExchangeRepository { get; }
        IMessageRepository MessageRepository { get; }
        IContractorsGroupRepository ContractorsGroupRepository { get; }
    }
}
