/*
 * Immutable payload for a node selection in the tax tree: the selection mode, the node and an
 * identifier, all fixed at construction.
 */
using System;
using LANBEREL.Tax.Module.Enums;
using LANBEREL.Tax.Repository.Enums;

namespace LANBEREL.Tax.Module.Events
{
    /// <summary>
    /// Payload of TaxTreeNodeSelectionEvent.
    /// </summary>
    internal class TaxTreeNodeSelectionArg
    {
        public TaxTreeNodeSelectionArg(NavigationTreeSelectionMode mode, NavigationTreeNodes node, Guid companyIdentifier)
        {
            Mode = mode;
            Node = node;
            CompanyIdentifier = companyIdentifier;
        }

        public NavigationTreeSelectionMode Mode { get; private set; }

        public NavigationTreeNodes Node { get; private set; }

        /// <summary>
        /// BaseTreeViewModel compares this value with its connection's Identifier to decide whether
        /// to recompute its counters.
        /// </summary>
        public Guid CompanyIdentifier { get; private set; }
    }
}
