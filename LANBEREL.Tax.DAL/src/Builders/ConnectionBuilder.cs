/*
 * Fluent builder for an IConnection. Construction presets mail exchange, procuration for all
 * routes and a fresh sync info, and ForCompany attaches the owning company.
 */
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Repository.DAL.Builders;

namespace LANBEREL.Tax.DAL.Builders {
	public class ConnectionBuilder : BaseEntityBuilder<IConnection>, IConnectionBuilder
	{
		public ConnectionBuilder(IConnection connection) : base(connection)
		{
			_entity.CanExchangeMail = true;
			_entity.UseProcurationForAllRoutes = true;
			_entity.SyncInfo = new LANBEREL.Infrastructure.DAL.Entities.ConnectionSyncInfo();
		}

		public IConnectionBuilder ForCompany(LANBEREL.Infrastructure.DAL.Entities.ICompany company)
		{
			_entity.Company = company;
			return this;
		}
	}
}
