/*
 * Builds a LINQ to SQL context over the Company, Connection, Document, store and user tables, with
 * load options that eagerly load Document.Connection, Document.ReportInfo and Connection.Company.
 * IDataContext.SubmitChanges relies on those loads: it collects file paths for deleted Documents
 * from the change set before submitting, commits the changes, and then deletes those files when
 * the inf:UseFileStore setting is true. The Talrefen_Store_* methods call stored procedures
 * through ExecuteMethodCall and copy output parameters back into their ref arguments.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Reflection;
using System.Linq;
using System.Linq.Expressions;
using System;
using System.IO;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Talrefen.DAL.Implementation.Properties;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Talrefen.DAL.Implementation.Utility;

namespace LANBEREL.Talrefen.DAL.Implementation.DataContext
{
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Reflection;
	using System.Linq;
	using System.Linq.Expressions;
	using System;
	
	/// <summary>
	/// LINQ to SQL context for the reporting tables and the Talrefen_Store procedures. It also removes
	/// document files from disk after deletes are submitted.
	/// </summary>
	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="SPS.Client4.DB")]
	internal class TalrefenDataContext : System.Data.Linq.DataContext, IDataContext
	{
		
		/// <summary>
		/// Static so the attribute mapping is built once and shared by every instance.
		/// </summary>
		private static MappingSource mappingSource = new AttributeMappingSource();

		/// <summary>
		/// Filled once in the static constructor and assigned to each instance created with the
		/// path builder and settings.
		/// </summary>
		private static DataLoadOptions _dataLoadOptions;

		private IFilePathBuilder _pathBuilder;

		private IApplicationSettingsService _settings;

		static TalrefenDataContext()
		{
		    _dataLoadOptions = new DataLoadOptions();
		    // Eager loading Connection and then Company means d.Connection.Company.Identifier in
		    // SubmitChanges is already available on every loaded Document.
		    _dataLoadOptions.LoadWith<Document>(c => c.Connection);
		    _dataLoadOptions.LoadWith<Document>(c => c.ReportInfo);
		    _dataLoadOptions.LoadWith<Connection>(c => c.Company);
		}

	    public TalrefenDataContext(IFilePathBuilder pathBuilder, IApplicationSettingsService settings) : 
				base(Settings.Default.LANBEREL_DBConnectionString, mappingSource)
		{
		    // Only this constructor sets the path builder, the settings and the load options.
		    // IDataContext.SubmitChanges dereferences the first two, so contexts built by the
		    // other constructors cannot use it.
		    _pathBuilder = pathBuilder;
		    _settings = settings;
            // DataContext accepts LoadOptions only before its first query, so they are set here in
            // the constructor.
            LoadOptions = _dataLoadOptions;
		    CommandTimeout = LANBEREL.Infrastructure.DAL.Properties.Settings.Default.CommandTimeout;
		}

	    /// <summary>
	    /// Explicit interface implementation: only callers that go through IDataContext get file
	    /// cleanup, while calling DataContext.SubmitChanges directly touches only the database.
	    /// </summary>
	    void IDataContext.SubmitChanges()
	    {
	        // Paths are gathered before submitting because the change set is empty afterwards.
	        // ToList forces the paths to be built now, while the deleted entities and their
	        // parents are still tracked.
	        var files = GetChangeSet().Deletes.OfType<Document>().Select(
	            d => _pathBuilder.GetPathForDocument(d.Connection.Company.Identifier, d.Identifier, d.CreationDate)).ToList();
	        // If the submit throws, execution never reaches the loop, so no file is removed for
	        // changes that were not saved.
	        SubmitChanges();
	        if (_settings.GetSetting<bool>("inf:UseFileStore"))
	        {
	            foreach (var file in files)
	            {
	                // The database changes are already committed at this point; File.Delete does
	                // nothing for a missing file but throws on other I/O errors, which stops the
	                // rest of the loop.
	                File.Delete(file);
	            }
	        }
	    }
		
		public TalrefenDataContext(string connection) : 
				base(connection, mappingSource)
		{
		}
		
		public TalrefenDataContext(global::System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
		}
		
		public TalrefenDataContext(string connection, MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		public TalrefenDataContext(global::System.Data.IDbConnection connection, MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}

	    /// <summary>
	    /// Each table property calls GetTable, which returns the context's table for that entity
	    /// type.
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
		
		internal Table<Document> Documents
		{
			get
			{
				return this.GetTable<Document>();
			}
		}
		
		internal Table<Store> Stores
		{
			get
			{
				return this.GetTable<Store>();
			}
		}
		
		internal Table<ReportInfo> ReportInfos
		{
			get
			{
				return this.GetTable<ReportInfo>();
			}
		}

		internal Table<Attachment> Attachments
		{
			get
			{
				return this.GetTable<Attachment>();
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
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.Talrefen_Store_Create")]
		public int Talrefen_Store_Create()
		{
			// GetCurrentMethod returns this method, whose FunctionAttribute names the procedure to
			// call; the procedure's return value comes back as an int.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.Talrefen_Store_Write")]
		public int Talrefen_Store_Write([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="BigInt")] System.Nullable<long> id, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="BigInt")] System.Nullable<long> offset, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> length, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarBinary(MAX)")] System.Data.Linq.Binary data)
		{
			// Arguments are passed in the same order as the mapped parameters; null values go to
			// the procedure as NULL.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), id, offset, length, data);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.Talrefen_Store_GetLength")]
		public int Talrefen_Store_GetLength([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="BigInt")] System.Nullable<long> id, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="BigInt")] ref System.Nullable<long> length)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), id, length);
			// Index 1 is the ref length parameter, so the procedure's output value replaces the
			// caller's argument.
			length = ((System.Nullable<long>)(result.GetParameterValue(1)));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.Talrefen_Store_Read")]
		public int Talrefen_Store_Read([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="BigInt")] System.Nullable<long> id, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="BigInt")] System.Nullable<long> offset, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="BigInt")] System.Nullable<long> length, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarBinary(MAX)")] ref System.Data.Linq.Binary data)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), id, offset, length, data);
			// Index 3 is the ref data parameter, which brings back the binary data the procedure
			// returns.
			data = ((System.Data.Linq.Binary)(result.GetParameterValue(3)));
			return ((int)(result.ReturnValue));
		}
	}
}
#pragma warning restore 1591
