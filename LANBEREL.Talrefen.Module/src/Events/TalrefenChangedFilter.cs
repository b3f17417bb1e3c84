/*
 * Declares two separate Prism events that share one filter-changed payload type, so subscribers to
 * one never receive what is published on the other.
 */
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Talrefen.Module.Events
{
	class TalrefenDirtyTreeFilterChangedEvent : CompositePresentationEvent<TalrefenFilterChangedArg> { }

	class TalrefenDocumentsFilterChangedEvent : CompositePresentationEvent<TalrefenFilterChangedArg> { }
}
