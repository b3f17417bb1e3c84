/*
 * Stores the company chosen for reporting in the module environment under the ReportingCompany key
 * whenever that event arrives. When IsNull reports the company missing, the handler returns early
 * and leaves the environment untouched.
 */
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Prism;
using LANBEREL.CalviNia.DAL.Entities;

namespace LANBEREL.CalviNia.Module.EventHandling
{
    public class CompanyForReportingSelectedEventHandler :
        IPracticesEventHandler<CompanyForReportingSelectedEventArg>
    {
        private ICalviNiaModuleEnvironment _moduleEnvironment;

        public CompanyForReportingSelectedEventHandler(ICalviNiaModuleEnvironment moduleEnvironment)
        {
            _moduleEnvironment = moduleEnvironment;
        }

        public void Handle(CompanyForReportingSelectedEventArg arg)
        {
            if (arg.ReportingCompany.IsNull())
                return;
            _moduleEnvironment.AddParameter(ModuleEnvironmentParams.ReportingCompany, arg.ReportingCompany);
        }
    }
}
