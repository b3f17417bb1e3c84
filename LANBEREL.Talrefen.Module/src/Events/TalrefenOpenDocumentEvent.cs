/*
 * Defines the Prism event that asks for a document to be opened, and its settable argument.
 * DocumentInfoFactory.OpenDocument fills only Connection, Document and Mode. The form info,
 * period, year and check-results flag keep their defaults on that path.
 */
using Microsoft.Practices.Prism.Events;
using LANBEREL.FormInfrastructure;
using LANBEREL.Talrefen.DAL.Entities;
using LANBEREL.Talrefen.DAL.Enums;
using LANBEREL.Talrefen.FormInfrastructure;

namespace LANBEREL.Talrefen.Module.Events
{
	class TalrefenOpenDocumentEvent : CompositePresentationEvent<TalrefenOpenDocumentEventArg> { }

	class TalrefenOpenDocumentEventArg
	{
		public ITalrefenFormInfo SelectedFormInfo { get; set; }

		public PeriodType SelectedPeriod { get; set; }

		public int SelectedYear { get; set; }

		public ViewMode Mode { get; set; }

		public IDocument Document { get; set; }

		public IConnection Connection { get; set; }

		public bool IsShowCheckResults { get; set; }
	}
}
