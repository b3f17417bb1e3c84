/*
 * Creates a new UpdateRequestSet for each request, handing it the shared event aggregator and the
 * requested update mode. Beyond the aggregator it keeps no state.
 */
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.LogicLayer.Services {
	public class UpdateRequestService : IUpdateRequestService {
		#region .ctor
		public UpdateRequestService( IEventAggregator eventAggregator ) {
			_eventAggregator = eventAggregator;
		}
		#endregion

		#region Private members
		private IEventAggregator _eventAggregator;
		#endregion

		#region Service members
		public IGetUpdateRequestResult RequestSet( UpdateMode mode ) {
			return new UpdateRequestSet( _eventAggregator, mode );
		}
		#endregion
	}
}
