using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Prism event whose handlers fill in the name of the person a company's procuration
    /// represents.
    /// </summary>
    public class RequestProcurationRepresentedEvent : CompositePresentationEvent<RequestProcurationRepresentedEventArg>
    {
    }

    /// <summary>
    /// Request and reply in one object: RepresentedFio stays null until a handler sets it.
    /// </summary>
    public class RequestProcurationRepresentedEventArg
    {
        public RequestProcurationRepresentedEventArg(ICompany company)
        {
            Company = company;
        }

        public ICompany Company { get; private set; }

        public FioEntity RepresentedFio { get; set; }
    }
}
