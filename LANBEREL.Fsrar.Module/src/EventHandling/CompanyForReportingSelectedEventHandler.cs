/*
 * Stores the company chosen for reporting in the module environment under the ReportingCompany
 * key; a null company leaves any earlier value in place.
 */
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Fsrar.Module.EventHandling
{
    sealed class CompanyForReportingSelectedEventHandler: IPracticesEventHandler<CompanyForReportingSelectedEventArg>
    {
        IFsrarModuleEnvironment _moduleEnvironment;
        public CompanyForReportingSelectedEventHandler(IFsrarModuleEnvironment moduleEnvironment)
        {
            _moduleEnvironment = moduleEnvironment;
        }

        public void Handle(CompanyForReportingSelectedEventArg arg)
        {
            // The null check means clearing the selection never overwrites the stored company.
            if (arg.ReportingCompany != null)
                _moduleEnvironment.AddParameter(ModuleEnvironmentParams.ReportingCompany, arg.ReportingCompany);
        }
    }
}
