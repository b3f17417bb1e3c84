/*
 * Fills in a worker entity given to the constructor through chained setters that write onto it and
 * return the same builder.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.Repository.DAL.Builders;
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.OrgStructure.DAL.Builders
{
	public class WorkerBuilder : BaseEntityBuilder<IWorker>, IWorkerBuilder
	{
		public WorkerBuilder(IWorker worker) : base(worker) { }

		/// <summary>
		/// Sets all three name parts together, so passing null for patronymic clears any earlier
		/// value.
		/// </summary>
		public IWorkerBuilder ForFIO(string firstName, string LastName, string patronymic)
		{
			_entity.FirstName = firstName;
			_entity.LastName = LastName;
			_entity.Patronymic = patronymic;

			return this;
		}

		public IWorkerBuilder ForCompany(ICompany company)
		{
			_entity.RelatedCompanyIdentifier = company.Identifier.ToString();

			return this;
		}
	}
}
