using Microsoft.Practices.Prism.Events;
using LANBEREL.FormInfrastructure;
using LANBEREL.Pribevio.DAL.Entities;

namespace LANBEREL.Pribevio.Module.Events
{
    /// <summary>
    /// A request to open a sick-leave sheet. The event type is its own payload.
    /// </summary>
    public class PribevioOpenDisabiltySheetEvent : CompositePresentationEvent<PribevioOpenDisabiltySheetEvent>
    {
        public IDisabiltySheet DisabiltySheet { get; set; }

        public ViewMode Mode { get; set; }

        public IConnection Connection { get; set; }
    }
}
