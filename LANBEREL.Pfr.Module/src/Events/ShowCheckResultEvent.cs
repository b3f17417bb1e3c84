using System.CodeDom;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Pfr.FormInfrastructure.Talmetra;

namespace LANBEREL.Pfr.Module.Events
{
    /// <summary>
    /// Событие на показ результатов проверки форм
    /// </summary>
    internal class ShowCheckResultEvent: CompositePresentationEvent<ShowCheckResultEvent>
    {
        /// <summary>
        /// Результат проверки 
        /// </summary>
        public IPFRCheckable Result
        {
            // Set by the publisher before the event is raised; this class never fills it.
            get; 
            set;
        }
    }
}
