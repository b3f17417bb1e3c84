/*
 * Processes incoming mail for every connection that can exchange mail, either across all companies
 * or for one company set by ForCompany. Connections are loaded in one unit of work. Each one is
 * then handled by a MailProcessActivity in a unit of work of its own that is committed after its
 * run, so a failure on one connection is reported and does not stop the others.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.LogicLayer.Entities.Message.MessageHandling;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using Activity = LANBEREL.Repository.Activities.Activity;
using IActivity = LANBEREL.Repository.Activities.IActivity;

namespace LANBEREL.Pfr.LogicLayer.Activities
{
    /// <summary>
    /// Активити для обработки входящей почты компаний
    /// </summary>
    public class ProcessAllMailActivity : Activity, IForCompanyActivity
    {
        protected IPfrDalFacade _dalFacade;
        protected IPfrUoWService _uowService;
        protected IMessageHandleService _messagehandleService;        
        private ICompany _company;
        private IActivity _serverSettingsCertActivities;

        public ProcessAllMailActivity(IPfrDalFacade dalFacade, IPfrUoWService uowService,
            IMessageHandleService messagehandleService, IActivity serverSettingsCertActivities)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _messagehandleService = messagehandleService;
            _serverSettingsCertActivities = serverSettingsCertActivities;
        }

        public void ForCompany(ICompany company)
        {
            // The company stays set for all later runs of this instance; nothing here returns it
            // to the all-companies mode.
            _company = company;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            List<IConnection> connections = new List<IConnection>();
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiredNew))
            {
                // Without a company, only available connections of non-archive companies are
                // queried. With a company, all of that company's connections are taken, with no
                // availability filter.
                connections = 
                    _company.IsNull()
                    ? _dalFacade.Repositories.ConnectionRepository.Query(new PfrConnectionQueryParam { ForArchiveCompany = false, IsAvailable = true }).ToList()
                    : _dalFacade.Repositories.ConnectionRepository.Query(new PfrConnectionQueryParam { CompanyIdentifier = _company.Identifier }).ToList();
            }
            

            // The CanExchangeMail filter runs in memory on the list loaded above, after its scope
            // has been disposed.
            foreach (IConnection conn in connections.Where(c => c.CanExchangeMail))
            {
                try
                {
                    using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiredNew))
                    {
                        var processActivity = new MailProcessActivity(conn, _dalFacade, _messagehandleService, _serverSettingsCertActivities);
                        processActivity.Run(progress);
                        // A throw from Run skips this Commit, so that connection's work is not
                        // committed while the loop carries on to the next connection.
                        scope.Commit();
                    }
                }
                catch (Exception exc)
                {
                    progress.ReportError(exc);
                }
            }
        }
    }
}
