using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.IO;
using System.Linq;
using LANBEREL.Contractors.DAL.Implementation.Properties;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Services.DAL.Implementation.Utility;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Services.DAL.Implementation.Content.DataContext
{
    /// <summary>
    /// LINQ to SQL context of the contractor check tables. With the file store on, the content
    /// files of the deleted extracts and statements are removed after their rows.
    /// </summary>
    [Database(Name = "LANBEREL.DB")]
    internal class ContractorsCheckDataContext : System.Data.Linq.DataContext, IDataContext
    {
        private static readonly MappingSource mappingSource = new AttributeMappingSource();
        private readonly IFilePathBuilder _pathBuilder;
        private readonly IApplicationSettingsService _settings;

        public ContractorsCheckDataContext(IFilePathBuilder pathBuilder, IApplicationSettingsService settings)
            : base(Settings.Default.LANBEREL_DBConnectionString, mappingSource)
        {
            _pathBuilder = pathBuilder;
            _settings = settings;
            this.CommandTimeout = LANBEREL.Infrastructure.DAL.Properties.Settings.Default.CommandTimeout;
        }

        /// <summary>
        /// The paths are taken before the submit, while the deleted rows are at hand; the files go
        /// only after the rows are deleted.
        /// </summary>
        void IDataContext.SubmitChanges()
        {
            var deletes = GetChangeSet().Deletes;
            var files = deletes.OfType<Egrul_OrderedStatement>()
                               .Select(s => _pathBuilder.GetPathForEgrulDocument(s.Identifier, s.CreationDate))
                               .Concat(deletes.OfType<Contractors_FinancialStatement>()
                                              .Select(s => _pathBuilder.GetPathForFinancialStatement(s.Identifier, s.CreationDate)))
                               .ToList();

            SubmitChanges();

            if (_settings.GetSetting<bool>("inf:UseFileStore"))
            {
                foreach (var file in files)
                    File.Delete(file);
            }
        }

        public Table<Egrul_OrderedStatement> Egrul_OrderedStatements
        {
            get { return GetTable<Egrul_OrderedStatement>(); }
        }

        public Table<Contractors_FinancialStatement> Contractors_FinancialStatements
        {
            get { return GetTable<Contractors_FinancialStatement>(); }
        }

        public Table<Egrul_Store> Egrul_Stores
        {
            get { return GetTable<Egrul_Store>(); }
        }

        public Table<Edo_ContractingParty> Edo_ContractingParties
        {
            get { return GetTable<Edo_ContractingParty>(); }
        }

        public Table<DisabledColumns> DisabledColumns
        {
            get { return GetTable<DisabledColumns>(); }
        }
    }
}
