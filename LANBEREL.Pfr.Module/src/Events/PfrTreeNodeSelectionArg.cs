/*
 * Payload for a navigation-tree selection: the selection mode, the node and the company
 * identifier. All three are set once in the constructor and have private setters, so they cannot
 * change through this class afterwards.
 */
using System;
using System.CodeDom;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Pfr.Module.Enums;
using LANBEREL.Pfr.Repository.Enums;

namespace LANBEREL.Pfr.Module.Events
{
   internal class PfrTreeNodeSelectionArg
    {
        /// <summary>
        /// The parameter companyIdentifire is stored as CompanyIdentifier.
        /// </summary>
        public PfrTreeNodeSelectionArg(NavigationTreeSelectionMode mode, NavigationTreeNodes node, Guid companyIdentifire)
        {
            Mode = mode;
            Node = node;
            CompanyIdentifier = companyIdentifire;
        }

        public NavigationTreeSelectionMode Mode
        {
            get;
            private set;
        }

        public NavigationTreeNodes Node
        {
            get; 
            private set;
        }

        public Guid CompanyIdentifier
        {
            get; 
            private set;
        }
    }
}
