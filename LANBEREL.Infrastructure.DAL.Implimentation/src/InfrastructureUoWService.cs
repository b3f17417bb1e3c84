/*
 * Exposes BaseUnitOfWorkService under IInfrastructureUoWService without adding members, and passes
 * the injected factory unchanged to the base constructor.
 */
using LANBEREL.Repository;
using LANBEREL.UnitOfWork;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;

namespace LANBEREL.Infrastructure.DAL.Implimentation
{
    public class InfrastructureUoWService : BaseUnitOfWorkService, IInfrastructureUoWService
    {
        public InfrastructureUoWService(IInfrastructureUoWFactory uowFactory) : base(uowFactory)
        {
        }
    }
}
