/*
 * Entity contract for a connection that carries a settable company reference.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Talrefen.DAL.Entities
{
    public interface IConnection : IEntity
    {
        ICompany Company { get; set; }
    }
}
