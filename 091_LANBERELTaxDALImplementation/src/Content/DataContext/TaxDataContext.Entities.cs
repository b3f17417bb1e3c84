namespace LANBEREL.Tax.DAL.Implementation.Content.DataContext
{
	internal class Company {}
	internal class SyncInfo {}
	internal class AsAttachProperty {}
	internal class ReportingData {}
	internal class DisabledReporting {}
	internal class DisabledColumns {}
	internal class ReportTemplate {}
	internal class CompanyUser {}
	internal class User {}
}
