/*
 * Abstract base for a stored company. It adds tax identifiers, contacts, addresses, CEO data, sync
 * state and representation links to the naming fields of ShortCompanyInfo. Subclasses decide how
 * the CEO certificate is found, and how bank requisites and certificate history are loaded,
 * through GetBankRequisites and LoadCertificatesHistory. The base keeps both lists in protected
 * fields that start out null. The add and remove methods edit those fields directly and raise
 * IsBankRequisitesChanged or IsCertificatesHistoryChanged, and nothing in this class clears them.
 * CertificateState turns the certificate's expiry date and a configured warning window into a
 * status.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Infrastructure.DAL.Entities
{
    public abstract class AbstractCompanyEntity : ShortCompanyInfo, ICompany
    {
        protected bool _isArchive;
        protected string _inn;
        protected string _ogrn;
        /// <summary>
        /// Backing list for BankRequisites. It is null until the setter assigns it or a subclass
        /// fills it in GetBankRequisites, so AddBankRequisites and RemoveBankRequisit need it
        /// loaded first.
        /// </summary>
        protected List<IBankRequisites> _bankRequisites;
        /// <summary>
        /// Null means the history has not been loaded yet; CertificatesHistory and
        /// AddCertificatesHistory both use that null to decide when to call
        /// LoadCertificatesHistory.
        /// </summary>
        protected ICollection<ICompanyCertificatesHistoryRecord> _certificatesHistory;

        public ICompanyGroup CompanyGroup { get; set; }
        public bool AnalysisAvaible { get; set; }

        public bool IsArchive
        {
            get
            {
                return _isArchive;
            }
            set
            {
                _isArchive = value;
            }
        }
        public string InnString
        {
            get
            {
                return _inn;
            }
            set
            {
                _inn = value;
            }
        }
        public string OgrnString
        {
            get
            {
                return _ogrn;
            }
            set
            {
                _ogrn = value;
            }
        }
        /// <summary>
        /// СНИЛС
        /// </summary>
        public string Snils { get; set; }

        /// <summary>
        /// Телефон компании
        /// </summary>
        public string PhoneNumber { get; set; }
        /// <summary>
        /// Адрес
        /// </summary>
        public IAddress Address { get; set; }
        
        /// <summary>
        /// Реальный адрес
        /// </summary>
        public IAddress RealAddress { get; set; }

        /// <summary>
        /// Коды
        /// </summary>
        public ICodesCompany Codes { get; set; }

        public RepresentativeModeEnum RepresentativeMode { get; set; }
        /// <summary>
        /// Признак автоматической пересылки
        /// </summary>
        public bool CanAutoExchangeMail { get; set; }

        /// <summary>
        /// Состояние сертификата
        /// </summary>
        public CertificateStatus CertificateState
        {
            get
            {
                // Without a certificate the status is NoCertificate and the warning setting is
                // never read.
                if (CeoCertificate == null) return CertificateStatus.NoCertificate;
                var daysForWarning = Properties.Settings.Default.CertificateExpireCheckDays;

                // Expired is checked before Expiring, so a certificate past NotAfter never reports
                // Expiring. Example: with a 30-day window and NotAfter 10 days ahead, this test
                // fails and Now plus 30 days passes NotAfter, giving Expiring; with NotAfter 40
                // days ahead both tests fail and the result is Valid.
                if (System.DateTime.Now >= CeoCertificate.NotAfter) return CertificateStatus.Expired;
                if (System.DateTime.Now.AddDays(daysForWarning) >= CeoCertificate.NotAfter) return CertificateStatus.Expiring;

                return CertificateStatus.Valid;
            }
        }

        public SyncStates SyncState
        {
            get; set;
        }

        /// <summary>
        /// Идентификатор внешней части, если null - значит профиль полостью создан и обрабатывается здесь
        /// </summary>
        public string SyncIdentifier { get; set; }

        public System.DateTime? LastSyncDate { get; set; }
        
        /// <summary>
        /// Право на синхронизацию
        /// </summary>
        public bool IsAllowSync { get; set; }

        /// <summary>
        /// Головная компания.
        /// Если отличается от null, то компания является относительно головной представительской компанией.
        /// </summary>
        public ICompany RepresentedBy { get; set; }

        /// <summary>
        /// Наличие ошибка в данных
        /// </summary>
        public bool HasErrors { get; set; }

        /// <summary>
        /// ФИО главного бухгалтера
        /// </summary>
        public string HeadAccountantName { get; set; }

        /// <summary>
        /// Должность руководителя компании
        /// </summary>
        public string CeoPosition { get; set; }

        public string CeoName { get; set; }

        /// <summary>
        /// Сертификат
        /// </summary>
        public abstract X509Certificate2 CeoCertificate { get; set; }

        public abstract string CeoCertificateThumbprint { get; set; }

        public IEnumerable<IBankRequisites> BankRequisites
        {
            get
            {
                return GetBankRequisites();
            }
            set
            {
                // Stores a new list copied from the given sequence, so later edits to the caller's
                // collection do not reach it; this setter does not raise IsBankRequisitesChanged.
                _bankRequisites = value.ToList();
            }
        }

        /// <summary>
        /// Must return the current requisites list, loading it into _bankRequisites when the
        /// subclass supports deferred loading.
        /// </summary>
        protected abstract List<IBankRequisites> GetBankRequisites();

        public IBankRequisites AddBankRequisites(string bik, string bankName, string account, string korrAccount)
        {
            // New requisites get a fresh Guid identifier; Company and IsMain keep their defaults.
            var requisit = new BankRequisitesEntity
            {
                Identifier = System.Guid.NewGuid(),
                Account = account,
                BankName = bankName,
                BIK = bik,
                KorrAccount = korrAccount
            };

            _bankRequisites.Add(requisit);

            IsBankRequisitesChanged = true;
            return requisit;
        }

        public void RemoveBankRequisit(IBankRequisites bankRequisit)
        {
            // Matches by Identifier rather than by reference, so a different object carrying the
            // same identifier still removes the stored entry.
            var rem = _bankRequisites.FirstOrDefault(r => r.Identifier == bankRequisit.Identifier);
            if (rem.IsNotNull())
            {
                _bankRequisites.Remove(rem);
            }
            // The flag is raised even when no entry matched and nothing was removed.
            IsBankRequisitesChanged = true;
        }

        public void AddBankRequisites(IBankRequisites bankRequisites)
        {
            // Adds the given object as is, without assigning an identifier or checking for a
            // duplicate.
            _bankRequisites.Add(bankRequisites);
            IsBankRequisitesChanged = true;
        }

        public bool IsBankRequisitesChanged { get; set; }

        public string Email
        {
            get;
            set;
        }

        public IEnumerable<ICompanyCertificatesHistoryRecord> CertificatesHistory
        {
            get
            {
                // Loads on first read; if the subclass leaves the field null, null is returned.
                if (_certificatesHistory == null){
                    LoadCertificatesHistory();
                }
                return _certificatesHistory;
            }
        }

        public ICompanyCertificatesHistoryRecord AddCertificatesHistory(byte[] documentsZipContent)
        {
            // Loading before adding keeps the existing records, so the new one joins them instead
            // of starting a fresh list.
            if (_certificatesHistory == null) {
                LoadCertificatesHistory();
            }
            var record = new CompanyCertificatesHistoryRecord(documentsZipContent)
            {
                Identifier = System.Guid.NewGuid()
            };
            _certificatesHistory.Add(record);
            IsCertificatesHistoryChanged = true;
            return record;
        }

        /// <summary>
        /// Set by adding records or by a copy into another database; nothing here clears it.
        /// </summary>
        public bool IsCertificatesHistoryChanged { get; set; }

        /// <summary>
        /// Expected to fill _certificatesHistory; AddCertificatesHistory adds to that field right
        /// after this call.
        /// </summary>
        protected abstract void LoadCertificatesHistory();
    }
}
