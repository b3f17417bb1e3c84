/*
 * Keeps locally stored FSGS server settings and department records in step with the info service.
 * Each update method can compare a hash returned by the service with one computed from local data
 * and report HasUpdates, or fetch the full record and write it back. Certificates received in
 * update mode are installed into the AddressBook store. Server data is saved to the settings
 * service under fsgs: keys, and department data is written onto the IDepartment object.
 */
using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using TORDALOR.FSGS.DAL.Enums;
using TORDALOR.FSGS.LogicLayer.Interfaces;
using TORDALOR.InfoServiceProxy;
using TORDALOR.Utility.Misc;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Enums;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Crypto.Extensions;
using LANBEREL.Utility.Extensions;

namespace TORDALOR.FSGS.LogicLayer.Infrastructure.Wcf
{
    internal class WcfInfoClient : WcfInfoProxy, IInfoClient
    {
        public WcfInfoClient(string host, int port, string alternativeHost, int? alternativePort, IWcfFactory wcfFactory)
            : base(host, port, alternativeHost, alternativePort, wcfFactory)
        {
        }

        public string GetDepartmentCode(IConnection connection)
        {
            // Looks up the department by the connection's email and returns its registration
            // number.
            return Client.GetAbonentFsgsDepartment(connection.Email).RegNumber;
        }


        public void UpdatePostServerInfo(IFsgsSettingsService settings, UpdateMode updateMode, out HasUpdates hasUpdates)
        {
            string fsgsName = settings.GetSetting<string>("fsgs:FsgsServerName");
            string fsgsEmail = settings.GetSetting<string>("fsgs:FsgsServerEMail");
            string fsgsCert = settings.GetSetting<string>("fsgs:FsgsCertificate");

            // The stored thumbprint is resolved to a certificate in both modes, but the result
            // only feeds the local hash in check mode.
            var cert = fsgsCert.FindAnyCertificate();

            hasUpdates = HasUpdates.No;
            // Any mode other than CheckOnly updates without comparing hashes first and leaves
            // hasUpdates at No.
            if (updateMode == UpdateMode.CheckOnly)
            {
                hasUpdates = Client.GetFsgsHashSelfPostServerInfo() != HashCodeForCheckUpdate.GetHashCodeForFsgsPostServer(fsgsEmail, fsgsName, cert) ? HasUpdates.Yes : HasUpdates.No;
            }
            else
            {
                // Name and email are saved every time this branch runs.
                var serverInfo = Client.GetSelfPostServerInfo();
                settings.SaveSetting<string>("fsgs:FsgsServerName", serverInfo.FsgsName);
                settings.SaveSetting<string>("fsgs:FsgsServerEMail", serverInfo.Email);

                var serverCert = new X509Certificate2(serverInfo.CertificateData);
                // The certificate is installed and its thumbprint saved only when no thumbprint
                // was stored or the stored one differs; the comparison ignores case.
                if ( string.IsNullOrEmpty(fsgsCert) || fsgsCert.ToLower() != serverCert.Thumbprint.ToLower())
                {
                    serverCert.InstallToAll("AddressBook");
                    settings.SaveSetting<string>("fsgs:FsgsCertificate", serverCert.Thumbprint);
                }
            }
        }


        public void UpdateDepartmentInfo(IDepartment department, UpdateMode updateMode, out HasUpdates hasUpdates)
        {
            hasUpdates = HasUpdates.No;
            // Lazy LINQ query with null certificates skipped; it runs only when the hash helper
            // enumerates it.
            var certs = department.Certificates.Select(c => c.Certificate).Where( c => c.IsNotNull());

            try
            {
                hasUpdates = Client.GetHashFsgsInfo(department.RegNumber) != HashCodeForCheckUpdate.GetHashCodeForFsgsDepartment(department.Email, department.TimeZone, (byte)department.PackageVersion, department.WorkMode, certs) ? HasUpdates.Yes : HasUpdates.No;
            }
            catch (FaultException)
            {
                // Any service fault during the hash lookup is reported as the department not being
                // found, and the original fault details are dropped.
                throw new FaultException("Не найден ТОГС с номером " + department.RegNumber);
            }
            catch
            {
                throw;
            }
            // Unlike UpdatePostServerInfo, the full record is fetched only when the hashes differ
            // and the mode is Update; in check mode the result is just the flag.
            if (hasUpdates == HasUpdates.Yes && updateMode == UpdateMode.Update)
            {
                var info = Client.GetFsgsInfo(department.RegNumber);
                if (info == null)
                {
                    throw new FaultException("Не найден ТОГС с номером " + department.RegNumber);
                }

                department.Email = info.Email;
                // Name is set to the registration number, not to a value from the service.
                department.Name = department.RegNumber;
                department.TimeZone = info.TimeZone;
                // The service's package version is mapped onto the local enum by its integer
                // value.
                department.PackageVersion = (PackageVersion)(int)info.PackageVersion;
                department.WorkMode = info.Flags;
                // Existing certificates are cleared and replaced by the received set, and each one
                // is also installed into the AddressBook store.
                department.ClearCertificates();
                foreach (var certificateData in info.Certificates)
                {
                    var cert = new X509Certificate2(certificateData);
                    cert.InstallToAll("AddressBook");
                    department.AddCertificate(cert);
                }
            }
        }
    }
}
