using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Prism event whose handlers fill the company's OKPO code into the argument in place.
    /// </summary>
    public class RequestOkpoEvent : CompositePresentationEvent<RequestOkpoEventArg>
    {
    }

    /// <summary>
    /// Request and reply in one object: Okpo stays null until a handler sets it.
    /// </summary>
    public class RequestOkpoEventArg
    {
        public RequestOkpoEventArg(ICompany company)
        {
            Company = company;
        }

        public ICompany Company { get; private set; }

        public string Okpo { get; set; }
    }
}
