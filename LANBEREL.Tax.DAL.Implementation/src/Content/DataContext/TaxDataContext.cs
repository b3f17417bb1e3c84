/*
 * Wraps a LINQ to SQL data context over the tax database. It exposes the entity tables, four
 * stored procedures for a binary store and a few precompiled lookups. Contexts built by the
 * internal constructor share one static set of eager-load rules and get a configured command
 * timeout, a file path builder and a settings service. When changes are submitted through
 * IDataContext, the context first works out the disk paths of deleted documents, signatures,
 * messages and online reports. It then commits to the database and only afterwards removes those
 * files, provided the file store setting is on.
 */
namespace LANBEREL.Tax.DAL.Implementation.Content.DataContext {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Reflection;
    using System.IO;

    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Data.Linq.Provider;
    using LANBEREL.UnitOfWork.Linq2Sql;
    using LANBEREL.Tax.DAL.Enums;
    using LANBEREL.Infrastructure.DAL.Enums;
    using LANBEREL.Infrastructure.DAL.Services;
    using LANBEREL.Tax.DAL.Implementation.Utility;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="LANBEREL.DB")]
	internal class TaxDataContext : System.Data.Linq.DataContext, IDataContext
	{

        #region **# Private Fields #**

        /// <summary>
        /// Built once in the static constructor and assigned to every context made by the internal
        /// constructor. Queries there eagerly fetch the listed related rows instead of loading each
        /// one lazily.
        /// </summary>
        private static DataLoadOptions _dataLoadOptions;
        private IFilePathBuilder _pathBuilder;
        private IApplicationSettingsService _settings;
        
        #endregion
		/// <summary>
		/// Mapping read from the attributes on this class and its entity types. It is shared by
		/// every constructor that does not pass its own mapping source.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();


		static TaxDataContext() {
            _dataLoadOptions = new DataLoadOptions();
            // With these rules, a query for a Message also brings back its Connection, and with it
            // that connection's Company, TaxRoutes and SyncInfo. The path building in
            // SubmitChanges walks Message to Connection to Company over exactly these links.
            _dataLoadOptions.LoadWith<Message>(c => c.Connection);
            _dataLoadOptions.LoadWith<Connection>(c => c.Company);
            _dataLoadOptions.LoadWith<Connection>(c => c.TaxRoutes);
            _dataLoadOptions.LoadWith<Connection>(c => c.SyncInfo);
            _dataLoadOptions.LoadWith<DisabledReporting>(c => c.Company);
            _dataLoadOptions.LoadWith<Transfer>(c => c.Connection);
            // The Company rule chains onto the Connection rule, so loading a Message also reaches
            // the company's CompanyAddress.
            _dataLoadOptions.LoadWith<Company>(c => c.CompanyAddress);
            
		}

        #region **# C~TOR #**

        internal TaxDataContext(IFilePathBuilder pathBuilder, IApplicationSettingsService settings)
            : base(global::LANBEREL.Tax.DAL.Implementation.Properties.Settings.Default.LANBEREL_DBConnectionString, mappingSource)
        {
            _pathBuilder = pathBuilder;
            _settings = settings;
            // LoadOptions must be set before this context runs any query, because LINQ to SQL
            // rejects a change after that.
            LoadOptions = _dataLoadOptions;
            // The timeout comes from the shared infrastructure settings rather than from this
            // assembly's own settings.
            CommandTimeout = Infrastructure.DAL.Properties.Settings.Default.CommandTimeout;
        }

        #endregion

        #region **# SubmitChanges #**

        /// <summary>
        /// Paths are gathered while the pending deletes are still in the change set. After a
        /// successful SubmitChanges the change set is empty, so the deleted entities could no
        /// longer be found there.
        /// </summary>
        void IDataContext.SubmitChanges() {
            List<String> paths = GetChangeSet().Deletes.OfType<Document>().Select(d => _pathBuilder.GetPathForDocument(d.Route.Connection.Company.Identifier, d.Identifier, (Direction)d.Direction, d.CreationDate)).ToList();
            // Signature files are keyed by the owning document's SignatureDate. When no signature
            // date is set, the document's CreationDate is used instead.
            List<String> signaturePaths =
                GetChangeSet().Deletes.OfType<Signature>().Select(
                    s => _pathBuilder.GetPathForSignature(s.Document.Route.Connection.Company.Identifier, s.Name, s.Document.SignatureDate ?? s.Document.CreationDate)).ToList();
            // Left deferred, but both projections below enumerate it before SubmitChanges runs, so
            // both see the same deleted messages.
            IEnumerable<Message> messages = GetChangeSet().Deletes.OfType<Message>();
            List<String> mimePaths = messages.Select(s => _pathBuilder.GetPathForMime(s.Connection.Company.Identifier, s.Identifier, (Direction)s.Direction, s.Date)).ToList();
            // Each deleted message yields two paths, one for its MIME file and one for its zip
            // file.
            List<String> zipPaths = messages.Select(s => _pathBuilder.GetPathForZip(s.Connection.Company.Identifier, s.Identifier, (Direction)s.Direction, s.Date)).ToList();
            List<String> ionOnlineReposts = GetChangeSet().Deletes.OfType<IonOnlineReport>().Select(s => _pathBuilder.GetPathForIonOnlineReport(s.Connection.Company.Identifier,
                                                                                                                                               s.Name,
                                                                                                                                               (IonOnlineServiceType)s.ReportTypeCode,
                                                                                                                                               s.CreationDate)).ToList();

            // If this commit throws, the method exits before any file is touched, so no file is
            // removed for rows that still exist.
            SubmitChanges();

            // The setting is read only after the commit. When it is false, the collected paths are
            // simply discarded.
            if (_settings.GetSetting<Boolean>("inf:UseFileStore")) {
                foreach (var path in paths) {
                    File.Delete(path);
                }
                foreach (var signaturePath in signaturePaths) {
                    File.Delete(signaturePath);
                }
                foreach (String path in mimePaths) {
                    File.Delete(path);
                }
                foreach (String path in zipPaths) {
                    File.Delete(path);
                }
                foreach (String path in ionOnlineReposts) {
                    File.Delete(path);
                }
            }
        }

        #endregion

		/// <summary>
		/// These public constructors only hand the connection and mapping to the base class. They
		/// set no path builder or settings service and apply neither the shared load options nor
		/// the configured timeout.
		/// </summary>
		public TaxDataContext(string connection) : 
				base(connection, mappingSource) {
		}

		public TaxDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource) {
		}

		public TaxDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource) {
		}

		public TaxDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource) {
		}
		
		/// <summary>
		/// Each table property returns LINQ to SQL's table for one entity type. Queries over it run
		/// through this context, using its load options and timeout.
		/// </summary>
		internal System.Data.Linq.Table<Company> Companies {
			get {
				return this.GetTable<Company>();
			}
		}
		
		internal System.Data.Linq.Table<TaxRoute> TaxRoutes {
			get {
				return this.GetTable<TaxRoute>();
			}
		}
		
		internal System.Data.Linq.Table<Store> Stores {
			get {
				return this.GetTable<Store>();
			}
		}
		
		internal System.Data.Linq.Table<Document> Documents {
			get {
				return this.GetTable<Document>();
			}
		}
		
		internal System.Data.Linq.Table<Signature> Signatures {
			get {
				return this.GetTable<Signature>();
			}
		}
		
		internal System.Data.Linq.Table<Message> Messages {
			get {
				return this.GetTable<Message>();
			}
		}
		
		internal System.Data.Linq.Table<Transfer> Transfers {
			get {
				return this.GetTable<Transfer>();
			}
		}
		
		internal System.Data.Linq.Table<Tax> Taxes {
			get {
				return this.GetTable<Tax>();
			}
		}
		
		internal System.Data.Linq.Table<HistoryRecord> HistoryRecords {
			get {
				return this.GetTable<HistoryRecord>();
			}
		}
		
		internal System.Data.Linq.Table<IonOnlineReport> IonOnlineReports {
			get {
				return this.GetTable<IonOnlineReport>();
			}
		}
		
		internal System.Data.Linq.Table<AsAttachProperty> AsAttachProperties {
			get {
				return this.GetTable<AsAttachProperty>();
			}
		}
		
		internal System.Data.Linq.Table<Address> Addresses {
			get {
				return this.GetTable<Address>();
			}
		}
		
		internal System.Data.Linq.Table<Connection> Connections {
			get {
				return this.GetTable<Connection>();
			}
		}
		
		internal System.Data.Linq.Table<ReportingData> ReportingDatas {
			get {
				return this.GetTable<ReportingData>();
			}
		}
		
		internal System.Data.Linq.Table<SyncInfo> SyncInfos {
			get {
				return this.GetTable<SyncInfo>();
			}
		}
		
		internal System.Data.Linq.Table<DisabledReporting> DisabledReportings {
			get {
				return this.GetTable<DisabledReporting>();
			}
		}
		
		/// <summary>
		/// Unlike the other tables, DisabledColumns is exposed publicly.
		/// </summary>
		public System.Data.Linq.Table<DisabledColumns> DisabledColumns {
			get {
				return this.GetTable<DisabledColumns>();
			}
		}
		
		internal System.Data.Linq.Table<ReportTemplate> ReportTemplates {
			get {
				return this.GetTable<ReportTemplate>();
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
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.Tax_Store_Create")]
		public int Tax_Store_Create() {
			// ExecuteMethodCall reads the Function and Parameter attributes of the current method
			// to find the procedure and its parameter types. The procedure's return code comes
			// back as ReturnValue.
			IExecuteResult result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.Tax_Store_Write")]
		public int Tax_Store_Write([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="BigInt")] System.Nullable<long> id, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="BigInt")] System.Nullable<long> offset, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> length, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarBinary(MAX)")] System.Data.Linq.Binary data) {
			// Arguments are passed in the order the method declares them, matching id, offset,
			// length and data. Here length is an Int, whereas the read procedure takes a BigInt.
			IExecuteResult result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), id, offset, length, data);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.TAX_Store_GetLength")]
		public int Tax_Store_GetLength([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="BigInt")] System.Nullable<long> id, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="BigInt")] ref System.Nullable<long> length) {
			IExecuteResult result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), id, length);
			// The output value is read by position: index 1 is length, the parameter after id.
			// Reordering the parameters would make this read the wrong value.
			length = ((System.Nullable<long>)(result.GetParameterValue(1)));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.TAX_Store_Read")]
		public int Tax_Store_Read([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="BigInt")] System.Nullable<long> id, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="BigInt")] System.Nullable<long> offset, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="BigInt")] System.Nullable<long> length, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarBinary(MAX)")] ref System.Data.Linq.Binary data) {
			IExecuteResult result = ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), id, offset, length, data);
			// Index 3 is the data parameter after id, offset and length. The bytes the procedure
			// returns replace the caller's ref argument.
			data = ((System.Data.Linq.Binary)(result.GetParameterValue(3)));
			return ((int)(result.ReturnValue));
		}

		internal static class MessageQueries {

			/// <summary>
			/// Compiled once when the class is first used and reusable with any TaxDataContext
			/// passed as the first argument. Because it uses First, it throws when no message has
			/// the given identifier.
			/// </summary>
			internal static Func<TaxDataContext, String, Message> MessageByID = CompiledQuery.Compile((TaxDataContext c, String s) => c.Messages.First(m => m.Identifier == s)); 

		}

		internal static class DocumentQueries {

			/// <summary>
			/// Returns documents whose ContentType is 18 and whose TopDocumentIdentifier equals the
			/// given identifier. The explicit null test keeps documents without a top document out
			/// of the result.
			/// </summary>
			internal static Func<TaxDataContext, String, IEnumerable<Document>> AttachmentsForeDocument = CompiledQuery.Compile((TaxDataContext c, String s) => c.Documents.Where(a => a.ContentType == 18 && a.TopDocumentIdentifier != null && a.TopDocumentIdentifier == s));

			/// <summary>
			/// Uses FirstOrDefault, so unlike MessageByID it returns null when no document has the
			/// identifier.
			/// </summary>
			internal static Func<TaxDataContext, String, Document> DocumentIdentifier = CompiledQuery.Compile((TaxDataContext c, String x) => c.Documents.FirstOrDefault(d => d.Identifier == x));

            /// <summary>
            /// Has no ContentType filter, so it returns every document under the given top
            /// document, including those with type 18.
            /// </summary>
            internal static Func<TaxDataContext, String, IEnumerable<Document>> RelatedDocumentsForDocument = CompiledQuery.Compile((TaxDataContext c, string d) => c.Documents.Where(t => t.TopDocumentIdentifier == d));

		}
	}

}
