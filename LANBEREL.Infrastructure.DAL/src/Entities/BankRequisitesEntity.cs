/*
 * Bank details of one company: BIK, bank name, settlement and correspondent accounts, a main flag
 * and a link back to the owning company. Each is a plain field-backed property with no checks.
 */
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Infrastructure.DAL.Entities
{
    public class BankRequisitesEntity : BaseEntity, IBankRequisites
    {
        /// <summary>
        /// Back reference to the owner; requisites built by AbstractCompanyEntity.AddBankRequisites
        /// leave it null.
        /// </summary>
        private ICompany _company;
        private string _BIK;
        private string _bankName;
        private string _account;
        private string _korrAccount;
        /// <summary>
        /// Left false by AbstractCompanyEntity.AddBankRequisites; nothing here keeps only one entry
        /// per company marked as main.
        /// </summary>
        private bool _isMain;

        public ICompany Company
        {
            get
            {
                return _company;
            }
            set
            {
                _company = value;
            }
        }
        public string BIK
        {
            get
            {
                return _BIK;
            }
            set
            {
                _BIK = value;
            }
        }
        public string BankName
        {
            get
            {
                return _bankName;
            }
            set
            {
                _bankName = value;
            }
        }
        public string Account
        {
            get
            {
                return _account;
            }
            set
            {
                _account = value;
            }
        }
        public string KorrAccount
        {
            get
            {
                return _korrAccount;
            }
            set
            {
                _korrAccount = value;
            }
        }
        public bool IsMain
        {
            get
            {
                return _isMain;
            }
            set
            {
                _isMain = value;
            }
        }
    }
}
