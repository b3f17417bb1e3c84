using LANBEREL.FsgsSyncServiceProxy.FsgsSyncService;
using LANBEREL.Fsgs.DAL.Entities;

namespace LANBEREL.Fsgs.LogicLayer.Synchronization
{
    /// <summary>
    /// Класс мапирования полей DTO и сущности
    /// </summary>
    internal class ConnectionInfoMapper
        {
        /// <summary>
        /// Устанавливает свойства DTO объекта значениями локального объекта
        /// </summary>
        public void MapConnectionToInfo(IConnection connection, ConnectionDTO info) {
            info.CanExchangeMail = connection.CanExchangeMail;
            info.Email = connection.Email;
            // The identifier travels as a string, while the account link comes from the owning
            // company's sync identifier, so Company must be set before mapping.
            info.Identifier = connection.Identifier.ToString();
            info.Okpo = connection.Okpo;
            info.SyncAccountIdentifier = connection.Company.SyncIdentifier;
            info.SyncIdentifier = connection.SyncConnectionIdentifier;
        }

        /// <summary>
        /// Устанавливает свойства локального объекта значениями DTO объекта
        /// </summary>
        public void MapInfoToConnection(IConnection connection, ConnectionDTO info) {
            // Identifier and company are left untouched here; only the exchange settings and the
            // sync identifier are taken from the DTO.
            connection.CanExchangeMail = info.CanExchangeMail;
            connection.Email = info.Email;
            connection.Okpo = info.Okpo;
            connection.SyncConnectionIdentifier = info.SyncIdentifier;
        }

        /// <summary>
        /// Обогащение DTO объекта из локального объекта
        /// </summary>
        public ConnectionDTO GetDTO(IConnection local)
            {
            var dto = new ConnectionDTO();
            MapConnectionToInfo(local, dto);
            return dto;
        }
    }
}
