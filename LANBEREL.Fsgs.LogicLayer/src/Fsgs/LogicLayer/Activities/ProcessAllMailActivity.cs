/*
 * The run loads connections inside a suppressed unit of work and keeps those that can exchange
 * mail, checking this in memory. It then runs a fresh per-connection processing activity for each
 * one, one after another. A company given through ForCompany narrows the query to that company.
 * The company stays stored for later runs until it is replaced.
 */
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.LogicLayer.Entities;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Extensions;
using LANBEREL.UnitOfWork;
using LANBEREL.Fsgs.LogicLayer.Entities.ProcessingItem;

namespace LANBEREL.Fsgs.LogicLayer.Activities
{
	/// <summary>
	/// Processes received mail for every connection allowed to exchange it. Without ForCompany, it
	/// covers all available non-archive connections.
	/// </summary>
	public sealed class ProcessAllMailActivity : Activity, IForCompanyActivity
	{
        private IFsgsDalFacade _dalFacade;
	    private IFsgsUoWService _uowService;
	    private IMessageHandleService _messageHandleService;

        private ICompany _company;

        public ProcessAllMailActivity(IFsgsDalFacade dalFacade, IFsgsUoWService uowService, IMessageHandleService messageHandleService)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _messageHandleService = messageHandleService;
        }

        /// <summary>
        /// Passing null returns later runs to the all-connections query.
        /// </summary>
        public void ForCompany(ICompany company)
        {
            _company = company;
        }
        
        protected override void InnerRun(IProgressReport progress)
        {
            IList<IConnection> connections = new List<IConnection>();

            using (_uowService.GetScope(participationMode: UnitOfWorkScopeTransactionOptions.Suppress))
            {
                if (_company.IsNull())
                {
                    var connectionsQuery = new FsgsConnectionQueryParam
                    {
                        ForArchiveCompany = false
                        , IsAvailable = true
                    };
                    
                    // ToList loads the results before the scope is disposed, so the loop below
                    // does not query the repository again.
                    connections = _dalFacade.Repositories.ConnectionRepository.Query(connectionsQuery).ToList();
                }
                else
                {
                    // For a specific company, availability and archive state are not filtered.
                    // Only CanExchangeMail is checked, in memory below.
                    connections = _dalFacade.Repositories.ConnectionRepository.Query(new FsgsConnectionQueryParam
                            {
                                CompanyIdentifiers = new[] { _company.Identifier }
                            }).ToList();
                }
            }

            // For example, if the query returns connection A that can exchange mail and connection
            // B that cannot, only A is processed.
            foreach (var connection in connections.Where(c => c.CanExchangeMail))
            {
                // This loop has no try block, so an exception from one connection's processing
                // leaves the loop, and the connections after it are not processed in this run.
                new ProcessMailForConnectionActivity(connection, _dalFacade, _uowService, _messageHandleService).Run(progress);
            }
        }
	}
}
