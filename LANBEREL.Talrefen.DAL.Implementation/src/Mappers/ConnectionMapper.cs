/*
 * Maps connections between business IConnection objects and Connection rows, storing the Guid
 * identifier as a string and linking the company by its identifier.
 */
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Talrefen.DAL.Entities;
using LANBEREL.Talrefen.DAL.Implementation.DataContext;
using LANBEREL.UnitOfWork.Linq2Sql;
using System.Linq;

namespace LANBEREL.Talrefen.DAL.Implementation.Mappers
{
	internal class ConnectionMapper : LinqToSqlMapper<IConnection, Connection, TalrefenDataContext>
	{

		protected IApplicationDataState _appState;

		public ConnectionMapper(IApplicationDataState appState, TalrefenDataContext context)
			: base(context)
		{
			_appState = appState;
		}

		public override void MapBusinesToStorage(IConnection bEntity, Connection sEntity)
		{
			sEntity.Identifier = bEntity.Identifier.ToString();
			// The company row is found by identifier string, and First throws when none matches.
			sEntity.Company = DataContext.Companies.First(c => c.Identifier == bEntity.Company.Identifier.ToString());
		}

		public override void MapStorageToBusines(Connection sEntity, IConnection bEntity)
		{
			bEntity.Identifier = new System.Guid(sEntity.Identifier);
			// The business company is taken from the companies available to the current user, so
			// loading a connection whose company is not among them throws.
			bEntity.Company = _appState.CompaniesAvailableForCurrentUser.First(c => c.Identifier == new System.Guid(sEntity.Company.Identifier));
		}

		public override IConnection MapStorageToBusines(Connection sEntity)
		{
			IConnection res = new ConnectionEntity();
			MapStorageToBusines(sEntity, res);
			return res;
		}
	}
}
