/*
 * Converts disabled-reporting records in both directions between the business interface and the
 * LINQ to SQL row, with the company row looked up in the data context by its identifier.
 */
using System;
using System.Linq;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Implementation.Content.DataContext;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Pfr.DAL.Implementation.Builders {
    internal class DisabledReportingMapper : LinqToSqlMapper<IDisabledReporting, DisabledReporting, PfrDataContext> {
        private IRepositoryMapper<IConnection, Connection> _connectionMapper;

        public DisabledReportingMapper(PfrDataContext context, IRepositoryMapper<IConnection, Connection> connectionMapper): base(context) {
            _connectionMapper = connectionMapper;
        }

        public override void MapBusinesToStorage(IDisabledReporting bEntity, DisabledReporting sEntity) {
            // The company is matched on the Guid's string form, so the stored Identifier must use
            // that same text format; when no row matches, FirstOrDefault leaves Company null.
            sEntity.Company = DataContext.Companies.FirstOrDefault(c => c.Identifier == bEntity.CompanyIdentifier.ToString());
            sEntity.ReportIdentifier = bEntity.ReportIdentifier;
        }

        public override void MapStorageToBusines(DisabledReporting sEntity, IDisabledReporting bEntity) {
            // This direction requires Company to be loaded and its Identifier to parse as a Guid;
            // otherwise the Guid constructor throws.
            bEntity.CompanyIdentifier = new Guid(sEntity.Company.Identifier);
            bEntity.ReportIdentifier = sEntity.ReportIdentifier;
        }

        public override IDisabledReporting MapStorageToBusines(Content.DataContext.DisabledReporting sEntity) {
            // A new entity is built and filled by the two-argument overload, so both read paths
            // set the same fields.
            var bEntity = new DisabledReportingEntity();

            MapStorageToBusines(sEntity, bEntity);

            return bEntity;
        }
    }
}
