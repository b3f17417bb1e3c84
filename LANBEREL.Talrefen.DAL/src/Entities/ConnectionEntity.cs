/*
 * Internal connection entity that adds a company reference to BaseEntity.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Talrefen.DAL.Entities
{
    class ConnectionEntity : BaseEntity, IConnection
    {
        public ICompany Company { get; set; }
    }
}
