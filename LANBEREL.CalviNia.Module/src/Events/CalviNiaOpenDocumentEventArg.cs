using LANBEREL.CalviNia.DAL.Entities;
using LANBEREL.CalviNia.FormInfrastructure;
using LANBEREL.CalviNia.DAL.Enums;
using LANBEREL.CalviNia.Repository.Enums;
using LANBEREL.FormInfrastructure;

namespace LANBEREL.CalviNia.Module.Events
{
    /// <summary>
    /// Payload of CalviNiaOpenDocumentEvent; all properties are settable, so the publisher decides
    /// which are filled.
    /// </summary>
    internal class CalviNiaOpenDocumentEventArg
    {
        public ICalviNiaFormInfo SelectedFormInfo { get; set; }

        public PeriodType SelectedPeriod { get; set; }

        public int SelectedYear { get; set; }

        public ViewMode Mode { get; set; }

        public IDocument Document { get; set; }

        public IConnection Connection { get; set; }

        /// <summary>
        /// When true, the opened document is also meant to show its check results.
        /// </summary>
        public bool IsShowCheckResults { get; set; }
    }
}
