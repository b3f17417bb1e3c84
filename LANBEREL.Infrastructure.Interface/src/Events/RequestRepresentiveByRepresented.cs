using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Query for presentation event class - находит представителя по ОНО
    /// </summary>
    public class RequestRepresentiveByRepresented : CompositePresentationEvent<RequestRepresentiveByRepresentedArg>
    {
    }
}
