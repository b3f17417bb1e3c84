using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.Interface.Entities;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Prism event whose handlers add the contractors known to them to the argument in place.
    /// </summary>
    public class RequestContractorsInfoEvent : CompositePresentationEvent<RequestContractorsInfoEventArg>
    {
    }

    /// <summary>
    /// Request and reply in one object: the publisher may set Inn and NeedLicenses, handlers add
    /// contractors. Contractors stays null until a handler adds some.
    /// </summary>
    public class RequestContractorsInfoEventArg
    {
        /// <summary>
        /// Only contractors with this INN are wanted; empty means all.
        /// </summary>
        public string Inn { get; set; }

        /// <summary>
        /// Whether the contractors' licenses are wanted too.
        /// </summary>
        public bool NeedLicenses { get; set; }

        public IEnumerable<IContractorInfo> Contractors { get; private set; }

        public void AddContractorsInfo(IEnumerable<IContractorInfo> contractors)
        {
            Contractors = (Contractors ?? Enumerable.Empty<IContractorInfo>()).Concat(contractors).ToList();
        }
    }
}
