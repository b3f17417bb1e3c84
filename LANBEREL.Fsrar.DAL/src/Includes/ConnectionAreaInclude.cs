/*
 * Connection include that registers the ActivityAreas property with the wrapped include when it is
 * configured.
 */
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Fsrar.DAL.Includes
{
    class ConnectionAreaInclude : DecoratorInclude<IConnection>
    {

        protected override void Configurate()
        {
            _include.With(o => o.ActivityAreas);
        }
    }
}
