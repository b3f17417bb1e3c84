/*
 * Lists certificates from a Windows X509 store and filters them by private-key presence, an
 * issuer-and-serial allow list, an exclusion list and a public-key algorithm OID. The short
 * overload takes its filters from the service's own fields and delegates to the full overload. The
 * full overload opens the store read-only, checks every certificate through ICryptoRoutinesService
 * and returns the matches. Errors are logged instead of thrown, so the caller gets whatever was
 * collected before the failure, possibly an empty list.
 */
using Microsoft.Practices.Prism.Logging;
using TORDALOR.Crypto;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Resources.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Security.Cryptography.X509Certificates;

namespace LANBEREL.Infrastructure.LogicLayer.Services
{
    public class CertificateStoreService : ICertificateStoreService
    {
        private ICryptoRoutinesService _cryptoRoutinesSrv;
        /// <summary>
        /// Issuer/serial allow list passed on by the short overload only when ValidCertificates is
        /// true; a null list means no issuer filter.
        /// </summary>
        private IEnumerable<X509IssuerSerial> m_UsingIssuerSerials;
        /// <summary>
        /// Certificates the short overload excludes in both of its branches; null turns the
        /// exclusion off.
        /// </summary>
        private IEnumerable<X509Certificate2> m_ExceptCertificates;
        private ILoggerFacade _logger;
        private IApplicationSettingsService _settingsService;
        public CertificateStoreService(

            ICryptoRoutinesService cryptoRoutinesSrv,
            ILoggerFacade logger,
            IApplicationSettingsService settingsService)
        {
            _cryptoRoutinesSrv = cryptoRoutinesSrv;
            _logger = logger;
            _settingsService = settingsService;
        }
        public IEnumerable<X509Certificate2> LoadFromStore(StoreName storeName, bool PrivateKeyRequired, bool ValidCertificates)
        {
            // ValidCertificates only switches the issuer/serial filter on or off; the exclusion
            // list applies either way, and no OID filter is used.
            if (ValidCertificates)
                return LoadFromStore(storeName, PrivateKeyRequired, m_UsingIssuerSerials, m_ExceptCertificates, null);
            else
                return LoadFromStore(storeName, PrivateKeyRequired, null, m_ExceptCertificates, null);
        }

        /// <summary>
        /// Each filter is skipped when its argument is null, or when PrivateKeyRequired is false,
        /// so passing false and three nulls returns every certificate in the store.
        /// </summary>
        public IEnumerable<X509Certificate2> LoadFromStore(
            StoreName storeName,
            bool PrivateKeyRequired,
            IEnumerable<X509IssuerSerial> UsingIssuerSerials,
            IEnumerable<X509Certificate2> ExceptCertificates,
            Oid PublicKeyOid)
        {
            List<X509Certificate2> result = new List<X509Certificate2>();
            X509Store store = null;
            try
            {
                // The store location comes from the TORDALOR.Crypto settings, not from the caller.
                store = new X509Store(
                    storeName,
                    global::TORDALOR.Crypto.Properties.Settings.Default.StoreLocation);

                store.Open(OpenFlags.ReadOnly);

                foreach (var cert in store.Certificates)
                {
                    // A certificate is kept only if it passes all four checks. Contains relies on
                    // X509Certificate2's own Equals, not on CompareCertificates.
                    if ((!PrivateKeyRequired || cert.HasPrivateKey) &&
                        _cryptoRoutinesSrv.CertificateSuitsIssuerSerials(cert, UsingIssuerSerials) &&
                        (ExceptCertificates == null || !ExceptCertificates.Contains(cert)) &&
                        (PublicKeyOid == null || _cryptoRoutinesSrv.CompareOids(cert.PublicKey.Oid, PublicKeyOid)))
                        result.Add(cert);
                }
            }
            catch (Exception ex)
            {
                // An exception thrown midway through the loop is logged and swallowed, and result
                // then holds only the certificates added before it.
                _logger.Log(
                    String.Format(
                        Text.LoadCertificateFromStoreError,
                        ex.Message),
                    Category.Exception,
                    Priority.Medium);
            }
            finally
            {
                // Close also runs after an exception; store is still null here if the constructor
                // threw.
                if (store != null)
                    store.Close();
            }
            return result;
        }
    }
}
