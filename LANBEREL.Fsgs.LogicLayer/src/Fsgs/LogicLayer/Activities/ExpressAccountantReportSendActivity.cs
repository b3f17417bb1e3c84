/*
 * Specialises the express send activity for accountant reports: the constructor passes every
 * dependency except the document to the base class and keeps the document here. When the base
 * class asks for an exchange through CreateExchange, the document is reloaded with attachments,
 * content and signatures inside a read-committed scope. The creation manager then builds an
 * accountant exchange from that fresh copy and the connection.
 */
using System;
using System.Reflection.Emit;
using System.Security.Cryptography.X509Certificates;
using TORDALOR.Crypto;
using TORDALOR.FSGS.LogicLayer.Interfaces;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.DAL.Includes;
using LANBEREL.Fsgs.LogicLayer.Constants;
using LANBEREL.Fsgs.LogicLayer.Entities;
using LANBEREL.Fsgs.LogicLayer.Entities.Exchange;
using LANBEREL.Fsgs.LogicLayer.ReportingStatistic;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.Repository.Enums;
using LANBEREL.Infrastructure.DAL.MailLock;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Repository.Activities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Fsgs;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Fsgs.LogicLayer.Activities
{
	/// <summary>
	/// Only CreateExchange is overridden; the connection, creation manager, DAL facade and
	/// unit-of-work service it uses are fields inherited from the base class.
	/// </summary>
	public class ExpressAccountantReportSendActivity : AbstractExpressSendActivity
    {
		#region Поля
		/// <summary>
		/// Not readonly, because CreateExchange replaces it with the reloaded instance.
		/// </summary>
		private IDocument _document;
		#endregion

		public ExpressAccountantReportSendActivity(IDocument document,
			IConnection connection, IExchangeCreationManager creationManager, IFsgsDalFacade dalFacade,
			IFsgsUoWService uowService, IPackageService packageService, IMimeBuildService mimeBuildService,
			IClientsRepository clientsRepository, IExchangeStatusService statusService, IFsgsSettingsService settingsService,
			IMailExchangeLockRepository mailLockService, IRegisterSessionService registerSessionService,
			Microsoft.Practices.Prism.Logging.ILoggerFacade logger, IFsgsReportingStatisticRepository reportingStatistic,
			Func<Func<bool>, IActivity> getSyncActivity, IActivity certicateUpdateActivity, 
			ICheckNeedRereleaseCertificate checkNeedRereleaseCertificate,
			IActivity updateConnectionActivity, IActivity checkExistPaidPackagesActivity,
			IActivity checkBlockedDepartmentActivity,
			IUserHistoryService userHistoryService)
			: base(connection, creationManager, dalFacade, uowService, packageService, mimeBuildService,
			clientsRepository, statusService, settingsService, mailLockService, registerSessionService,
			logger, reportingStatistic, getSyncActivity, certicateUpdateActivity, checkNeedRereleaseCertificate, updateConnectionActivity,
			checkExistPaidPackagesActivity, checkBlockedDepartmentActivity, userHistoryService)
        {
			// Stored as given; it is neither reloaded nor used until CreateExchange runs.
			_document = document;   
        }        

		/// <summary>
		/// The document is reloaded with attachments, content and signatures before the exchange is
		/// built, so the exchange sees the stored state and not the copy passed to the constructor.
		/// </summary>
		protected override IDocumentExchange CreateExchange()
		{
			// The scope is never committed; it only frames the read and is disposed before the
			// exchange is created.
			using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadCommitted))
			{
				IDocumentIncludesSet include = _dalFacade.Includes.DocumentIncludesSet;
				// Each With adds one more part to load, so a single reload brings attachments,
				// content and signatures together.
				IInclude<IDocument> includes = include.LoadAttachments.With(include.LoadContent).With(include.LoadSignatures);
				// The field is replaced with the reloaded instance, so later use in this activity
				// works on the fresh copy.
				_document = _dalFacade.Repositories.DocumentRepository.Reload(_document, includes);
			}
			// Runs after the scope is disposed, using the reloaded document and the connection
			// held by the base class.
			return _creationManager.CreateAccountantExchange(_connection, _document);
		}
    }
}
