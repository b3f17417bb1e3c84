/*
 * Declares the Prism events this module publishes through the event aggregator, each fixing the
 * payload type its subscribers receive. Most carry an existing argument or entity type. Four use
 * their own class as the payload instead: the publisher creates an instance, sets its properties
 * and publishes that instance, as OpenStatisticalReport does with ViewDocumentEvent.
 */
using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using LANBEREL.FormInfrastructure;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Fsgs.Module.Events
{
	/// <summary>
	/// Self-typed payload: IsShowView and Connections are read by subscribers from the published
	/// instance itself.
	/// </summary>
	internal class ConnectionIsNeedChangedEvent : CompositePresentationEvent<ConnectionIsNeedChangedEvent>
	{
		public bool IsShowView { get; set; }

		public IEnumerable<IConnection> Connections { get; set; }
	}

	/// <summary>
	/// This event and FsgsDirtyTreeFilterChangedEvent share one payload type but are separate
	/// events, so subscribing to one does not deliver the other.
	/// </summary>
	internal class FsgsDirtyDocumentsFilterChangedEvent : CompositePresentationEvent<FsgsDirtyFilterChangedArg>
	{
	}

	internal class FsgsDirtyTreeFilterChangedEvent : CompositePresentationEvent<FsgsDirtyFilterChangedArg>
	{
	}

	/// <summary>
	/// Shares CompoundSpecificationFilterArg with NavigationTreeChangedFilter, but the two are
	/// separate events.
	/// </summary>
	internal class FsgsDocumentsFilterChangedEvent : CompositePresentationEvent<CompoundSpecificationFilterArg>
	{
	}

	internal class FsgsShowRelatedDocumentEvent : CompositePresentationEvent<ITransaction>
	{
	}

	internal class FsgsShowTransactionDocumentEvent : CompositePresentationEvent<IDocument>
	{
	}

	public class FsgsTreeViewStateChanged : CompositePresentationEvent<Fsgs.Repository.Enums.NavigationTreeNodes>
	{
	}

	internal class FsgsDocumentExchangeSelectedEvent : CompositePresentationEvent<IDocumentExchange>
	{
	}

	internal class FsgsDisabledColumnsChangeEvent : CompositePresentationEvent<FsgsDisabledColumnsChangeEvent>
	{
		public Fsgs.Repository.Enums.FsgsColumns FsgsColumns { get; set; }
	}

	public class NavigationTreeChangedFilter : CompositePresentationEvent<CompoundSpecificationFilterArg>
	{
	}

	/// <summary>
	/// Published by the document import handler with the company of the imported document's
	/// connection, so that tree counters get recounted.
	/// </summary>
	internal class RecalcTreeCounters : CompositePresentationEvent<ICompany>
	{
	}

	internal class ReportingFilterChangedEvent : CompositePresentationEvent<Infrastructure.DAL.ReportingInformationQueryParam>
	{
	}

	internal class ViewAccountantReportEvent : CompositePresentationEvent<ViewAccountantReportEvent>
	{
		public IDocument Document { get; set; }
		public IConnection Connection { get; set; }
	}

	internal class ViewLetterEvent : CompositePresentationEvent<ViewLetterEventArgs>
	{
	}

	internal class ViewDocumentEvent : CompositePresentationEvent<ViewDocumentEvent>
	{
		public Fsgs.LogicLayer.WorkWithDocuments.Entities.IMetaFormSummary MetaFormSummary { get; set; }
		public ViewMode ViewMode { get; set; }
		public IDocument Document { get; set; }
		public IConnection Connection { get; set; }
	}

	internal class SelectFsgsReportForCreatingEvent : CompositePresentationEvent<SelectFsgsReportForCreatingArg>
	{
	}
}
