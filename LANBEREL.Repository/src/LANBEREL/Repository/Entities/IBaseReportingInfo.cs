/*
 * Reporting parameters shared by reporting descriptions: an identifier, a label, period codes and
 * taxpayer types.
 */
using System.Collections.Generic;

namespace LANBEREL.Repository.Entities
{
	public interface IBaseReportingInfo
	{
		string Identifier { get; }
		string Label { get; }
		List<string> PeriodCodes { get; }
		List<Enums.TaxpayerTypeEnum> TaxpayerTypes { get; }
	}
}
