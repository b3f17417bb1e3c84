/*
 * Stores the company chosen for reporting in the module environment under the ReportingCompany
 * parameter key, so other module code can read it there; a null company returns early and leaves
 * any stored value as it was.
 */
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Utility.Prism;
using LANBEREL.Utility.Extensions;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Fsgs.Module.EventHandlers
{
	public class CompanyForReportingSelectedEventHandler : IPracticesEventHandler<CompanyForReportingSelectedEventArg>
	{
		private IFsgsModuleEnvironment _moduleEnvironment;

		public CompanyForReportingSelectedEventHandler(IFsgsModuleEnvironment moduleEnvironment)
		{
			_moduleEnvironment = moduleEnvironment;
		}

		public void Handle(CompanyForReportingSelectedEventArg arg)
		{
			if (arg.ReportingCompany.IsNull())
			{
				return;
			}
			_moduleEnvironment.AddParameter(Constants.ModuleEnvironmentParams.ReportingCompany, arg.ReportingCompany);
		}
	}
}
