/*
 * Handles the reporting-company selection event by storing the selected company as a module
 * environment parameter under the reporting-company key.
 */
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Tax.Module.Constants;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Tax.Module.EventHandlers
{
    /// <summary>
    /// Keeps the company chosen for reporting in the module environment.
    /// </summary>
    internal class CompanyForReportingSelectedEventHandler : IPracticesEventHandler<CompanyForReportingSelectedEventArg>
    {
        private readonly ITaxModuleEnvironment _moduleEnvironment;

        public CompanyForReportingSelectedEventHandler(ITaxModuleEnvironment moduleEnvironment)
        {
            _moduleEnvironment = moduleEnvironment;
        }

        public void Handle(CompanyForReportingSelectedEventArg arg)
        {
            // An event that carries no company is skipped, so the environment is left unchanged.
            if (arg.ReportingCompany.IsNull())
            {
                return;
            }

            _moduleEnvironment.AddParameter(ModuleEnvironmentParams.ReportingCompany, arg.ReportingCompany);
        }
    }
}
