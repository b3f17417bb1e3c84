/*
 * Finds certificates stored on key carriers behind GOST_2001 cryptographic providers. It first
 * enumerates the installed providers and keeps those of that type. It then lists each provider's
 * key containers, opens the exchange or signature key in each one and reads the certificate
 * attached to that key. Each certificate is wrapped in a CertificateInfo and linked to its
 * container by ValidateAttachment before it is returned. A failure inside one container is logged
 * and skipped, but a failure to open a provider ends the whole call.
 */
using Microsoft.Practices.Prism.Logging;
using TORDALOR.Crypto;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Resources.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Security.Cryptography.X509Certificates;

namespace LANBEREL.Infrastructure.LogicLayer.Services
{
    public class KeyCarrierService : IKeyCarrierService
    {
        private ILoggerFacade _logger;
        public KeyCarrierService(ILoggerFacade logger)
        {
            _logger = logger;
        }

        public IEnumerable<CertificateInfo> GetCertsFromKeyCarriers()
        {
            List<string> ContainerNames = new List<string>();
            uint dwType = (uint)ProviderTypes.GOST_2001;
            uint index = 0, cbName = 0, dwFlags = 0;
            // Uses the two-call pattern: the first call, with a null name, only reports the name
            // size in cbName and the provider type in dwFlags, and the loop ends when there is no
            // provider at that index. The second call fills in the name and advances index.
            while (NativeMethods.CryptEnumProviders(index, 0, 0, ref dwFlags, null, ref cbName))
            {
                // Buffer of cbName NUL characters for the second call to fill in.
                string name = new string((char)0, (int)cbName);
                NativeMethods.CryptEnumProviders(index++, 0, 0, ref dwFlags, name, ref cbName);
                if (dwFlags == dwType)
                {
                    ContainerNames.Add(name);
                }
            }

            List<CertificateInfo> result = new List<CertificateInfo>();
            foreach (var ContainerName in ContainerNames)
            {
                List<string> ContainerKeys = new List<string>();
                string Container;

                CCryptProv csp = new CCryptProv();
                // An error here throws a Win32Exception outside the per-container try, so it ends
                // the whole method instead of skipping this provider.
                int error = csp.InitVerifyContext(dwType, ContainerName, 0);
                if (WinError.FAILED(error))
                    throw new Win32Exception(error);
                else
                {
                    // PP_ENUMCONTAINERS walks the container names, starting with CRYPT_FIRST and
                    // continuing with CRYPT_NEXT, and a nonzero return ends the walk. A provider
                    // with no containers therefore adds nothing.
                    if (csp.GetParamLPSTR((uint)CryptoConstants.PP_ENUMCONTAINERS, out Container, (uint)CryptoConstants.CRYPT_FIRST) == 0)
                        do
                        {
                            ContainerKeys.Add(Container);
                        } while (csp.GetParamLPSTR((uint)CryptoConstants.PP_ENUMCONTAINERS, out Container, (uint)CryptoConstants.CRYPT_NEXT) == 0);
                }

                foreach (var ContainerKey in ContainerKeys)
                {
                    try
                    {
                        CCryptProv provider = new CCryptProv();
                        // A nonzero status from any of the native wrappers skips this container
                        // without logging; only exceptions reach the log.
                        if (provider.Initialize(dwType, ContainerKey, ContainerName, 0) != 0)
                            continue;

                        CCryptUserKey key = new CCryptUserKey();
                        uint KeySpecification;
                        // Tries the exchange key first and falls back to the signature key.
                        // KeySpecification keeps whichever one succeeded and is stored in the
                        // CertificateInfo.
                        if (key.Initialize(provider, KeySpecification = (uint)KeySpecifications.AT_KEYEXCHANGE) != 0)
                            if (key.Initialize(provider, KeySpecification = (uint)KeySpecifications.AT_SIGNATURE) != 0)
                                continue;

                        byte[] NativeCertificate;
                        if (key.GetCertificate(out NativeCertificate) != 0)
                            continue;

                        var Certificate = new X509Certificate2(NativeCertificate);
                        if (Certificate == null)
                            continue;

                        var Info = new CertificateInfo(Certificate, KeySpecification, ContainerKey, ContainerName);
                        // Only certificates whose link to the key provider could be set are
                        // returned.
                        if (ValidateAttachment(Info))
                            result.Add(Info);
                    }
                    catch (Exception ex)
                    {
                        _logger.Log(
                            String.Format(Text.LoadCertificatesFromKeyCarriers, ContainerKey, ex.Message),
                            Category.Exception,
                            Priority.Medium);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Writes a CRYPT_KEY_PROV_INFO property onto the certificate's native context, naming its
        /// container, provider, key spec and the GOST_2001 type used in the enumeration. The return
        /// value is the success flag of the native call.
        /// </summary>
        public bool ValidateAttachment(CertificateInfo certificateInfo)
        {
            CRYPT_KEY_PROV_INFO prov_info = new CRYPT_KEY_PROV_INFO();
            prov_info.pwszContainerName = certificateInfo.Container;
            prov_info.pwszProvName = certificateInfo.ProviderName;
            prov_info.dwProvType = (uint)ProviderTypes.GOST_2001;
            prov_info.cProvParam = 0;
            prov_info.rgProvParam = IntPtr.Zero;
            prov_info.dwKeySpec = certificateInfo.KeySpecification;
            prov_info.dwFlags = 0;

            return NativeMethods.CertSetCertificateContextProperty_CRYPT_KEY_PROV_INFO(
                certificateInfo.Certificate.Handle,
                (uint)CertPropId.CERT_KEY_PROV_INFO_PROP_ID,
                0,
                ref prov_info);
        }
    }
}
