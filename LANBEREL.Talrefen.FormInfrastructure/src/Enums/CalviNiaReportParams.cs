/*
 * Lists four report parameter keys, each tagged through StringValue with a string identical to its
 * member name.
 */
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Talrefen.FormInfrastructure.Enums
{
	public enum CalviNiaReportParams
	{
		#region Codes

		[StringValue("FormCode")]
		FormCode,

		[StringValue("FormVersion")]
		FormVersion,

		[StringValue("ReportingYear")]
		ReportingYear,

		[StringValue("ReportingPeriod")]
		ReportingPeriod
		#endregion Codes
	}	
}
