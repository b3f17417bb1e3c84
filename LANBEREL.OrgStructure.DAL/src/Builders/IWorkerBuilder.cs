/*
 * Declares chainable setters for a worker's three name parts together and for the owning company.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.Repository.DAL.Builders;

namespace LANBEREL.OrgStructure.DAL.Builders
{
	public interface IWorkerBuilder : IEntityBuilder<IWorker>
	{
		IWorkerBuilder ForFIO(string firstName, string LastName, string patronymic);
		IWorkerBuilder ForCompany(ICompany company);
	}
}
