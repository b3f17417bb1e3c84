using System;
using System.Data.Linq;
using System.Linq;

namespace LANBEREL.Pfr.DAL.Implementation.Content.DataContext
{
    internal static class PfrDataQueries
    {
        /// <summary>
        /// The connection with the identifier, compiled once; First throws when there is none.
        /// </summary>
        internal static readonly Func<PfrDataContext, string, Connection> ConnectionByID =
            CompiledQuery.Compile((PfrDataContext context, string identifier) => context.Connections.First(c => c.Identifier == identifier));
    }
}
