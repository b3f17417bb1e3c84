/*
 * Runs mail processing for every mail-capable connection, either of one company or of all active
 * ones. InnerRun loads the connections inside a read-only unit-of-work scope. Outside that scope
 * it creates a new MailProcessActivity for each connection, passes it every service this class
 * holds, and runs it with the shared progress report. A failure on one connection is reported and
 * the loop moves on to the next. A halt stops the loop before the next connection starts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Utility.Extensions;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.LogicLayer.Package;
using LANBEREL.Edo.LogicLayer.ReportingStatistic;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.MailLock;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Edo.DAL.Specifications;

namespace LANBEREL.Edo.LogicLayer.Mail
{
	class ProcessAllMailActivity : Activity, IForCompanyActivity
	{
		private IEdoDalFacade _dalFacade;
		private IEdoUoWService _uowService;
		private IMailExchangeLockRepository _mailLockSvc;
		private IPackagingService _packagingService;
		private IEdoReportingStatisticRepository _reportingStatistic;
		private IEdoSettingsService _settingsSvc;
		private IWcfFactory _wcfFactory;
		private ICompany _company;
		private IInfrastructureUoWService _uowInfrastructureService;
		private IUpdateLockRepository _updateLockRepository;
		private readonly IEventAggregator _eventAggregator;
		private readonly ICounterAgentWcfService _contractorsService;

		public ProcessAllMailActivity(IMailExchangeLockRepository mailLockSvc,
			IEdoDalFacade dalFacade,
			IEdoUoWService uowService,
			IPackagingService packagingService,
			IEdoReportingStatisticRepository reportingStatistic,
			IEdoSettingsService settingsSvc,
			IWcfFactory wcfFactory,
			IInfrastructureUoWService uowInfrastructureService,
			IUpdateLockRepository updateLockRepository,
			IEventAggregator eventAggregator,
			ICounterAgentWcfService contractorsService)
		{
			// Every constructor argument except reportingStatistic must be non-null. That one is
			// stored as given.
			dalFacade.ThrowIfNull();
			uowService.ThrowIfNull();
			mailLockSvc.ThrowIfNull();
			packagingService.ThrowIfNull();
			settingsSvc.ThrowIfNull();
			wcfFactory.ThrowIfNull();
			uowInfrastructureService.ThrowIfNull();
			updateLockRepository.ThrowIfNull();
			eventAggregator.ThrowIfNull();
			contractorsService.ThrowIfNull();
			this._dalFacade = dalFacade;
			this._uowService = uowService;
			this._mailLockSvc = mailLockSvc;
			this._packagingService = packagingService;
			this._reportingStatistic = reportingStatistic;
			this._settingsSvc = settingsSvc;
			this._wcfFactory = wcfFactory;
			this._uowInfrastructureService = uowInfrastructureService;
			this._updateLockRepository = updateLockRepository;
			this._eventAggregator = eventAggregator;
			_contractorsService = contractorsService;
		}
		/// <summary>
		/// Leaving the company unset, or passing null, makes InnerRun select all connections that
		/// are not archived and are available.
		/// </summary>
		public void ForCompany (ICompany company)
		{
			_company = company;
		}
		protected override void InnerRun(IProgressReport progress)
		{

			List<IConnection> connections = new List<IConnection>();
			// The scope covers only the query and ToList. The connection list is therefore fully
			// loaded before the scope is disposed, and the per-connection work runs outside it.
			using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadOnlyNotWrap))
			{
				// With no company, the query asks for connections that are not archived and are
				// available. With a company, it filters only by that company's Identifier and sets
				// no archive or availability condition.
				if (_company.IsNull())
				{
					var query = new EdoConnectionQueryParam()
					{
						IsArchive = false,
						IsAvailable = true,
					};
					connections = _dalFacade.Repositories.ConnectionRepository.Query(query).ToList();
				}
				else
				{
					connections = _dalFacade.Repositories.ConnectionRepository.Query(new EdoConnectionQueryParam() { CompanyIdentifiers = new Guid[] { _company.Identifier } }).ToList();
				}

			}
			// CanExchangeMail is filtered in memory after loading. Connections without it are
			// skipped silently, with no progress message.
			foreach (var connection in connections.Where(c => c.CanExchangeMail == true))
			{
				// The halt flag is checked only between connections. A MailProcessActivity that is
				// already running is not interrupted from here.
				if (IsHalted == true)
				{
					return;
				}
				try
				{
					new MailProcessActivity(connection,
						_mailLockSvc,
						_dalFacade,
						_uowService,
						_packagingService,
						_reportingStatistic,
						_settingsSvc,
						_wcfFactory,
						_uowInfrastructureService,
						_updateLockRepository,
						_eventAggregator,
						_contractorsService).Run(progress);
				}
				catch (Exception ex)
				{
					// Catching every exception per connection keeps one failed connection from
					// aborting the rest. The error goes to the progress report and is not
					// rethrown.
					progress.ReportError(ex);
				}
			}
		}
	}
}
