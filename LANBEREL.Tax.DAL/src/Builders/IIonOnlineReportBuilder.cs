/*
 * Extends the generic entity builder for Ion-Online reports with a step binding the report to a
 * connection.
 */
using LANBEREL.Repository.DAL.Builders;
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.DAL.Builders
{
    public interface IIonOnlineReportBuilder : IEntityBuilder<IIonOnlineReport>
    {
        IIonOnlineReportBuilder ForConnection(IConnection connection);
    }
}
