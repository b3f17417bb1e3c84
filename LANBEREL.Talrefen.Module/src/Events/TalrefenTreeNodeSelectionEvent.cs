/*
 * Defines the Prism event for a navigation tree node selection and its argument. The argument
 * carries the selection mode, the node and a company identifier. The constructor sets all three,
 * and the private setters keep them fixed afterwards.
 */
using LANBEREL.Talrefen.Repository.Enums;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Talrefen.Module.Enums;

namespace LANBEREL.Talrefen.Module.Events
{
	class TalrefenTreeNodeSelectionEvent : CompositePresentationEvent<TalrefenTreeNodeSelectionArg> { }

	class TalrefenTreeNodeSelectionArg
	{
		public TalrefenTreeNodeSelectionArg(NavigationTreeSelectionMode mode, NavigationTreeNodes node, System.Guid companyIdentifire)
		{
			Mode = mode;
			Node = node;
			CompanyIdentifier = companyIdentifire;
		}

		public NavigationTreeSelectionMode Mode { get; private set; }

		public NavigationTreeNodes Node { get; private set; }

		public System.Guid CompanyIdentifier { get; private set; }
	}
}
