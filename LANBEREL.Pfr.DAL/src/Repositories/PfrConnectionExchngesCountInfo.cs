/*
 * Pairs a connection identifier with a 64-bit count of its exchanges.
 */
using System;

namespace LANBEREL.Pfr.DAL.Repositories
{
    public class PfrConnectionExchngesCountInfo
    {
        public Guid ConnectionIdentifier { get; set; }
        public Int64 ExchangesCount { get; set; }
    }
}
