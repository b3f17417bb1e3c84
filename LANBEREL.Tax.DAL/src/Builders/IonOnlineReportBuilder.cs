/*
 * Fluent builder for an IIonOnlineReport whose only extra step links the report to its connection
 * object.
 */
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Repository.DAL.Builders;
namespace LANBEREL.Tax.DAL.Builders {
	public class IonOnlineReportBuilder : BaseEntityBuilder<IIonOnlineReport>, IIonOnlineReportBuilder
	{
		public IonOnlineReportBuilder(IIonOnlineReport report) : base(report)
		{
		}

		public IIonOnlineReportBuilder ForConnection(LANBEREL.Tax.DAL.Entities.IConnection connection)
		{
			_entity.Connection = connection;
			return this;
		}
	}
}
