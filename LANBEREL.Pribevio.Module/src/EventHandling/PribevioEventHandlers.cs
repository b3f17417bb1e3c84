/*
 * Four handlers answer events raised elsewhere in the application, each on this module's behalf
 * only. The mail handler checks storage for an available connection of the event's company; if one
 * exists, it passes three exchange activities back through the event's callback. The removal
 * handler appends one activity to the given collection, and the form handler fills the existence
 * flag. The navigation handler stores the chosen company in the module environment before
 * switching a region to the request view. The handlers share no state besides their injected
 * services.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.LogicLayer.Activities;
using LANBEREL.Pribevio.Module.Constants;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Pribevio.Module.EventHandling
{
    /// <summary>
    /// Adds the fund mail exchange activities for a company that has an available connection.
    /// </summary>
    public sealed class MailActivityRequestHandler : IPracticesEventHandler<MailActivityRequestEvent>
    {
        private readonly IPribevioActivitiesSet _activities;
        private readonly IPribevioUoWService _uowService;
        private readonly IPribevioDalFacade _dalFacade;

        public MailActivityRequestHandler(IPribevioActivitiesSet activities, IPribevioUoWService uowService, IPribevioDalFacade dalFacade)
        {
            _activities = activities;
            _uowService = uowService;
            _dalFacade = dalFacade;
        }

        public void Handle(MailActivityRequestEvent mailEvent)
        {
            bool hasConnection;
            // The readonly scope covers only the existence query; the callback below runs after
            // the scope is closed.
            using (_uowService.GetReadonlyScope())
            {
                // Counts only connections marked available, and only for the one company of the
                // event; no such connection means no activities are added.
                hasConnection = _dalFacade.Repositories.ConnectionRepository.QueryExists(new PribevioConnectionQueryParam
                {
                    IsAvailable = true,
                    CompanyIdentifiers = new[] { mailEvent.Company.Identifier }
                });
            }

            if (hasConnection)
            {
                // The three activities are handed over in this order: receive sync, mail receive
                // and send, send sync.
                mailEvent.AddActivities.Invoke(new List<IForCompanyActivity>
                {
                    _activities.GetReportingReceiveSyncActivity(),
                    _activities.GetMailReceiveAndSendActivity(),
                    _activities.GetReportingSendSyncActivity()
                });
            }
        }
    }

    /// <summary>
    /// Обработчик удаления компаний: добавляет активность удаления данных ФСС.
    /// </summary>
    internal sealed class RemoveCompanyEventHandler : IPracticesEventHandler<ICollection<IForCompanyActivity>>
    {
        private readonly IPribevioActivitiesSet _activitiesSet;

        public RemoveCompanyEventHandler(IPribevioActivitiesSet activitiesSet)
        {
            _activitiesSet = activitiesSet;
        }

        public void Handle(ICollection<IForCompanyActivity> arg)
        {
            // Appends exactly one activity per call; calling twice with the same collection adds
            // it twice.
            arg.Add(_activitiesSet.GetRemoveCompanyDataActivity());
        }
    }

    /// <summary>
    /// Answers whether a fund form can be created by the company; other modules' requests are left alone.
    /// </summary>
    public class FormExistEventHandler : IPracticesEventHandler<FormExistEventArg>
    {
        private readonly IPribevioCompanyFormsRepository _formInfoRepository;

        public FormExistEventHandler(IPribevioCompanyFormsRepository formInfoRepository)
        {
            _formInfoRepository = formInfoRepository;
        }

        public void Handle(FormExistEventArg arg)
        {
            // Requests for other modules leave IsFormExist untouched so their own handlers can set
            // it; here it becomes true only if a form creatable by the company has the requested
            // identifier.
            if (arg.Module == ModuleType.Pribevio)
                arg.IsFormExist = _formInfoRepository.GetInfosForCreatingByCompany(arg.Company).Any(r => r.Identifier == arg.ReportIdentifier);
        }
    }

    /// <summary>
    /// Opens the information request form for the company chosen on the preparation screen.
    /// </summary>
    public class ModuleForVerifyRequestSelectedHandler : IPracticesEventHandler<ModuleForVerifyRequestSelectedEventArg>
    {
        private readonly IRegionManager _regionManager;
        private readonly IPribevioModuleEnvironment _moduleEnvironment;

        public ModuleForVerifyRequestSelectedHandler(IRegionManager regionManager, IPribevioModuleEnvironment moduleEnvironment)
        {
            _regionManager = regionManager;
            _moduleEnvironment = moduleEnvironment;
        }

        public void Handle(ModuleForVerifyRequestSelectedEventArg parametr)
        {
            // Requests for other modules, or requests without a company, end here with nothing
            // stored or navigated.
            if (parametr.RequesrModule != ModuleType.Pribevio || parametr.ReportingCompany.IsNull())
                return;
            // Stored first: the target view reads the company from the module environment.
            _moduleEnvironment.AddParameter(ModuleEnvironmentParams.ReportingCompany, parametr.ReportingCompany);
            _regionManager.RequestNavigate("inf:VerificationRequestCreationRegion", ViewNames.PribevioInfoRequestParamsView);
        }
    }
}
