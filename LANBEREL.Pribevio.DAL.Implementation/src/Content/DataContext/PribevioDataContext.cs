/*
 * A LINQ to SQL context over the application database with attribute-based mapping and one static
 * set of eager-load rules. It exposes typed tables and wraps four stored procedures that create,
 * size, read and write store data. Its IDataContext.SubmitChanges works out the file paths for
 * documents, signatures and transactions about to be deleted, submits the changes, and then
 * removes those files when the "inf:UseFileStore" setting is on. The paths must be computed before
 * the submit because they are built by walking navigation references of the deleted entities.
 */
using System;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Data.Linq;
using LANBEREL.Pribevio.DAL.Enums;
using LANBEREL.Pribevio.DAL.Implementation.Properties;
using LANBEREL.Pribevio.DAL.Implementation.Utility;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Pribevio.DAL.Implementation.Content.DataContext
{
    internal class PribevioDataContext : System.Data.Linq.DataContext, IDataContext
    {
        /// <summary>
        /// Static, so the attribute mapping is built once and shared by every context instance.
        /// </summary>
        static System.Data.Linq.Mapping.MappingSource mappingSource = new System.Data.Linq.Mapping.AttributeMappingSource();

        static DataLoadOptions _dataLoadOptions;

        /// <summary>
        /// Runs once per AppDomain. Each LoadWith makes the named related entity or collection come
        /// back in the same query as its parent, rather than being loaded lazily later.
        /// </summary>
        static PribevioDataContext()
        {
            _dataLoadOptions = new DataLoadOptions();

            // Обменные документы
            _dataLoadOptions.LoadWith<DocumentExchange>(c => c.Transactions);
            _dataLoadOptions.LoadWith<DocumentExchange>(c => c.DocumentExchangeHistoryRecords);
            // Connection is loaded here and in turn loads its Company, so one exchange query also
            // brings back its connection's company.
            _dataLoadOptions.LoadWith<DocumentExchange>(c => c.Connection);

            // Транзакции
            _dataLoadOptions.LoadWith<Transaction>(c => c.Documents);

            // Соединения
            _dataLoadOptions.LoadWith<Connection>(c => c.Company);
            _dataLoadOptions.LoadWith<Connection>(c => c.SyncInfo);

            // Элементы очереди обработки
            _dataLoadOptions.LoadWith<ProcessingQueueItem>(c => c.Store);
            _dataLoadOptions.LoadWith<ProcessingQueueItem>(c => c.DocumentExchange);

            // Отключенные отчеты
            _dataLoadOptions.LoadWith<DisabledReporting>(c => c.Company);
            
            // данные о компании
            _dataLoadOptions.LoadWith<Company>(c => c.CompanyAddress);
        }

        private IFilePathBuilder _pathBuilder;
        private IApplicationSettingsService _settings;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="pathBuilder"></param>
        public PribevioDataContext(IFilePathBuilder pathBuilder, IApplicationSettingsService settings)
            : base(Settings.Default.LANBEREL_DBConnectionString, mappingSource)
        {
            _pathBuilder = pathBuilder;
            _settings = settings;
            // LINQ to SQL lets LoadOptions be set only before the first query, so it is assigned
            // here in the constructor. The shared options object is frozen after its first
            // assignment, which is why every instance can reuse it.
            LoadOptions = _dataLoadOptions;
            this.CommandTimeout = LANBEREL.Infrastructure.DAL.Properties.Settings.Default.CommandTimeout;
        }

        /// <summary>
        /// Explicit interface implementation: only callers that go through IDataContext get the
        /// file cleanup. Calling SubmitChanges directly on the class runs the base DataContext
        /// method and deletes no files.
        /// </summary>
        void IDataContext.SubmitChanges()
        {
            // Every deleted Document and Signature is mapped to its file path through Store,
            // Connection and Company. ToList forces evaluation now, while the entities are still
            // tracked and navigable.
            var deletedFilesDocument = GetChangeSet().Deletes.OfType<Document>().Select(dm => _pathBuilder.GetPathForDocument(dm.Store.Connection.Company.Identifier, dm.Identifier, dm.CreationDate)).ToList();
            var deletedFilesSignature = GetChangeSet().Deletes.OfType<Signature>().Select(s => _pathBuilder.GetPathForSignature(s.Document.Store.Connection.Company.Identifier, s.Identifier, s.Document.CreationDate)).ToList();
               
            var transactions = GetChangeSet().Deletes.OfType<Transaction>();
            // When Subject is null, PackageName is used as the file name part. The MIME and ZIP
            // lists come from the same set of deleted transactions.
            var deletedFilesMime = transactions.Select(t => _pathBuilder.GetPathForMime(t.DocumentExchange.Connection.Company.Identifier, t.Subject ?? t.PackageName,
                        (TransactionDirection) t.Direction, t.CreateDate) ).ToList();
            var deletedFilesZip = transactions.Select(t => _pathBuilder.GetPathForZip(t.DocumentExchange.Connection.Company.Identifier, t.Subject ?? t.PackageName,
                        (TransactionDirection)t.Direction, t.CreateDate) ).ToList();
            
            // This resolves to the base DataContext.SubmitChanges. If it throws, the database is
            // not changed and no file is touched, because the deletions come after it.
            SubmitChanges();

            // When the setting is false, deleted rows leave their files on disk. An exception from
            // any File.Delete stops the remaining deletions after the rows have already been
            // committed.
            if (_settings.GetSetting<bool>("inf:UseFileStore"))
            {
                foreach (var path in deletedFilesDocument)
                {
                    File.Delete(path);
                }

                foreach (var path in deletedFilesSignature)
                {
                    File.Delete(path);
                }

                foreach (var path in deletedFilesMime)
                {
                    File.Delete(path);
                }

                foreach (var path in deletedFilesZip)
                {
                    File.Delete(path);
                }
            }
        }

        /// <summary>
        /// These constructors skip the shared load options and the timeout, and they leave
        /// _pathBuilder and _settings null. IDataContext.SubmitChanges therefore needs an instance
        /// made by the two-service constructor.
        /// </summary>
        public PribevioDataContext(string connection) : 
			base(connection, mappingSource)
		{
		}
		
		public PribevioDataContext(System.Data.IDbConnection connection) : 
			base(connection, mappingSource)
		{
		}
		
		public PribevioDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
			base(connection, mappingSource)
		{
		}
		
		public PribevioDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
			base(connection, mappingSource)
		{
		}

        /// <summary>
        /// GetTable returns this context's table for the type. Queries on it are translated to SQL
        /// and run against the database.
        /// </summary>
        internal System.Data.Linq.Table<Company> Companies
        {
            get
            {
                return this.GetTable<Company>();
            }
        }
        
        internal System.Data.Linq.Table<Connection> Connections
        {
            get
            {
                return this.GetTable<Connection>();
            }
        }
        
        internal System.Data.Linq.Table<DisabiltySheet> DisabiltySheets
        {
            get
            {
                return this.GetTable<DisabiltySheet>();
            }
        }
        
        internal System.Data.Linq.Table<Store> Stores
        {
            get
            {
                return this.GetTable<Store>();
            }
        }
        
        internal System.Data.Linq.Table<Transaction> Transactions
        {
            get
            {
                return this.GetTable<Transaction>();
            }
        }
        
        internal System.Data.Linq.Table<DocumentExchange> DocumentExchanges
        {
            get
            {
                return this.GetTable<DocumentExchange>();
            }
        }
        
        internal System.Data.Linq.Table<Document> Documents
        {
            get
            {
                return this.GetTable<Document>();
            }
        }
        
        internal System.Data.Linq.Table<Signature> Signatures
        {
            get
            {
                return this.GetTable<Signature>();
            }
        }
        
        internal System.Data.Linq.Table<ProcessingQueueItem> ProcessingQueueItems
        {
            get
            {
                return this.GetTable<ProcessingQueueItem>();
            }
        }
        
        internal System.Data.Linq.Table<TaxParam> TaxParams
        {
            get
            {
                return this.GetTable<TaxParam>();
            }
        }
        
        internal System.Data.Linq.Table<Address> Addresses
        {
            get
            {
                return this.GetTable<Address>();
            }
        }

        internal System.Data.Linq.Table<DocumentExchangeHistoryRecord> DocumentExchangeHistoryRecords
        {
            get
            {
                return this.GetTable<DocumentExchangeHistoryRecord>();
            }
        }

        internal System.Data.Linq.Table<SyncInfo> SyncInfos
        {
            get
            {
                return this.GetTable<SyncInfo>();
            }
        }

        internal System.Data.Linq.Table<DisabledReporting> DisabledReportings
        {
            get
            {
                return this.GetTable<DisabledReporting>();
            }
        }


        public System.Data.Linq.Table<DisabledColumns> DisabledColumns
        {
            get
            {
                return this.GetTable<DisabledColumns>();
            }
        }

        internal System.Data.Linq.Table<CompanyUser> CompanyUsers
        {
            get
            {
                return this.GetTable<CompanyUser>();
            }
        }
        
        internal System.Data.Linq.Table<User> Users
        {
            get
            {
                return this.GetTable<User>();
            }
        }

        internal System.Data.Linq.Table<Pribevio_Attachment> Pribevio_Attachments
        {
            get
            {
                return this.GetTable<Pribevio_Attachment>();
            }
        }

        internal System.Data.Linq.Table<EmploeeDocument> EmploeeDocuments
        {
            get
            {
                return this.GetTable<EmploeeDocument>();
            }
        }

        internal System.Data.Linq.Table<CompanyUserDisabledDepartment> CompanyUserDisabledDepartments
        {
            get
            {
                return this.GetTable<CompanyUserDisabledDepartment>();
            }
        }

        /// <summary>
        /// Binding is by reflection: ExecuteMethodCall reads this method's attributes through
        /// GetCurrentMethod. Parameter order, CLR types and DbType values must therefore match
        /// dbo.Pribevio_Store_Write. The int returned is the procedure's return value.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.Pribevio_Store_Write")]
        public int Pribevio_Store_Write([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="BigInt")] System.Nullable<long> id, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="BigInt")] System.Nullable<long> offset, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> length, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarBinary(MAX)")] System.Data.Linq.Binary data)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), id, offset, length, data);
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Passes connectionId and returns the procedure's integer return value unchanged. No other
		/// result is read.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.Pribevio_Store_Create")]
		public int Pribevio_Store_Create([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="BigInt")] System.Nullable<long> connectionId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), connectionId);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.Pribevio_Store_GetLength")]
        public int Pribevio_Store_GetLength([global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "BigInt")] System.Nullable<long> id ,[global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "BigInt")] ref System.Nullable<long> length)
		{
			// length goes in as an input and is then read back from result parameter index 1,
			// because the procedure also returns it as an output value.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), id, length);
			length = ((System.Nullable<long>)(result.GetParameterValue(1)));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.Pribevio_Store_Read")]
        public int Pribevio_Store_Read([global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "BigInt")] System.Nullable<long> id, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "BigInt")] System.Nullable<long> offset, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "BigInt")] System.Nullable<long> length, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "VarBinary(MAX)")] ref System.Data.Linq.Binary data)
		{
			// The current data value is passed to the procedure. Afterwards it is replaced by the
			// output at parameter index 3, which is the position of data in this method's
			// signature.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), id, offset, length, data);
			data = ((System.Data.Linq.Binary)(result.GetParameterValue(3)));
			return ((int)(result.ReturnValue));
		}
	}
}
