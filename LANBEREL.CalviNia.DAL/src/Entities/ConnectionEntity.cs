/*
 * Connection entity built on the shared base entity, adding only a settable company reference.
 */
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Entities;


namespace LANBEREL.CalviNia.DAL.Entities
{
    class ConnectionEntity : BaseEntity, IConnection
    {
        public ICompany Company
        {
            get;
            set;
        }
    }
}
