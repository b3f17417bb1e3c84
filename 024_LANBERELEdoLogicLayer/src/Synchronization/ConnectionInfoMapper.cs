using LANBEREL.Edo.DAL.Entities;
using EdoSyncService = LANBEREL.EdoSyncServiceProxy.EdoSyncService;
namespace LANBEREL.Edo.LogicLayer.Synchronization {
	/// <summary>
	/// Maps connection details; the transfer field is spelled AbonentIdentifire and must stay that
	/// way to match the service proxy.
	/// </summary>
	class ConnectionInfoMapper {
		public void MapConnectionToInfo(IConnection connection, EdoSyncService.ConnectionInfoDTO info) {
			info.AbonentIdentifire = connection.AbonentIdentifier;
			info.Email = connection.Email;
		}
		public void MapInfoToConnection(IConnection connection, EdoSyncService.ConnectionInfoDTO info) {
			connection.AbonentIdentifier = info.AbonentIdentifire;
			connection.Email = info.Email;
		}
	}
}
