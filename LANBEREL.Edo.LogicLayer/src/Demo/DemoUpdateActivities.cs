/*
 * Stands in for the update activities when no update can be fetched. The abstract base places
 * every activity in the CertAndSettings group, and its run sets the update count to zero and
 * reports one no-updates message. Each concrete class only chooses the request name it passes to
 * the base. The connection-settings activity also records the company it is given through
 * ForCompany. The DAL facade and unit-of-work service are kept in protected fields for subclasses.
 */
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.LogicLayer.Update;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Activities.Enums;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;

namespace TORDALOR.EDO.LogicLayer.Demo.Update
{
    /// <summary>
    /// Demo updates: there is no operator server in demo mode, so no update is found.
    /// </summary>
    public abstract class DemoUpdateActivity : UpdateActivity
    {
        protected readonly IEdoDalFacade _dalFacade;
        protected readonly IEdoUoWService _uowService;

        protected DemoUpdateActivity(string name, UpdateMode mode, UpdateRequestNames requestName, IEdoDalFacade dalFacade, IEdoUoWService uowService)
            : base(name, mode, UpdateActivityGroupName.CertAndSettings, requestName)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            // Reset on every run, so the count read after any run of a demo activity is zero.
            UpdatesCount = 0;
            // A null progress reporter is allowed; the message is then skipped.
            progress?.ReportProgress("Обновлений нет");
        }
    }

    public class UpdateConnectionSettingsDemoActivity : DemoUpdateActivity, IUpdateForCompanyActivity
    {
        public UpdateConnectionSettingsDemoActivity(string name, UpdateMode mode, IEdoDalFacade dalFacade, IEdoUoWService uowService)
            : base(name, mode, UpdateRequestNames.UpdateConnectionSettingsActivity, dalFacade, uowService)
        {
        }

        /// <summary>
        /// Set only through ForCompany and null until it is called; the demo run does not read it.
        /// </summary>
        public ICompany Company { get; private set; }

        public void ForCompany(ICompany company)
        {
            Company = company;
        }
    }

    public class UpdateSpecopSettingsDemoActivity : DemoUpdateActivity
    {
        public UpdateSpecopSettingsDemoActivity(string name, UpdateMode mode, IEdoDalFacade dalFacade, IEdoUoWService uowService)
            : base(name, mode, UpdateRequestNames.UpdateSpecopSettingsActivity, dalFacade, uowService)
        {
        }
    }

    public class UpdateContrPartiesDemoActivity : DemoUpdateActivity
    {
        public UpdateContrPartiesDemoActivity(string name, UpdateMode mode, IEdoDalFacade dalFacade, IEdoUoWService uowService)
            : base(name, mode, UpdateRequestNames.UpdateContractingParty, dalFacade, uowService)
        {
        }
    }
}
