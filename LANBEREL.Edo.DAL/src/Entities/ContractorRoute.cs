/*
 * Links a contractor to one connection, fixed at construction, with a State that can change later;
 * only ContractingPartyEntity.AddRoute creates routes here, and it refuses duplicate connection
 * identifiers.
 */
using System;
using LANBEREL.Edo.DAL.Enums;

namespace LANBEREL.Edo.DAL.Entities
{
    /// <summary>
    /// Маршрут контрагента
    /// </summary>
    internal class ContractorRoute : IContractorRoute
    {
        internal ContractorRoute(Guid connectionIdentifier, ContractorRouteState state)
        {
            ConnectionIdentifier = connectionIdentifier;
            State = state;
        }

        public Guid ConnectionIdentifier { get; }

        public ContractorRouteState State { get; set; }
    }
}
