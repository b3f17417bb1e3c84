/*
 * Disposable client with a separate Open call. It updates a connection's info from okpo and email
 * under an UpdateMode, passing back the department registration number and HasUpdates through out
 * parameters.
 */
using System;
using TORDALOR.FSGS.DAL.Enums;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Repository.Enums;

namespace TORDALOR.FSGS.LogicLayer.Interfaces
{
    public interface IAuthenticateClient : IDisposable
    {
        void UpdateConnectionInfo(IConnection connection, string okpo, string email, out string departmentRegNumber, UpdateMode updateMode, out HasUpdates hasUpdates);

        void Open();
    }
}
