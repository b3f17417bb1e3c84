/*
 * Describes an upcoming report: its identifier, name, payer types, tax regimes, other taxes, next
 * due date, period code, previous reporting date and module. All values are set by the constructor
 * and cannot be reassigned from outside. CompaniesNeedReport starts as an empty list that callers
 * fill through the getter.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Entities
{
	public class NextReportingInfo : INextReportingInfo
	{
		/// <summary>
		/// The date argument becomes NextDate and id becomes ReportIdentifier. The tax sequences
		/// are stored as given, without copying.
		/// </summary>
		public NextReportingInfo(string id, string name, IEnumerable<TaxpayerTypeEnum> types, IEnumerable<TaxationSystemEnum> taxSystems, DateTime date, string periodCode, DateTime previousReportingDate, ModuleType module, IEnumerable<OtherTaxesEnum> otherTaxes)
		{
			ReportIdentifier = id;
			Name = name;
			Types = types;
			TaxSystems = taxSystems;
			NextDate = date;
			PeriodCode = periodCode;
			PreviousReportingDate = previousReportingDate;
			Module = module;
			OtherTaxes = otherTaxes;
			CompaniesNeedReport = new List<ICompany>();
		}
	
		public string ReportIdentifier { get; private set; }

		public string Name { get; private set; }

		public IEnumerable<TaxpayerTypeEnum> Types { get; private set; }

		public IEnumerable<TaxationSystemEnum> TaxSystems { get; private set; }

		public DateTime NextDate { get; private set; }

		public string PeriodCode { get; private set; }

		public DateTime PreviousReportingDate { get; private set; }

		/// <summary>
		/// The setter is private, but the list itself is mutable, so companies are added directly
		/// to the returned instance.
		/// </summary>
		public List<ICompany> CompaniesNeedReport { get; private set; }

		public ModuleType Module { get; private set; }

		public IEnumerable<OtherTaxesEnum> OtherTaxes { get; private set; }
	}
}
