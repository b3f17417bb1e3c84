#pragma warning disable 1591

namespace LANBEREL.Pfr.DAL.Implementation.Content.DataContext
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Reflection;
	using System.Linq;
	using System.Linq.Expressions;
	using System;


	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="LANBEREL.DB")]
	internal class PfrDataContext : System.Data.Linq.DataContext, LANBEREL.UnitOfWork.Linq2Sql.IDataContext
	{
		private static DataLoadOptions _dataLoadOptions;

		private LANBEREL.Pfr.DAL.Implementation.Utility.IFilePathBuilder _pathBuilder;
		private LANBEREL.Infrastructure.DAL.Services.IApplicationSettingsService _settings;

		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
		static PfrDataContext()
		{
            _dataLoadOptions = new System.Data.Linq.DataLoadOptions();
            _dataLoadOptions.LoadWith<DocumentExchange>(c => c.Transactions);    
            _dataLoadOptions.LoadWith<DocumentExchange>(c => c.DocumentExchangeHistoryRecords);    
            _dataLoadOptions.LoadWith<DocumentExchange>(c => c.Connection);    
            _dataLoadOptions.LoadWith<Transaction>(c => c.Documents);
            _dataLoadOptions.LoadWith<Connection>(c => c.PFRDepartment);    
            _dataLoadOptions.LoadWith<Connection>(c => c.Company);
            _dataLoadOptions.LoadWith<Connection>(c => c.SyncInfo);
            _dataLoadOptions.LoadWith<PFRDepartment>(c => c.PFRDepartmentCertificates);    
            _dataLoadOptions.LoadWith<ProcessingQueueItem>(c => c.Connection);
            _dataLoadOptions.LoadWith<DisabledReporting>(c => c.Company);
            _dataLoadOptions.LoadWith<Company>(c => c.CompanyAddress);
		}
		
		public PfrDataContext(LANBEREL.Pfr.DAL.Implementation.Utility.IFilePathBuilder pathBuilder,LANBEREL.Infrastructure.DAL.Services.IApplicationSettingsService settings) : 
				base(global::LANBEREL.Pfr.DAL.Implementation.Properties.Settings.Default.LANBEREL_DBConnectionString, mappingSource)
		{
			this._pathBuilder = pathBuilder;
			this._settings = settings;
            LoadOptions = _dataLoadOptions;
            CommandTimeout = LANBEREL.Infrastructure.DAL.Properties.Settings.Default.CommandTimeout;
		}
		
		void LANBEREL.UnitOfWork.Linq2Sql.IDataContext.SubmitChanges()
		{
			var useFileStore = _settings.GetSetting<bool>("inf:UseFileStore");

			var documentsPathes = new List<string>();
			var documentSignaturesPathes = new List<string>();
			var transactionMimesPathes = new List<string>();
			var transactionPackagesPathes = new List<string>();

			if(useFileStore)
			{
				// Before submit calculation required for delete DocumentExchange with attached Transaction and Documents
				var deletedDocuments = GetChangeSet().Deletes.OfType<Document>();
				documentsPathes = deletedDocuments.Select(d => _pathBuilder.GetPathForDocument(d.Store.Connection.Company.Identifier, d.Identifier, d.CreationDate)).ToList();
			
				var deletedSignatures = GetChangeSet().Deletes.OfType<Signature>();
				documentSignaturesPathes = deletedSignatures.Select(s => _pathBuilder.GetPathForSignature(s.Document.Store.Connection.Company.Identifier, s.Identifier, s.Document.CreationDate)).ToList();

				var deletedTransactions = GetChangeSet().Deletes.OfType<Transaction>();
			    transactionMimesPathes = deletedTransactions.Select(t => _pathBuilder.GetPathForMime(t.DocumentExchange.Connection.Company.Identifier, t.Identifier, t.CreateDate)).ToList();
			    transactionPackagesPathes = deletedTransactions.Select(t => _pathBuilder.GetPathForZip(t.DocumentExchange.Connection.Company.Identifier, t.Identifier, t.CreateDate)).ToList();
			}
			SubmitChanges();
			if(useFileStore)
			{
				foreach(var path in documentsPathes)
				{
					System.IO.File.Delete(path);
				}
				foreach(var path in documentSignaturesPathes)
				{
					System.IO.File.Delete(path);
				}
				foreach (var path in transactionMimesPathes)
				{
					System.IO.File.Delete(path);
				}
				foreach (var path in transactionPackagesPathes)
				{
					System.IO.File.Delete(path);
				}
			}
		}

		public PfrDataContext(string connection) : 
				base(connection, mappingSource)
		{
		}
		
		public PfrDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
		}
		
		public PfrDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		public PfrDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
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
		
		internal System.Data.Linq.Table<DocumentExchange> DocumentExchanges
		{
			get
			{
				return this.GetTable<DocumentExchange>();
			}
		}
		
		internal System.Data.Linq.Table<Transaction> Transactions
		{
			get
			{
				return this.GetTable<Transaction>();
			}
		}
		
		internal System.Data.Linq.Table<Document> Documents
		{
			get
			{
				return this.GetTable<Document>();
			}
		}
		
		internal System.Data.Linq.Table<Store> Stores
		{
			get
			{
				return this.GetTable<Store>();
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
		
		internal System.Data.Linq.Table<PFRDepartment> PFRDepartments
		{
			get
			{
				return this.GetTable<PFRDepartment>();
			}
		}
		
		internal System.Data.Linq.Table<PFRDepartmentCertificate> PFRDepartmentCertificates
		{
			get
			{
				return this.GetTable<PFRDepartmentCertificate>();
			}
		}
		
		internal System.Data.Linq.Table<DocumentExchangeHistoryRecord> DocumentExchangeHistoryRecords
		{
			get
			{
				return this.GetTable<DocumentExchangeHistoryRecord>();
			}
		}
		
		internal System.Data.Linq.Table<Address> Addresses
		{
			get
			{
				return this.GetTable<Address>();
			}
		}
		
		internal System.Data.Linq.Table<TaxParam> TaxParams
		{
			get
			{
				return this.GetTable<TaxParam>();
			}
		}
		
		internal System.Data.Linq.Table<SyncInfo> SyncInfos
		{
			get
			{
				return this.GetTable<SyncInfo>();
			}
		}

        internal System.Data.Linq.Table<SyncTask> SyncTasks {
            get {
                return this.GetTable<SyncTask>();
            }
        }

        internal System.Data.Linq.Table<DisabledReporting> DisabledReportings {
			get {
				return this.GetTable<DisabledReporting>();
			}
		}
		
		public System.Data.Linq.Table<DisabledColumns> DisabledColumns {
			get {
				return this.GetTable<DisabledColumns>();
			}
		}
		
		internal System.Data.Linq.Table<CompanyUser> CompanyUsers {
			get {
				return this.GetTable<CompanyUser>();
			}
		}
		
		internal System.Data.Linq.Table<User> Users {
			get {
				return this.GetTable<User>();
			}
		}
		
		internal System.Data.Linq.Table<CompanyUserDisabledDepartment> CompanyUserDisabledDepartments {
			get {
				return this.GetTable<CompanyUserDisabledDepartment>();
			}
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.Pfr_Store_Write")]
		public int Pfr_Store_Write([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="BigInt")] System.Nullable<long> id, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="BigInt")] System.Nullable<long> offset, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> length, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarBinary(MAX)")] System.Data.Linq.Binary data)
		{
			return ((int)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), id, offset, length, data).ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.Pfr_Store_Create")]
		public int Pfr_Store_Create([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="BigInt")] System.Nullable<long> connectionId)
		{
			return ((int)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), connectionId).ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.Pfr_Store_GetLength")]
		public int Pfr_Store_GetLength([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="BigInt")] System.Nullable<long> id, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="BigInt")] ref System.Nullable<long> length)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), id, length);
			length = ((System.Nullable<long>)(result.GetParameterValue(1)));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.Pfr_Store_Read")]
		public int Pfr_Store_Read([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="BigInt")] System.Nullable<long> id, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="BigInt")] System.Nullable<long> offset, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="BigInt")] System.Nullable<long> length, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarBinary(MAX)")] ref System.Data.Linq.Binary data)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), id, offset, length, data);
			data = ((System.Data.Linq.Binary)(result.GetParameterValue(3)));
			return ((int)(result.ReturnValue));
		}
	}
}
#pragma warning restore 1591
