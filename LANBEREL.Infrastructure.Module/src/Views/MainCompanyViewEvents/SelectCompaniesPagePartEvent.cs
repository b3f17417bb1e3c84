/*
 * Prism event type that carries a CompaniesPagePartsNames value through the event aggregator.
 */
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.Module.Views.MainCompanyViewEnums;

namespace LANBEREL.Infrastructure.Module.Views.MainCompanyViewEvents
{
    public class SelectCompaniesPagePartEvent : CompositePresentationEvent<CompaniesPagePartsNames>
    { }
}
