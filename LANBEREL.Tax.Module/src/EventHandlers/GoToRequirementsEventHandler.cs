/*
 * Shows the requirement documents: whatever the parameter, it publishes
 * NavigationTreeChangedFilter with a query that sets only IsRequirement.
 */
using Microsoft.Practices.Prism.Events;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.Module.Events;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Tax.Module.EventHandlers
{
    /// <summary>
    /// Shows the requirements: the documents list is filtered to requirement documents of all connections.
    /// </summary>
    public class GoToRequirementsEventHandler : IPracticesEventHandler<object>
    {
        private readonly IEventAggregator _eventAggregator;

        public GoToRequirementsEventHandler(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        public void Handle(object parameter)
        {
            var query = new TaxDocumentQueryParam { IsRequirement = true };
            // Connection, routes and navigation path are all passed as null, so the filter is not
            // limited to any single connection.
            _eventAggregator.GetEvent<NavigationTreeChangedFilter>()
                .Publish(new TaxFilterChangedEventArg(query, null, null, null, true));
        }
    }
}
