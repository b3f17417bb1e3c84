/*
 * Adds taxation systems, as a List, and other taxes, as a plain enumerable, to the base reporting
 * parameters.
 */
using LANBEREL.Repository.Enums;
using System.Collections.Generic;

namespace LANBEREL.Repository.Entities
{
	/// <summary>
	/// Интерфейс, описывающий параметры отчётности
	/// </summary>
	public interface IReportingInfo : IBaseReportingInfo
	{
		List<TaxationSystemEnum> TaxSystems { get;}
		IEnumerable<OtherTaxesEnum> OtherTaxes { get; }
	}
}
