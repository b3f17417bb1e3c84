using LANBEREL.Pribevio.Module.Constants;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Pribevio.Module.EventHandlers
{
    /// <summary>
    /// Обработчик события выбора организации, для которой формируются отчеты
    /// </summary>
    public class CompanyForReportingSelectedEventHandler : IPracticesEventHandler<CompanyForReportingSelectedEventArg>
    {
        private IPribevioModuleEnvironment _moduleEnvironment;

        public CompanyForReportingSelectedEventHandler(IPribevioModuleEnvironment moduleEnvironment)
        {
            _moduleEnvironment = moduleEnvironment;
        }

        /// <summary>
        /// Обрабатывает событие
        /// </summary>
        /// <param name="arg"></param>
        public void Handle(CompanyForReportingSelectedEventArg arg)
        {
            // A missing company is ignored, so any company already stored in the environment stays
            // in place.
            if (arg.ReportingCompany.IsNull())
                return;

            // Stores the chosen company in the module environment under a shared key for later Pribevio
            // views to read.
            _moduleEnvironment.AddParameter(ModuleEnvironmentParams.ReportingCompany, arg.ReportingCompany);
        }


    }
}
