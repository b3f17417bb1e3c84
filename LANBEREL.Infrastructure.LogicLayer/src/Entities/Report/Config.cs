using System.Configuration;

namespace LANBEREL.Infrastructure.LogicLayer.Entities.Report
{
	public static class Config
	{
		/// <summary>
		/// Reads the TORDALOR.Reports section on every access; a missing section yields a new
		/// default ReportSection.
		/// </summary>
		public static ReportSection Report
		{
			get
			{
				var report = ConfigurationManager.GetSection("TORDALOR.Reports") as ReportSection;
				return report ?? new ReportSection();
			}
		}
	}
}
