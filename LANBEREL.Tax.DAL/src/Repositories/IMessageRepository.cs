using LANBEREL.Tax.DAL.Builders;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.UnitOfWork;
using System.Collections.Generic;

namespace LANBEREL.Tax.DAL.Repositories
{
    /// <summary>
    /// Message repository
    /// </summary>
    public interface IMessageRepository : IQueryObjectRepository<IMessage, IMessageBuilder, TaxMessageQueryParam>
    {
        /// <summary>
        /// Empty message constructor
        /// </summary>
        /// <param name="firstMessage">message to answer</param>
        IMessage CreateAnswer(IMessage firstMessage);
        /// <summary>
        /// Returns message counts grouped by connection route, restricted by the given query
        /// parameters; one entry per route.
        /// </summary>
        IEnumerable<TaxConnectionMessagesCountInfo> GetMessagesCountByRoutes(TaxMessageQueryParam query);
    }
}
