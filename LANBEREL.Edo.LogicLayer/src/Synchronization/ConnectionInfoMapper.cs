/*
 * Copies the abonent identifier and e-mail between a local connection entity and the sync
 * service's connection info DTO, writing onto objects the caller already created.
 */
using LANBEREL.Edo.DAL.Entities;
using EdoSyncProxy = LANBEREL.EdoSyncServiceProxy.EdoSyncService;
namespace LANBEREL.Edo.LogicLayer.Synchronization {
	class ConnectionInfoMapper {
		public void MapConnectionToInfo(IConnection connection, EdoSyncProxy.ConnectionInfoDTO info) {
			info.AbonentIdentifire = connection.AbonentIdentifier;
			info.Email = connection.Email;
		}
		public void MapInfoToConnection(IConnection connection, EdoSyncProxy.ConnectionInfoDTO info) {
			connection.AbonentIdentifier = info.AbonentIdentifire;
			connection.Email = info.Email;
		}
	}
}
