using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Pfr.Module.Constants;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Pfr.Module.EventHandling
{
    /// <summary>
    /// Запоминает выбранную для отчетности компанию в окружении модуля
    /// </summary>
    public class CompanyForReportingSelectedEventHandler : IPracticesEventHandler<CompanyForReportingSelectedEventArg>
    {
        /// <summary>
        /// Окружение <see cref="IPfrModuleEnvironment"/>
        /// </summary>
        private IPfrModuleEnvironment _moduleEnvironment = null;

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="moduleEnvironment"></param>
        public CompanyForReportingSelectedEventHandler(IPfrModuleEnvironment moduleEnvironment)
        {
            _moduleEnvironment = moduleEnvironment;
        }

        /// <summary>
        /// Добавляет выбранную компанию в параметры окружения модуля
        /// </summary>
        /// <param name="arg"></param>
        public void Handle(CompanyForReportingSelectedEventArg arg)
        {
            // Without a company there is nothing to store, so an earlier stored company stays in
            // place.
            if (arg.ReportingCompany.IsNull()) { return; }
            // Later readers of the module environment get this company under the ReportingCompany
            // key.
            _moduleEnvironment.AddParameter(ModuleEnvironmentParams.ReportingCompany, arg.ReportingCompany);
        }

    }

}
