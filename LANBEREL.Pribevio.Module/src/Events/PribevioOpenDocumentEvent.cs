using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using LANBEREL.FormInfrastructure;
using LANBEREL.OrgStructureInteraction.Entities;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.FormInfrastructure.Forms;
using LANBEREL.Pribevio.LogicLayer.ReportingPeriod;

namespace LANBEREL.Pribevio.Module.Events
{
    /// <summary>
    /// A request to open a document form. The event type is its own payload; the publisher sets
    /// the properties it knows and leaves the rest unset.
    /// </summary>
    public class PribevioOpenDocumentEvent : CompositePresentationEvent<PribevioOpenDocumentEvent>
    {
        public ViewMode Mode { get; set; }

        public IDocument Document { get; set; }

        public IConnection Connection { get; set; }

        public IDocumentExchange Exchange { get; set; }

        public bool IsNeedCheck { get; set; }

        public IPribevioFormInfo SelectedFormInfo { get; set; }

        public IPribevioReportingPeriod SelectedPeriod { get; set; }

        public int? SelectedYear { get; set; }

        public IList<IShortWorkerInfo> SelectedWorkers { get; set; }
    }
}
