/*
 * Connection entity contract: an entity with a settable company.
 */
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.CalviNia.DAL.Entities
{
    public interface IConnection : IEntity
    {
        ICompany Company { get; set; }
    }
}
