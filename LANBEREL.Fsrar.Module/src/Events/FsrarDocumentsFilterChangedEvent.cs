/*
 * Prism event raised when the document filter changes. Its argument carries the connections in
 * scope, the document query and a navigation path, all fixed at construction.
 */
using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Fsrar.DAL.QueryObjects;

namespace LANBEREL.Fsrar.Module.Events
{
    class FsrarDocumentsFilterChangedEvent :
        CompositePresentationEvent<FsrarDocumentsFilterChangedEventArg>
    { }

    class FsrarDocumentsFilterChangedEventArg
    {
        /// <summary>
        /// The setters are private, so subscribers can read the values but cannot change them.
        /// </summary>
        public FsrarDocumentsFilterChangedEventArg(IEnumerable<IConnection> connections,
            FsrarDocumentQueryParam query, string navigationPath)
        {
            Connections = connections;
            QueryFilter = query;
            NavigationPath = navigationPath;
        }

        public IEnumerable<IConnection> Connections { get; private set; }
        public FsrarDocumentQueryParam QueryFilter { get; private set; }

        public string NavigationPath { get; private set; }
    }
}
