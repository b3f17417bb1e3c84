using System;
using System.Linq;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Implementation.Content.DataContext;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Pribevio.DAL.Implementation.Builders
{
    /// <summary>
    /// Represents mapping class for mapping between <see cref="IDisabledReporting"/> and <see cref="DisabledReporting"/>
    /// </summary>
    internal class DisabledReportingMapper : LinqToSqlMapper<IDisabledReporting, DisabledReporting, PribevioDataContext>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DisabledReportingMapper"/> class.
        /// </summary>
        /// <param name="context">The context.</param>
        public DisabledReportingMapper(PribevioDataContext context) : base(context)
        {
        }

        /// <summary>
        /// Maps the business entity to storage.
        /// </summary>
        /// <param name="bEntity">The b entity.</param>
        /// <param name="sEntity">The s entity.</param>
        public override void MapBusinesToStorage(IDisabledReporting bEntity, DisabledReporting sEntity)
        {
            // FirstOrDefault leaves Company null when no company has this identifier; the lookup
            // compares the Guid's string form with the stored text.
            sEntity.Company =
                DataContext.Companies.FirstOrDefault(c => c.Identifier == bEntity.CompanyIdentifier.ToString());
            sEntity.ReportIdentifier = bEntity.ReportIdentifier;
        }

        /// <summary>
        /// Mapes the storage to bussines.
        /// </summary>
        /// <param name="sEntity">The s entity.</param>
        /// <param name="bEntity">The b entity.</param>
        public override void MapStorageToBusines(DisabledReporting sEntity, IDisabledReporting bEntity)
        {
            // Throws when Company is null or its identifier is not a valid Guid string.
            bEntity.CompanyIdentifier = new Guid(sEntity.Company.Identifier);
            bEntity.ReportIdentifier = sEntity.ReportIdentifier;
        }

        /// <summary>
        /// Maps the storage to busines.
        /// </summary>
        /// <param name="sEntity">The s entity.</param>
        /// <returns></returns>
        public override IDisabledReporting MapStorageToBusines(DisabledReporting sEntity)
        {
            // Builds a fresh entity and reuses the two-argument overload so both mapping paths
            // stay the same.
            var result = new DisabledReportingEntity();
            MapStorageToBusines(sEntity, result);
            return result;
        }
    }
}
