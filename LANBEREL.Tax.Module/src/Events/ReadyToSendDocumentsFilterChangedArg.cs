using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.Module.Events
{
    /// <summary>
    /// Payload of both ready-to-send filter events: the connection and the query (absent when only
    /// the connection changed).
    /// </summary>
    public class ReadyToSendDocumentsFilterChangedArg
    {
        public ReadyToSendDocumentsFilterChangedArg(IConnection connection, TaxDocumentQueryParam? queryFilter)
        {
            Connection = connection;
            QueryFilter = queryFilter;
        }

        public IConnection Connection { get; private set; }

        public TaxDocumentQueryParam? QueryFilter { get; private set; }
    }
}
