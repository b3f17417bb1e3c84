using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.Module.Events
{
    /// <summary>
    /// Payload of both draft-filter events: the connection and the query (absent when only the
    /// connection changed).
    /// </summary>
    public class TaxDirtyFilterChangedArg
    {
        public TaxDirtyFilterChangedArg(IConnection connection, TaxDocumentQueryParam? queryFilter)
        {
            Connection = connection;
            QueryFilter = queryFilter;
        }

        public IConnection Connection { get; private set; }

        public TaxDocumentQueryParam? QueryFilter { get; private set; }
    }
}
