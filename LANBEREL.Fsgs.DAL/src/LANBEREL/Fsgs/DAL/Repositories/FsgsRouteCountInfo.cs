/*
 * Pairs a connection identifier with a 64-bit item count.
 */
using System;

namespace LANBEREL.Fsgs.DAL.Repositories
{
    public class FsgsRouteCountInfo
    {
        public Guid ConnectionIdentifier { get; set; }
        public Int64 ItemsCount { get; set; }
    }
}
