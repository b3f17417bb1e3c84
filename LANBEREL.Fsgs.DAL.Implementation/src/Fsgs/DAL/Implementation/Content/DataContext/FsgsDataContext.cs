/*
 * Provides the application's LINQ to SQL database session. It exposes one Table per entity type,
 * wraps four stored procedures for store data and extends saving so that files on disk belonging
 * to deleted rows are removed. The service-taking constructor applies eager-load rules shared by
 * all instances, takes the connection string and command timeout from settings, and keeps the path
 * builder and settings service that the IDataContext.SubmitChanges implementation uses. That
 * method first turns pending deletions of documents, signatures and transactions into file paths,
 * then submits, and only afterwards deletes those files when the file store setting is on.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Reflection;
using TORDALOR.FSGS.DAL.Enums;
using LANBEREL.Fsgs.DAL.Implementation.Utility;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Fsgs.DAL.Implementation.Properties;
using System.IO;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Fsgs.DAL.Implementation.Content.DataContext
{
    internal class FsgsDataContext : System.Data.Linq.DataContext, IDataContext
    {
        #region [ Data members ]
        /// <summary>
        /// Built once by the static constructor and shared by every instance. LINQ to SQL freezes a
        /// DataLoadOptions object once it is assigned to a context, so these rules cannot be
        /// changed per instance.
        /// </summary>
        private static DataLoadOptions _dataLoadOptions;
        private IFilePathBuilder _pathBuilder;
        private IApplicationSettingsService _settings;
        /// <summary>
        /// Mapping taken from the attributes on the entity classes. It is static so that all
        /// instances share one mapping model.
        /// </summary>
        private static MappingSource mappingSource = new AttributeMappingSource();
        #endregion


        /// <summary>
        /// When an entity of the left-hand type is fetched, the listed related rows come back with
        /// it instead of loading lazily. The rules chain, for example ProcessingQueueItem to
        /// DocumentExchange to Transactions to Documents. Because Company loads CompanyAddress
        /// eagerly, a fetched Company already has its address reference filled, which blocks direct
        /// writes to Company.Address.
        /// </summary>
        static FsgsDataContext()
        {
            _dataLoadOptions = new DataLoadOptions();
            _dataLoadOptions.LoadWith<DocumentExchange>(
                c => c.Transactions
                );
            _dataLoadOptions.LoadWith<DocumentExchange>(
                c => c.Connection
                );
            _dataLoadOptions.LoadWith<DocumentExchange>(
                c => c.DocumentExchangeHistories
                );
            _dataLoadOptions.LoadWith<DocumentExchange>(
                c => c.DocumentExchangeAttributes
                );
            _dataLoadOptions.LoadWith<Transaction>(
                c => c.Documents
                );
            _dataLoadOptions.LoadWith<Connection>(
                c => c.Company
                );
            _dataLoadOptions.LoadWith<Connection>(
                c => c.Department
                );
            _dataLoadOptions.LoadWith<Connection>(
                c => c.SyncInfo
                );
            _dataLoadOptions.LoadWith<ProcessingQueueItem>(
                c => c.DocumentExchange
            );
            _dataLoadOptions.LoadWith<ProcessingQueueItem>(
                c => c.Connection
            );
            _dataLoadOptions.LoadWith<Company>(
                c => c.CompanyAddress
            );
        }   

        /// <summary>
        /// This is the only constructor that sets the load options, command timeout, path builder
        /// and settings service.
        /// </summary>
        public FsgsDataContext( IFilePathBuilder pathBuilder, IApplicationSettingsService settings )
            : base(Settings.Default.LANBEREL_DBConnectionString, mappingSource)
        {
            _pathBuilder = pathBuilder;
            _settings = settings;
            // LoadOptions must be assigned before the context runs its first query, which is why
            // it is set in the constructor.
            this.LoadOptions = _dataLoadOptions;
            CommandTimeout = Infrastructure.DAL.Properties.Settings.Default.CommandTimeout;
        }

        /// <summary>
        /// Callers that go through IDataContext reach this method. Code holding the class type
        /// reaches the base DataContext.SubmitChanges directly and skips the file cleanup.
        /// </summary>
        void IDataContext.SubmitChanges()
        {
            

            // Paths are computed before submitting, while the deleted entities are still tracked
            // and their parent chains, such as Store, Connection and Company, can still be
            // navigated. ToList materializes each list now. ts stays lazy and is enumerated once
            // for each of the two lists built from it.
            List<string> documents = GetChangeSet().Deletes.OfType<Document>().Select( d =>  _pathBuilder.GetPathForDocument(d.Store.Connection.Company.Identifier, d.Identifier, d.CreationDate)).ToList();
            List<string> signatures = GetChangeSet().Deletes.OfType<Signature>().Select(s => _pathBuilder.GetPathForSignature(s.Document.Store.Connection.Company.Identifier, s.Document.Identifier, s.Document.CreationDate)).ToList();
            var ts = GetChangeSet().Deletes.OfType<Transaction>();
            List<string> mimes = ts.Select(t => _pathBuilder.GetPathForMime(t.DocumentExchange.Connection.Company.Identifier, t.Subject, (TransactionDirection)t.Direction ,t.CreateDate)).ToList();
            List<string> zips = ts.Select(t => _pathBuilder.GetPathForZip(t.DocumentExchange.Connection.Company.Identifier, t.Subject, (TransactionDirection)t.Direction, t.CreateDate)).ToList();

            // Inside the class this name binds to the inherited public DataContext.SubmitChanges,
            // not to this explicit implementation, so it does not recurse. If it throws, no file
            // is deleted.
            this.SubmitChanges();

            // Paths are gathered even when this setting is off. File.Delete ignores a missing file
            // but throws for a missing directory or a file that cannot be deleted. An exception
            // stops the remaining deletions after the database has already been updated.
            if (_settings.GetSetting<Boolean>("inf:UseFileStore"))
            {
                foreach (var doc in documents)
                {
                    File.Delete(doc);
                }
                foreach (var sig in signatures)
                {
                    File.Delete(sig);
                }
                foreach (var mim in mimes)
                {
                    File.Delete(mim);
                }
                foreach (var zip in zips)
                {
                    File.Delete(zip);
                }
            }
        }

        #region [ Constructors ]

        /// <summary>
        /// These constructors pass straight to the base class and set no services, load options or
        /// timeout.
        /// </summary>
        public FsgsDataContext(string connection)
            : base(connection, mappingSource)
        {
        }

        public FsgsDataContext(System.Data.IDbConnection connection)
            : base(connection, mappingSource)
        {
        }

        public FsgsDataContext(string connection, MappingSource mappingSource)
            : base(connection, mappingSource)
        {
        }

        public FsgsDataContext(System.Data.IDbConnection connection, MappingSource mappingSource)
            : base(connection, mappingSource)
        {
        }

        #endregion

        #region [ Table properties ]

        /// <summary>
        /// Each property returns the context's table for one entity type. Queries built on it run
        /// on this context's connection with its load options.
        /// </summary>
        internal Table<Company> Companies
        {
            get
            {
                return this.GetTable<Company>();
            }
        }

        internal Table<Connection> Connections
        {
            get
            {
                return this.GetTable<Connection>();
            }
        }

        internal Table<Store> Stores
        {
            get
            {
                return this.GetTable<Store>();
            }
        }

        internal Table<DocumentExchange> DocumentExchanges
        {
            get
            {
                return this.GetTable<DocumentExchange>();
            }
        }

        internal Table<Transaction> Transactions
        {
            get
            {
                return this.GetTable<Transaction>();
            }
        }

        internal Table<Document> Documents
        {
            get
            {
                return this.GetTable<Document>();
            }
        }

        internal Table<Signature> Signatures
        {
            get
            {
                return this.GetTable<Signature>();
            }
        }

        internal Table<ProcessingQueueItem> ProcessingQueueItems
        {
            get
            {
                return this.GetTable<ProcessingQueueItem>();
            }
        }

        internal Table<DocumentExchangeAttribute> DocumentExchangeAttributes
        {
            get
            {
                return this.GetTable<DocumentExchangeAttribute>();
            }
        }

        internal Table<DepartmentCertificate> DepartmentCertificates
        {
            get
            {
                return this.GetTable<DepartmentCertificate>();
            }
        }

        internal Table<Department> Departments
        {
            get
            {
                return this.GetTable<Department>();
            }
        }

        internal Table<TaxParam> TaxParams
        {
            get
            {
                return this.GetTable<TaxParam>();
            }
        }

        internal Table<Address> Addresses
        {
            get
            {
                return this.GetTable<Address>();
            }
        }

        internal Table<DocumentExchangeHistory> DocumentExchangeHistories
        {
            get
            {
                return this.GetTable<DocumentExchangeHistory>();
            }
        }

        internal Table<SyncInfo> SyncInfos
        {
            get
            {
                return this.GetTable<SyncInfo>();
            }
        }

        public Table<DisabledColumns> DisabledColumns
        {
            get
            {
                return this.GetTable<DisabledColumns>();
            }
        }

        internal Table<CompanyUser> CompanyUsers
        {
            get
            {
                return this.GetTable<CompanyUser>();
            }
        }

        internal Table<User> Users
        {
            get
            {
                return this.GetTable<User>();
            }
        }

        internal Table<CompanyUserDisabledDepartment> CompanyUserDisabledDepartments
        {
            get
            {
                return this.GetTable<CompanyUserDisabledDepartment>();
            }
        }
        #endregion [ Table properties ]

        #region [ Function wrappers ]

        /// <summary>
        /// ExecuteMethodCall reads the FunctionAttribute and ParameterAttribute metadata from this
        /// method itself, so the parameter order and DbTypes here define the stored procedure call.
        /// The integer result is the procedure's return code.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name = "dbo.FSGS_Store_Write")]
        public int FSGS_Store_Write([global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "BigInt")] System.Nullable<long> id, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "BigInt")] System.Nullable<long> offset, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Int")] System.Nullable<int> length, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "VarBinary(MAX)")] System.Data.Linq.Binary data)       
        {
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), id, offset, length, data);
            return ((int)(result.ReturnValue));
        }

        [global::System.Data.Linq.Mapping.FunctionAttribute(Name = "dbo.FSGS_Store_Read")]
        public int FSGS_Store_Read([global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "BigInt")] System.Nullable<long> id, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "BigInt")] System.Nullable<long> offset, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "BigInt")] System.Nullable<long> length, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "VarBinary(MAX)")] ref System.Data.Linq.Binary data)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), id, offset, length, data);
            // Index 3 is data's position in the parameter list (id 0, offset 1, length 2, data 3).
            // Reordering the parameters requires changing this index.
            data = ((System.Data.Linq.Binary)(result.GetParameterValue(3)));
            return ((int)(result.ReturnValue));
        }

        [global::System.Data.Linq.Mapping.FunctionAttribute(Name = "dbo.FSGS_Store_GetLength")]
        public int FSGS_Store_GetLength([global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "BigInt")] System.Nullable<long> id, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "BigInt")] ref System.Nullable<long> length)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), id, length);
            // Index 1 is length, the second parameter, whose output value is copied back into the
            // ref argument.
            length = ((System.Nullable<long>)(result.GetParameterValue(1)));
            return ((int)(result.ReturnValue));
        }

        [global::System.Data.Linq.Mapping.FunctionAttribute(Name = "dbo.Fsgs_Store_Create")]
        public int Fsgs_Store_Create([global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "BigInt")] System.Nullable<long> connectionId)
        {
            // Only connectionId is passed in, and the procedure's integer return code is the only
            // value that comes back.
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), connectionId);
            return ((int)(result.ReturnValue));
        }
        #endregion [ Function wrappers ]

    }
}
