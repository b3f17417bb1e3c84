/*
 * Concrete company entity. Its CEO certificate is found by thumbprint in the My store. Its bank
 * requisites and certificate history come from delegates given to the constructor, and each is
 * loaded once on first use. When RepresentedBy is set, certificate and thumbprint are read from
 * that company instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Utility.Crypto.Extensions;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Infrastructure.DAL.Entities
{
    public class ProxyCompanyEntity : AbstractCompanyEntity
    {
        private string _certificateThumbprint;
        private Func<IEnumerable<IBankRequisites>> _loadBankRequisites;
        private X509Certificate2 _certificate;
        private readonly Func<IEnumerable<ICompanyCertificatesHistoryRecord>> _getCertificatesHistoryFunc;

        #region ctors

        /// <summary>
        /// No requisites loader is given, so BankRequisites stays null until set, and history reads
        /// give an empty list.
        /// </summary>
        public ProxyCompanyEntity(string certificateThumbprint)
        {
            _certificateThumbprint = certificateThumbprint;
            _getCertificatesHistoryFunc = () => new ICompanyCertificatesHistoryRecord[] { };
        }

        public ProxyCompanyEntity(X509Certificate2 certificate) :
            this(certificate.Thumbprint)
        {
            _certificate = certificate;
        }

        public ProxyCompanyEntity(string certificateThumbprint, Func<IEnumerable<IBankRequisites>> loadBankRequisites, Func<IEnumerable<ICompanyCertificatesHistoryRecord>> getCertificatesHistoryFunc)
        {
            _certificateThumbprint = certificateThumbprint;
            _loadBankRequisites = loadBankRequisites;
            _getCertificatesHistoryFunc = getCertificatesHistoryFunc;
        }

        #endregion

        #region props

        /// <summary>
        /// Сертификат
        /// </summary>
        public override X509Certificate2 CeoCertificate
        {
            get
            {
                // A represented company ignores its own certificate fields on read, though the
                // setters still write them.
                if (RepresentedBy != null) {
                    return RepresentedBy.CeoCertificate;
                }
                // The store is searched only when no certificate is cached and a thumbprint is
                // known; a found certificate is reused on later reads.
                if (_certificate.IsNull() && !string.IsNullOrEmpty(_certificateThumbprint))
                    _certificate = _certificateThumbprint.FindCertificate(StoreName.My);

                return _certificate;
            }
            set
            {
                _certificate = value;
                _certificateThumbprint = value.With(c => c.Thumbprint);
            }
        }

        public override string CeoCertificateThumbprint
        {
            get
            {
                if (RepresentedBy != null) {
                    return RepresentedBy.CeoCertificateThumbprint;
                }
                return _certificateThumbprint;
            }
            set
            {
                // Dropping the cached certificate makes the next read look it up again by the new
                // thumbprint.
                _certificateThumbprint = value;
                _certificate = null;
            }
        }

        #endregion

        public override string ToString()
        {
            return TitleWithComment;
        }

        protected override List<IBankRequisites> GetBankRequisites()
        {
            // The loader runs only while the list is null. Afterwards the same list is returned,
            // including any entries added or removed since.
            if (_bankRequisites.IsNull() && _loadBankRequisites.IsNotNull())
            {
                _bankRequisites = _loadBankRequisites().ToList();
            }
            return _bankRequisites;
        }

        protected override void LoadCertificatesHistory() 
        {
            // Runs the history delegate only while the field is null and keeps a list copy, so
            // AddCertificatesHistory can add to it.
            if(_certificatesHistory == null && _getCertificatesHistoryFunc != null)
            {
                _certificatesHistory = _getCertificatesHistoryFunc().ToList();

            }
        }
    }
}
