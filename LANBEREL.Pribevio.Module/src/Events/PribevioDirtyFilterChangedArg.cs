using System.Collections.Generic;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;

namespace LANBEREL.Pribevio.Module.Events
{
    /// <summary>
    /// Payload of both dirty-filter events: the connections to apply the filter to and the document
    /// query filter.
    /// </summary>
    public class PribevioDirtyFilterChangedArg
    {
        public PribevioDirtyFilterChangedArg(IEnumerable<IConnection> connections, PribevioDocumentQueryParam queryFilter)
        {
            Connections = connections;
            QueryFilter = queryFilter;
        }

        public IEnumerable<IConnection> Connections { get; private set; }

        public PribevioDocumentQueryParam? QueryFilter { get; set; }
    }
}
