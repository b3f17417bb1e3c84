/*
 * Creates units of work through the base service, using the Pribevio unit-of-work factory.
 */
using LANBEREL.Pribevio.DAL.Implimentation.Content.UoWFactory;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Pribevio.DAL.Implementation
{
    public class PribevioUoWService: BaseUnitOfWorkService, IPribevioUoWService
    {
      public PribevioUoWService(IPribevioUoWFactory uowFactory) : base(uowFactory)
      {
      }
    }
}
