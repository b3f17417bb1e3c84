/*
 * Adds connection-settings sync to the authenticate proxy. In Update mode it copies the server's
 * email and OKPO into the connection and returns the department registration number. In any other
 * mode it only compares a hash from the server with one computed locally.
 */
using System.ServiceModel;
using TORDALOR.FSGS.DAL.Enums;
using TORDALOR.FSGS.LogicLayer.Interfaces;
using TORDALOR.InfoServiceProxy;
using TORDALOR.Utility.Misc;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository.Enums;

namespace TORDALOR.FSGS.LogicLayer.Infrastructure.Wcf
{
    internal class WcfAuthenticateClient : WcfAuthenticateProxy, IAuthenticateClient
    {
        public WcfAuthenticateClient(string host, int port, string authCertThumb,
            IFsgsSettingsService settings, IWcfFactory wcfFactory)
            : base(host, port, authCertThumb, settings, wcfFactory)
        {
        }

        public void UpdateConnectionInfo(IConnection connection, string okpo, string email, out string departmentRegNumber, UpdateMode updateMode, out HasUpdates hasUpdates)
        {
            hasUpdates = HasUpdates.No;
            departmentRegNumber = "";
            // Email is the preferred lookup key; OKPO is used only when email is null or empty.
            var login = string.IsNullOrEmpty(email) ? okpo : email;
            if (updateMode == UpdateMode.Update)
            {
                // The connection object is changed in place; departmentRegNumber is only filled in
                // this branch and stays empty otherwise.
                var conn = Client.GetFsgsSettingsByOkpo(login);
                connection.Email = conn.Email;
                connection.Okpo = conn.Okpo;
                departmentRegNumber = conn.PFRDepartmentRegistrationNumber;
            }
            else
            {
                // hasUpdates is set only here; Update mode always leaves it at No. The local hash
                // is built from the company's INN string and the connection's OKPO.
                hasUpdates = Client.GetFsgsSettingsHashCode(login) != HashCodeForCheckUpdate.GetHashCodeForFsgsConnection(connection.Company.InnString, connection.Okpo) ? HasUpdates.Yes : HasUpdates.No;
            }
        }
    }
}
