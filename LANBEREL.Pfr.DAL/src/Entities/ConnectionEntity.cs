using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.Enums;


namespace LANBEREL.Pfr.DAL.Entities
{
    /// <summary>
    /// Информация о подключении к ПФР. 
    /// Данные подключения редко изменяются, а если изменяются, то только в единичных случаях.
    /// </summary>
    class ConnectionEntity : Infrastructure.DAL.Entities.ConnectionWithSync, IConnection, IConnectionWithSync
    {
        protected Infrastructure.DAL.Entities.ICompany _company;
        protected string _registrationNumber;
        protected string _departmentCode;
        protected IPFRDepartment _pfrDepartment;
        protected int? _packNumber;
        private string _syncIdentifier;

        public ConnectionEntity()
        {
            // A new connection begins with no exchange or parameter sync started.
            SyncInfo = new ConnectionSyncInfo
            {
                ExchangesSyncState = SyncStates.None,
                ParametersSyncState = SyncStates.None
            };
        }

        /// <summary>
        /// Email
        /// </summary>
        public string Email { get; set; }

        public ICompany Company
        {
            get { return _company; }
            set { _company = value; }
        }
        /// <summary>
        /// Регистрационный номер
        /// </summary>
        public string RegistrationNumber
        {
            get { return _registrationNumber; }
            set { _registrationNumber = value; }
        }
        /// <summary>
        /// Код подразделения
        /// </summary>
        public string DepartmentCode
        {
            get { return _departmentCode; }
            set { _departmentCode = value; }
        }

        #region IConnection Members

        public IPFRDepartment MainPfrDepartment
        {
            get { return _pfrDepartment; }
            set { _pfrDepartment = value; }
        }

        public IPFRDepartment AdditionalPfrDepartment { get; set; }

        #endregion

        public string SyncIdentifier
        {
            get { return _syncIdentifier; }
            set { _syncIdentifier = value; }
        }

        public int? PackNumber
        {
            get { return _packNumber; }
            set { _packNumber = value; }
        }

        public bool CanExchangeMail { get; set; }

        /// <summary>
        /// Последний загруженый номер обменного документа для этого подключения из ПФР
        /// при синхронизации
        /// </summary>
        public long LastSyncExchangeNumber { get; set; }

        /// <summary>
        /// Последний загруженый номер транзакции из ПФР
        /// при синхронизации
        /// </summary>
        public long LastSyncTransactionNumber { get; set; }

        /// <summary>
        /// Encryption mode of the connection.
        /// </summary>
        public CryptMode CryptMode { get; set; }

        /// <summary>
        /// Флаг указывает, было ли подключение уже зарегистрировано.
        /// При синхронизации это подключение перестанет использоваться.
        /// </summary>
        public bool ConnectionRegistered { get; set; }

        /// <summary>
        /// Extra message attached to registration.
        /// </summary>
        public string AdditionalRegistrationMessage { get; set; }
    }
}
