/*
 * Flattens a DocumentInfoForReport into read-only display values for one report row and adds an
 * order number.
 */
using System;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Infrastructure.LogicLayer.Entities.Report
{
	public class ReportDocument
	{
		public int OrderNumber { get; }
		public string CompanyName { get; }
		public string Module { get; }
		public string FileName { get; }
		public string Description { get; }
		public string DepartmentCode { get; }
		public DateTime SentOrReceiveDate { get; }
		public string Status { get; }
		public int? CorrectNumber { get; }

		public ReportDocument(DocumentInfoForReport documentInfo, int orderNumber)
		{
			// Module and Status fall back to empty strings when their string form is null.
			Module = documentInfo.Module.ToStringValue() ?? "";
			SentOrReceiveDate = documentInfo.CreationDate;
			CompanyName = documentInfo.CompanyName;
			FileName = documentInfo.FileName;
			var name = documentInfo.PeriodName;
			// The period suffix is added only when a period name is set.
			var period = !string.IsNullOrEmpty(name) 
				? ", период: " + name
				: string.Empty;
			// The year is added as ", <year> год" only when it is present and longer than one
			// character; a single-digit value such as 0 is dropped.
			var year = !documentInfo.Year.HasValue || documentInfo.Year.ToString().Length <= 1
				? string.Empty
				: ", " + documentInfo.Year + " год";
			Description = documentInfo.Description + period + year;
			DepartmentCode = documentInfo.DepartmentCode;
			Status = documentInfo.Status.ToStringValue() ?? "";
			CorrectNumber = documentInfo.CorrectNumber;
			OrderNumber = orderNumber;
		}
	}
}
