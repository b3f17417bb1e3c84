using LANBEREL.Edo.DAL.Builders;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Edo.DAL.Repositories
{
    /// <summary>
    /// Репозитарий почтовых сообщений
    /// </summary>
    public interface IMessageRepository : IQueryObjectRepository<IMessage, IMessageBuilder, EdoMessageQueryParam>
    {
    }
}
