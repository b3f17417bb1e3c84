/*
 * Payload for both dirty-filter events: the connections and a query filter, plus an optional
 * navigation path. Connections and NavigationPath are fixed at construction, while QueryFilter
 * stays publicly settable.
 */
using System.CodeDom;
using System.Collections.Generic;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;

namespace LANBEREL.Pfr.Module.Events
{
    internal class PfrDirtyFilterChangedArg 
    {
        public PfrDirtyFilterChangedArg(List<IConnection> connections, PfrExchangeQueryParam queryFilter)
        {
            Connections = connections;
            QueryFilter = queryFilter;
        }

        /// <summary>
        /// Chains to the two-argument constructor and then sets NavigationPath. With the shorter
        /// constructor, NavigationPath stays null.
        /// </summary>
        public PfrDirtyFilterChangedArg(List<IConnection> connections, PfrExchangeQueryParam queryFilter, string navigationPath):
            this(connections, queryFilter)
        {
            NavigationPath = navigationPath;
        }

        public List<IConnection> Connections
        {
            get; 
            private set;
        }

        /// <summary>
        /// Both constructors store a non-null value here; it becomes null only if it is assigned
        /// through the public setter.
        /// </summary>
        public PfrExchangeQueryParam? QueryFilter
        {
            get;
            set;
        }

        public string NavigationPath
        {
            get; 
            private set;
        }
    }

}
