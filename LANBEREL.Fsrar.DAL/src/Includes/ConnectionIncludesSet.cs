/*
 * Hands out connection includes for licenses and for activity areas. Each property read builds a
 * new include object, so one instance is never shared between two reads.
 */
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Fsrar.DAL.Includes
{
    class ConnectionIncludesSet : IConnectionIncludesSet
    {
        public IInclude<IConnection> IncludeLicenses
        {
            get
            {
                return new ConnectionLicenseInclude();
            }
        }

        public IInclude<IConnection> IncludeAreas
        {
            get
            {
                return new ConnectionAreaInclude();
            }
        }
    }
}
