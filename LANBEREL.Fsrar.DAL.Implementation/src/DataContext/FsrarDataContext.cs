/*
 * Exposes the FSRAR database as a LINQ to SQL context with entity tables, a procedure that marks
 * documents viewed, and Store procedures that create, size, read and write binary blobs by offset.
 * Every instance shares one attribute mapping source. The injected constructor also applies shared
 * eager-loading rules and a command timeout. Its IDataContext commit first resolves file paths for
 * deleted documents and signatures, then submits the rows. Only after that, and only when the file
 * store setting is on, does it delete those files.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq;
using LANBEREL.Fsrar.DAL.Implementation.Utility;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Fsrar.DAL.Implementation.Properties;
using LANBEREL.Utility.Extensions;
using System.IO;
using System;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Fsrar.DAL.Implementation.DataContext
{
    internal class FsrarDataContext : System.Data.Linq.DataContext, IDataContext
    {
        /// <summary>
        /// Built once in the static constructor and never changed afterwards; LINQ to SQL freezes a
        /// DataLoadOptions once it is assigned to a context, so later LoadWith calls on it would
        /// throw.
        /// </summary>
        private static DataLoadOptions _dataLoadOptions;
        private IFilePathBuilder _pathBuilder;
        private IApplicationSettingsService _settings;
        /// <summary>
        /// A single attribute mapping source shared by all instances, so the mapping metadata is
        /// built once rather than per context.
        /// </summary>
        private static MappingSource mappingSource;

        static FsrarDataContext()
        {
            mappingSource = new AttributeMappingSource();

            // A Document query also fetches its Connection and ReportInfo, an ActivityArea fetches
            // its Address, and a Connection fetches its Company, so the Document, Connection and
            // Company chain used for file paths arrives with each document.
            _dataLoadOptions = new DataLoadOptions();
            _dataLoadOptions.LoadWith<Document>(c => c.Connection);
            _dataLoadOptions.LoadWith<Document>(c => c.ReportInfo);
            _dataLoadOptions.LoadWith<ActivityArea>(c => c.Address);
            _dataLoadOptions.LoadWith<Connection>(c => c.Company);
        }

        /// <summary>
        /// The connection string comes from the assembly settings and the timeout from the
        /// infrastructure settings; the path builder and settings are kept for the IDataContext
        /// commit.
        /// </summary>
        public FsrarDataContext(IFilePathBuilder pathBuilder, IApplicationSettingsService settings)
            : base(Settings.Default.LANBEREL_DBConnectionString, mappingSource)
        {
            _pathBuilder = pathBuilder;
            _settings = settings;
            // This must be set before the first query; LINQ to SQL rejects a change to LoadOptions
            // once results have been returned.
            this.LoadOptions = _dataLoadOptions;
            this.CommandTimeout = LANBEREL.Infrastructure.DAL.Properties.Settings.Default.CommandTimeout;
        }

        void IDataContext.SubmitChanges()
        {
            // Paths are computed before submitting because a successful submit empties the change
            // set; the unqualified SubmitChanges call below reaches the base DataContext method,
            // not this one.
            var documentsForDelete = GetChangeSet().Deletes.OfType<DataContext.Document>()
                                                   .Select(d => _pathBuilder.GetPathForDocument(d.Connection.Company.Identifier, d.Identifier, d.CreationDate))
                                                   .ToList();

            var signaturesForDelete = GetChangeSet().Deletes.OfType<DataContext.Signature>()
                                                    .Select(s => _pathBuilder.GetPathForSignature(s.Document.Connection.Company.Identifier, s.Identifier, s.Document.CreationDate))
                                                    .ToList();

            // If this throws, no file is deleted, so the stored files still match the unchanged
            // rows.
            SubmitChanges();

            // With null settings or UseFileStore false there are no files to remove.
            if (_settings != null && _settings.GetSetting<bool>("inf:UseFileStore"))
            {
                foreach (var f in documentsForDelete)
                    File.Delete(f);

                foreach (var f in signaturesForDelete)
                    File.Delete(f);
            }
        }

        /// <summary>
        /// These constructors pass the connection straight through and set neither the path
        /// builder, the settings, the load options nor the command timeout.
        /// </summary>
        public FsrarDataContext(string connection) :
            base(connection, mappingSource)
        {
        }

        public FsrarDataContext(IDbConnection connection) :
            base(connection, mappingSource)
        {
        }

        public FsrarDataContext(string connection, MappingSource mappingSource) :
            base(connection, mappingSource)
        {
        }

        public FsrarDataContext(IDbConnection connection, MappingSource mappingSource) :
            base(connection, mappingSource)
        {
        }

        /// <summary>
        /// Each table property returns the context's Table&lt;T&gt;, which is used for queries and
        /// for queuing inserts or deletes.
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

        internal Table<License> Licenses
        {
            get
            {
                return this.GetTable<License>();
            }
        }

        internal Table<Address> Addresses
        {
            get
            {
                return this.GetTable<Address>();
            }
        }

        internal Table<Store> Stores
        {
            get
            {
                return this.GetTable<Store>();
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

        internal Table<ReportInfo> ReportInfos
        {
            get
            {
                return this.GetTable<ReportInfo>();
            }
        }

        internal Table<ActivityArea> ActivityAreas
        {
            get
            {
                return this.GetTable<ActivityArea>();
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

        /// <summary>
        /// ExecuteMethodCall reads this method's Function and Parameter attributes by reflection,
        /// so the parameter order and types must match the procedure; the result is the procedure's
        /// integer return value.
        /// </summary>
        [Function(Name = "dbo.Fsrar_Document_SetViewed")]
        public int SetViewed([Parameter(DbType = "nvarchar(50)")] string connectionIdentifier, [Parameter(DbType = "int")] System.Nullable<int> state)
        {
            return ((int)(this.ExecuteMethodCall(this, ((System.Reflection.MethodInfo)(System.Reflection.MethodBase.GetCurrentMethod())), connectionIdentifier, state).ReturnValue));
        }

        [Function(Name = "dbo.Fsrar_Store_Create")]
        public int Fsrar_Store_Create()
        {
            return ((int)(this.ExecuteMethodCall(this, ((System.Reflection.MethodInfo)(System.Reflection.MethodBase.GetCurrentMethod()))).ReturnValue));
        }

        [Function(Name = "dbo.Fsrar_Store_Write")]
        public int Fsrar_Store_Write([Parameter(DbType = "BigInt")] System.Nullable<long> id, [Parameter(DbType = "BigInt")] System.Nullable<long> offset, [Parameter(DbType = "Int")] System.Nullable<int> length, [Parameter(DbType = "VarBinary(MAX)")] System.Data.Linq.Binary data)
        {
            return ((int)(this.ExecuteMethodCall(this, ((System.Reflection.MethodInfo)(System.Reflection.MethodBase.GetCurrentMethod())), id, offset, length, data).ReturnValue));
        }

        /// <summary>
        /// length is an output parameter: GetParameterValue(1) reads back the second argument, with
        /// id at index 0.
        /// </summary>
        [Function(Name = "dbo.Fsrar_Store_GetLength")]
        public int Fsrar_Store_GetLength([Parameter(DbType = "BigInt")] System.Nullable<long> id, [Parameter(DbType = "BigInt")] ref System.Nullable<long> length)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, ((System.Reflection.MethodInfo)(System.Reflection.MethodBase.GetCurrentMethod())), id, length);
            length = ((System.Nullable<long>)(result.GetParameterValue(1)));
            return ((int)(result.ReturnValue));
        }

        /// <summary>
        /// data is an output parameter at index 3 (id 0, offset 1, length 2) and is replaced with
        /// the bytes the procedure returns.
        /// </summary>
        [Function(Name = "dbo.Fsrar_Store_Read")]
        public int Fsrar_Store_Read([Parameter(DbType = "BigInt")] System.Nullable<long> id, [Parameter(DbType = "BigInt")] System.Nullable<long> offset, [Parameter(DbType = "BigInt")] System.Nullable<long> length, [Parameter(DbType = "VarBinary(MAX)")] ref System.Data.Linq.Binary data)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, ((System.Reflection.MethodInfo)(System.Reflection.MethodBase.GetCurrentMethod())), id, offset, length, data);
            data = ((System.Data.Linq.Binary)(result.GetParameterValue(3)));
            return ((int)(result.ReturnValue));
        }
    }
}
