/*
 * Exposes the two connection includes as properties, one loading the procuration stream and one
 * rewinding each route's procuration stream. Each getter builds a new include object, so nothing
 * is shared between reads.
 */
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Tax.DAL.Includes
{
    /// <summary>
    /// Набор обогатителей соединений
    /// </summary>
    public class ConnectionIncludesSet : IConnectionIncludesSet
    {
        // Обогатитель доверенности
        public IInclude<IConnection> IncludeProcuration
        {
            get
            {
                // A new instance is created on every read of the property.
                return new ConnectionIncludeProcuration();
            }
        }
        // Обогатитель содержимого доверенности
        public IInclude<IConnection> LoadRoutesProcurations
        {
            get
            {
                // Also a fresh object per read, like the getter above.
                return new ConnectionLoadRoutesProcurations();
            }
        }
    }
}
