using System;
using System.Data.Linq;
using System.Linq;

namespace LANBEREL.Fsgs.DAL.Implementation.Content.DataContext
{
    /// <summary>
    /// Compiled queries of the exchange database.
    /// </summary>
    internal static class FsgsDataQueries
    {
        /// <summary>
        /// The connection with the given identifier; throws when there is none.
        /// </summary>
        internal static readonly Func<FsgsDataContext, string, Connection> ConnectionByID =
            CompiledQuery.Compile((FsgsDataContext context, string identifier) =>
                context.Connections.First(c => c.Identifier == identifier));
    }
}
