/*
 * Registers a subscriber for the first time, or checks whether its connection data has changed. In
 * Update mode it sends OKPO and email to the registration call and copies the returned email, OKPO
 * and department registration number into the connection, leaving hasUpdates as No. In any other
 * mode it changes nothing and compares the server hash for the login with a local hash of company
 * INN and OKPO.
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
    /// <summary>
    /// Client used for the first registration of a subscriber with the registration service.
    /// </summary>
    internal class WcfInitialAuthenticateClient : WcfInitialAuthenticateProxy, IAuthenticateClient
    {
        public WcfInitialAuthenticateClient(string host, int port, string authCertThumb,
            IFsgsSettingsService settings, IWcfFactory wcfFactory)
            : base(host, port, authCertThumb, settings, wcfFactory)
        {
        }

        public void UpdateConnectionInfo(IConnection connection, string okpo, string email, out string departmentRegNumber, UpdateMode updateMode, out HasUpdates hasUpdates)
        {
            // Both out values are set first so each branch returns them; departmentRegNumber stays
            // empty outside Update mode.
            hasUpdates = HasUpdates.No;
            departmentRegNumber = "";
            // Login is used only for the hash check; registration below sends both values.
            var login = string.IsNullOrEmpty(email) ? okpo : email;
            if (updateMode == UpdateMode.Update)
            {
                // The values are joined with ";" even when one is empty, e.g. okpo "12345" and
                // email "" send "12345;".
                var conn = Client.InitialRegisterAbonentFSGS(okpo + ";" + email);
                connection.Email = conn.Email;
                connection.Okpo = conn.Okpo;
                departmentRegNumber = conn.PFRDepartmentRegistrationNumber;
            }
            else
            {
                hasUpdates = Client.GetFsgsSettingsHashCode(login) != HashCodeForCheckUpdate.GetHashCodeForFsgsConnection(connection.Company.InnString, connection.Okpo) ? HasUpdates.Yes : HasUpdates.No;
            }
        }
    }
}
