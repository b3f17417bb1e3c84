/*
 * Supplies the FSGS activities for a company's mail run. Inside a read-only scope it checks
 * whether the company has any available connection. Only then does it build four activities and
 * hand them to the event's AddActivities callback in a fixed order: company name, reporting
 * receive sync, mail receive and send, reporting send sync.
 */
using System.Collections.Generic;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Activities;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Utility.Prism;
using LANBEREL.Infrastructure.Interface.Events;

namespace LANBEREL.Fsgs.Module.EventHandlers
{
    public sealed class MailActivityRequestHandler : IPracticesEventHandler<MailActivityRequestEvent>
    {
        private readonly IFsgsActivitiesSet _fsgsActivities;
        private readonly IFsgsUoWService _uowService;
        private readonly IFsgsDalFacade _dalFacade;

        public MailActivityRequestHandler(IFsgsActivitiesSet fsgsActivities, IFsgsUoWService uowService, IFsgsDalFacade dalFacade)
        {
            _fsgsActivities = fsgsActivities;
            _uowService = uowService;
            _dalFacade = dalFacade;
        }

        #region Implementation of IPracticesEventHandler<MailActivityRequestEvent>

        public void Handle(MailActivityRequestEvent mailEvent)
        {
            bool hasReporting = false;
            // The scope is read-only since nothing is written here; mailEvent.Company is
            // dereferenced without a null check.
            using (_uowService.GetReadonlyScope())
            {
                FsgsConnectionQueryParam query = new FsgsConnectionQueryParam() 
                { 
                    IsAvailable = true, 
                    CompanyIdentifiers = new[] { mailEvent.Company.Identifier } 
                };
                hasReporting = _dalFacade.Repositories.ConnectionRepository.QueryExists(query);
            }

            if (hasReporting)
            {
                // List order is the order given to AddActivities, placing reporting receive before
                // the mail exchange and reporting send after it.
                List<IForCompanyActivity> activities = new List<IForCompanyActivity>();
                IForCompanyActivity companyNameActivity = _fsgsActivities.GetCompanyNameActivity();
                activities.Add(companyNameActivity);
                IForCompanyActivity reportingReceiveActivity = _fsgsActivities.GetReportingReceiveSyncActivity();
                activities.Add(reportingReceiveActivity);
                IForCompanyActivity mailActivity = _fsgsActivities.GetMailReceiveAndSendActivity();
                activities.Add(mailActivity);
                IForCompanyActivity reportingSendActivity = _fsgsActivities.GetReportingSendSyncActivity();
                activities.Add(reportingSendActivity);
                // Without an available connection AddActivities is never invoked, so the event
                // gets no FSGS activities.
                mailEvent.AddActivities.Invoke(activities);
            }

        }

        #endregion
    }
}
