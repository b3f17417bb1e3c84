using System.Collections.Generic;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.Module.Events
{
    /// <summary>
    /// Payload of the documents filter events: the query (absent when only the place changed), the
    /// connection, its routes and the navigation path.
    /// </summary>
    public class TaxFilterChangedEventArg
    {
        public TaxFilterChangedEventArg(TaxDocumentQueryParam? queryFilter, IConnection connection, IEnumerable<ITaxRoute> routes, string navigationPath, bool isNeedExtendedInfo)
        {
            QueryFilter = queryFilter;
            Connection = connection;
            Routes = routes;
            NavigationPath = navigationPath;
            IsNeedExtendedInfo = isNeedExtendedInfo;
        }

        public TaxDocumentQueryParam? QueryFilter { get; private set; }

        public IConnection Connection { get; private set; }

        public IEnumerable<ITaxRoute> Routes { get; private set; }

        public string NavigationPath { get; private set; }

        public bool IsNeedExtendedInfo { get; private set; }
    }
}
