/*
 * Payload shared by both dirty filter change events: the connections, the document query and the
 * navigation path are set once in the constructor and have private setters only.
 */
using System.Collections.Generic;

using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Entities;

namespace LANBEREL.Fsgs.Module.Events
{
	internal class FsgsDirtyFilterChangedArg
	{
		public FsgsDirtyFilterChangedArg(List<IConnection> connections, FsgsDocumentQueryParam query, string navigationPath)
		{
			Connections = connections;
			DocumentsQuery = query;
			NavigationPath = navigationPath;
		}

		public List<IConnection> Connections { get; private set; }

		public FsgsDocumentQueryParam? DocumentsQuery { get; private set; }

		public string NavigationPath { get; private set; }

	}
}
