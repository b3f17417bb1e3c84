/*
 * Stores the company picked for reporting in the module environment under the ReportingCompany
 * key. An event whose company is null is ignored, so whatever company was stored before stays in
 * place.
 */
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Prism;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.Interface.Events;
using DAL_Enums = LANBEREL.Talrefen.DAL.Enums;

namespace LANBEREL.Talrefen.Module.EventHandling
{
	public class CompanyForReportingSelectedEventHandler : IPracticesEventHandler<CompanyForReportingSelectedEventArg>
	{
		private ITalrefenModuleEnvironment _moduleEnvironment;

		public CompanyForReportingSelectedEventHandler(ITalrefenModuleEnvironment moduleEnvironment)
		{
			_moduleEnvironment = moduleEnvironment;
		}

		public void Handle(CompanyForReportingSelectedEventArg arg)
		{
			if (arg.ReportingCompany.IsNull()) { return; }
			_moduleEnvironment.AddParameter(ModuleEnvironmentParams.ReportingCompany, arg.ReportingCompany);
		}
	}
}
