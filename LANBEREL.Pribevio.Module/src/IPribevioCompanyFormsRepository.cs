/*
 * Returns, for one company, the reporting infos offered for creating new documents.
 */
using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository;
using LANBEREL.Repository.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Pribevio.Module
{
	public interface IPribevioCompanyFormsRepository
	{
		IEnumerable<IReportingInfo> GetInfosForCreatingByCompany(ICompany company);
	}
}
