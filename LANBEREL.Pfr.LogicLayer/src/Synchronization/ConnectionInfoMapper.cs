/*
 * Copies connection settings between a local IConnection and a ConnectionDTO in both directions,
 * and hands the optional additional department to the DepartmentMapper passed in at construction.
 * The outgoing side sends the identifier as text. The incoming side leaves the connection's
 * identifier as it is, and when the DTO carries a department it attaches a newly created
 * department entity with a fresh Guid.
 */
using System;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.PfrSyncServiceProxy.PfrSyncService;

namespace LANBEREL.Pfr.LogicLayer.Synchronization
{
    internal class ConnectionInfoMapper
    {
        readonly DepartmentMapper _depMapper;

        public ConnectionInfoMapper(DepartmentMapper depMapper)
        {
            _depMapper = depMapper;
        }

        /// <summary>
        /// Fills an existing DTO in place. When the connection has no additional department,
        /// info.AdditionalDepartment is left as it already was rather than set to null.
        /// </summary>
        public void MapConnectionToInfo(IConnection connection, ConnectionDTO info)
        {
            info.CanExchangeMail = connection.CanExchangeMail;
            info.Email = connection.Email;
            info.PackNumber = connection.PackNumber;
            info.RegNumber = connection.RegistrationNumber;
            info.Identifier = connection.Identifier.ToString();
            info.SyncIdentifier = connection.SyncIdentifier;
            if (connection.AdditionalPfrDepartment != null)
            {
                info.AdditionalDepartment = new PfrDepartmentDTO();
                _depMapper.MapDepartmentToData(connection.AdditionalPfrDepartment, info.AdditionalDepartment);
            }
        }

        public void MapInfoToConnection(IConnection connection, ConnectionDTO info)
        {
            connection.CanExchangeMail = info.CanExchangeMail;
            connection.Email = info.Email;
            connection.PackNumber = info.PackNumber;
            connection.RegistrationNumber = info.RegNumber;
            connection.SyncIdentifier = info.SyncIdentifier;
            // A null department in the DTO keeps the connection's current department instead of
            // clearing it.
            if (info.AdditionalDepartment != null)
            {
                // Every incoming department becomes a new entity with a new Guid and replaces the
                // one attached before. MapDataToDepartment never reads the DTO's Identifier, so
                // the department ids on the two sides differ.
                connection.AdditionalPfrDepartment = new PFRDepartmentEntity { Identifier = Guid.NewGuid() };
                _depMapper.MapDataToDepartment(connection.AdditionalPfrDepartment, info.AdditionalDepartment);
            }
        }

        /// <summary>
        /// Builds a new DTO for each call through MapConnectionToInfo.
        /// </summary>
        public ConnectionDTO GetDTO(IConnection connection)
        {
            var result = new ConnectionDTO();
            MapConnectionToInfo(connection, result);
            return result;
        }
    }
}
