/*
 * Defines the repository contract for ION Online reports on top of the generic query-object
 * repository.
 */
using LANBEREL.Tax.DAL.Builders;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Tax.DAL.Repositories
{
    /// <summary>
    /// SetViewed takes the same query parameter type that is used for lookups.
    /// </summary>
    public interface IIonOnlineReportRepository :
            IQueryObjectRepository<IIonOnlineReport, IIonOnlineReportBuilder, TaxIonOnlineQueryParam>
    {
        /// <summary>
        /// Mark the report as viewed.
        /// </summary>
        void SetViewed(TaxIonOnlineQueryParam query);
    }
}
