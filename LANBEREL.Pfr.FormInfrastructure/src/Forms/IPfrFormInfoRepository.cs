using System.Collections.Generic;
using LANBEREL.FormInfrastructure;

namespace LANBEREL.Pfr.FormInfrastructure.Forms
{
	/// <summary>
	/// Adds a filter on top of the general repository for report kinds that can be used to create
	/// new reports.
	/// </summary>
	public interface IPfrFormInfoRepository
         : IFormInfoRepository<IPfrFormInfo, IPfrReportingInfo>
	{
		/// <summary>
		/// Получить спсиок репозиториев о видах отчетностях по которым можно создавать отчеты
		/// </summary>
		IEnumerable<IPfrReportingInfo> GetAllInfosForCreating();
	}
}
