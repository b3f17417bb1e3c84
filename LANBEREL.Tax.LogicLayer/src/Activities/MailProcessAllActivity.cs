/*
 * Runs mail processing for unprocessed messages across several connections, with one
 * MailProcessActivity per connection. InnerRun first loads the connections in one unit-of-work
 * scope, using the company set through ForCompany if there is one. It then runs a child activity
 * for each connection that can exchange mail, sharing the same progress report. A failure in one
 * connection's child is reported, and the loop goes on to the next connection.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.MailLock;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.UnitOfWork;
using TORDALOR.Utility.Misc;
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.LogicLayer.Activities
{
	public class MailProcessAllActivity : Activity, IForCompanyActivity
	{
		#region Protected Properties
		protected ITransportLayerFacade _repositoryFacade;
		protected IMailExchangeLockRepository _mailExchangeLockService;
		protected ITaxUoWService _uowService;
		protected ITaxDalFacade _dalFacade;
		protected ITaxReportingStatisticRepository _reportingStatistic;
		/// <summary>
		/// Set only by ForCompany, which must be called before Run to narrow the connections.
		/// </summary>
		private ICompany _company;
		protected IEventAggregator _eventAggregator;
		protected IApplicationState _appState;
		#endregion

		private readonly ILoggerFacade _logger;

		public MailProcessAllActivity(
			ITransportLayerFacade repositoryFacade,
			IMailExchangeLockRepository mailLockService,
			ITaxUoWService uoWService,
			ITaxDalFacade dalFacade,
			ITaxReportingStatisticRepository reportingStatistic,
			IEventAggregator eventAggregator,
			IApplicationState appState,
			ILoggerFacade logger)
		{
			_repositoryFacade = repositoryFacade;
			_uowService = uoWService;
			_mailExchangeLockService = mailLockService;
			_dalFacade = dalFacade;
			_reportingStatistic = reportingStatistic;
			_eventAggregator = eventAggregator;
			_appState = appState;
			_logger = logger;
		}

		public void ForCompany(ICompany company)
		{
			_company = company;
		}

		protected override void InnerRun(IProgressReport progress)
		{
			IEnumerable<IConnection> conns = new List<IConnection>();
			using (_uowService.GetScope())
			{
				// Without a company, the connections loaded are those that are available, not for
				// an archive company and not represented.
				if (_company.IsNull())
				{
					conns = _dalFacade.Repositories.ConnectionRepository.Query(new ConnectionQueryParam
					{
						ForArchiveCompany = false,
						IsAvailable = true,
						IsRepresented = false
					}).ToList();
				}
				else
				{
					// The query uses RepresentedBy's identifier when the company has one, so a
					// represented company resolves to its representative's connections.
					var companyIdentifier = _company.RepresentedBy.IsNull() ? _company.Identifier : _company.RepresentedBy.Identifier;

					conns = _dalFacade.Repositories.ConnectionRepository.Query(new ConnectionQueryParam { CompanyIdentifiers = new[] { companyIdentifier } }).ToList();
				}
			}
			// ToList has already run the queries, so this filter works after the scope has closed.
			foreach (var c in conns.Where(c => c.CanExchangeMail))
			{
				try
				{
					// reprocess is false, so each child takes only messages flagged Received; a
					// connection whose lock is busy returns from the child without throwing.
					new MailProcessActivity(_uowService, _repositoryFacade, _dalFacade, _mailExchangeLockService, c, false, true, _reportingStatistic, _eventAggregator, _appState, _logger).Run(progress);
				}
				catch (Exception e)
				{
					progress.ReportError(e);
				}
			}
		}
	}
}
