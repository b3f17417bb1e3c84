/*
 * Prism event carrying a GetContractorsArg, which handlers can fill with results.
 */
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.Interface.Events.Args;

namespace LANBEREL.Infrastructure.Interface.Events
{
    public class GetContractorsEvent : CompositePresentationEvent<GetContractorsArg>
    {
    }
}
