/*
 * Maps the organisation-structure tables for LINQ to SQL and exposes each one as a typed table,
 * plus an IDataContext submit hook. A static constructor builds one attribute-based mapping source
 * and one set of eager-load options, and all instances share them. Only the parameterless
 * constructor applies those load options and the configured command timeout, and it reads the
 * connection string from settings. The other constructors take a connection, and optionally a
 * mapping source, from the caller and leave loading and timeout at their defaults.
 */
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;

using LANBEREL.Infrastructure.DAL.Properties;
using LANBEREL.OrgStructure.DAL.Implementation.Properties;
using LANBEREL.UnitOfWork.Linq2Sql;
using Settings = LANBEREL.OrgStructure.DAL.Implementation.Properties.Settings;

namespace LANBEREL.OrgStructure.DAL.Implementation.Content.DataContext
{
    [Database( Name = "LANBEREL.DB" )]
    internal class OrgStructureDataContext : System.Data.Linq.DataContext, IDataContext
    {
        /// <summary>
        /// Built once and assigned to every default-constructed context, so each of them eagerly
        /// loads the same related rows.
        /// </summary>
        private static readonly DataLoadOptions _dataLoadOptions;
        private static MappingSource mappingSource;

        static OrgStructureDataContext()
        {
            mappingSource = new AttributeMappingSource();

            _dataLoadOptions = new DataLoadOptions();

            // Each LoadWith makes the parent query also fetch that reference, so a Worker arrives
            // with its addresses, post, document, division, birthplace, contract and company;
            // without these, each reference is fetched by its own deferred query the first time it
            // is read.
            _dataLoadOptions.LoadWith<Division>( c => c.Company );

            _dataLoadOptions.LoadWith<Post>( c => c.Company );

            _dataLoadOptions.LoadWith<Worker>( c => c.RealAddress );
            _dataLoadOptions.LoadWith<Worker>( c => c.ForeignAddress );
            _dataLoadOptions.LoadWith<Worker>( c => c.RegistrationAddress );
            _dataLoadOptions.LoadWith<Worker>( c => c.Post );
            _dataLoadOptions.LoadWith<Worker>( c => c.IdentityDocument );
            _dataLoadOptions.LoadWith<Worker>( c => c.Division );
            _dataLoadOptions.LoadWith<Worker>( c => c.Birthplace );
            _dataLoadOptions.LoadWith<Worker>( c => c.EmploymentContract );
            _dataLoadOptions.LoadWith<Worker>( c => c.Company );
        }

        public OrgStructureDataContext()
            : base( Settings.Default.LANBEREL_DBConnectionString, mappingSource )
        {
            // LINQ to SQL rejects setting LoadOptions once the context has returned query results,
            // so this must happen here, before any query.
            LoadOptions = _dataLoadOptions;
            this.CommandTimeout = LANBEREL.Infrastructure.DAL.Properties.Settings.Default.CommandTimeout;
        }

        /// <summary>
        /// Explicit interface implementation that forwards to the base SubmitChanges, which sends
        /// every pending insert, update and DeleteOnSubmit tracked by this context.
        /// </summary>
        void IDataContext.SubmitChanges()
        {
            this.SubmitChanges();
        }

        /// <summary>
        /// These constructors set neither LoadOptions nor CommandTimeout, so related rows load
        /// lazily and the default timeout applies.
        /// </summary>
        public OrgStructureDataContext( string connection )
            : base( connection, mappingSource )
        {
        }

        public OrgStructureDataContext( System.Data.IDbConnection connection )
            : base( connection, mappingSource )
        {
        }

        /// <summary>
        /// The mappingSource parameter hides the static field, so the caller's mapping is the one
        /// passed to the base.
        /// </summary>
        public OrgStructureDataContext( string connection, MappingSource mappingSource )
            : base( connection, mappingSource )
        {
        }

        public OrgStructureDataContext( System.Data.IDbConnection connection, MappingSource mappingSource )
            : base( connection, mappingSource )
        {
        }

        #region Entities

        /// <summary>
        /// Each table property calls GetTable; mappers use these tables both for lookups and for
        /// DeleteOnSubmit.
        /// </summary>
        public Table<Division> Divisions
        {
            get { return this.GetTable<Division>(); }
        }

        public Table<Company> Companies
        {
            get { return this.GetTable<Company>(); }
        }

        public Table<CompanyAddress> CompanyAddresses
        {
            get { return this.GetTable<CompanyAddress>(); }
        }

        public Table<Worker> Workers
        {
            get { return this.GetTable<Worker>(); }
        }

        public Table<Post> Posts
        {
            get { return this.GetTable<Post>(); }
        }

        public Table<Address> Addresses
        {
            get { return this.GetTable<Address>(); }
        }

        public Table<IdentityDocument> IdentityDocuments
        {
            get { return this.GetTable<IdentityDocument>(); }
        }

        public Table<EmploymentContract> EmploymentContracts
        {
            get { return this.GetTable<EmploymentContract>(); }
        }

        public Table<Birthplace> Birthplaces
        {
            get { return this.GetTable<Birthplace>(); }
        }

        #endregion
    }
}
