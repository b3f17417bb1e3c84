/*
 * Creates and stores a new accountant-report document from a file on disk, then builds the view,
 * check, remove and send activities for it. InnerRun fills a new document from the constructor
 * values, copies the file's bytes into it, and saves and commits it in one read-committed
 * unit-of-work scope. Only after that scope closes does it write user history and increment the
 * connection's Dirty counter. The four factory delegates are then called with the saved document
 * to expose the follow-up activities. RefreshActivities rebuilds those activities from a reloaded
 * copy, and both it and GetFormedDocumentIdentifier read _document, so they need a finished run.
 */
using System;
using System.IO;
using LANBEREL.Fsgs.DAL.Includes;
using LANBEREL.Fsgs.LogicLayer.ReportingStatistic;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.Repository.Enums;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Fsgs;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.Services;
using LANBEREL.UnitOfWork;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Facade;

namespace LANBEREL.Fsgs.LogicLayer.Activities
{
	/// <summary>Активность импорта документа Бухгалтерского отчета.</summary>
	internal sealed class AccountantDocImportActivity : Activity, IDocumentImportActivity
	{
		#region Fields

		private readonly IConnection _connection;
		private readonly string _pathToImportingFile;
		private readonly string _documentName;
		private readonly string _fileName;
		private readonly string _period;
		private readonly int _year;
		private readonly string _formName;
		/// <summary>
		/// Set only by InnerRun, so it is null before the first run and GetFormedDocumentIdentifier
		/// would throw on it.
		/// </summary>
		private IDocument _document;
		private readonly IFsgsReportingStatisticRepository _reportingStatistic;
		private readonly IUnitOfWorkService _uowService;
		private readonly IFsgsDalFacade _dalFacade;
		private readonly IFileService _fileService;
		private readonly IWindowsIdentifyService _windowsIdentifyService;
		private readonly IUserHistoryService _userHistoryService;
		/// <summary>
		/// Factories supplied by the creator; they are called on every run and again on every
		/// refresh, each time with the document current at that point.
		/// </summary>
		private readonly Func<IDocument, IDocumentViewActivity> _getViewActivityFunc;
		private readonly Func<IDocument, IDocumentCheckActivity> _getCheckActivityFunc;
		private readonly Func<IDocument, IConnection, IActivity> _getRemoveActivityFunc;
		private readonly Func<IDocument, IConnection, IDocumentSendActivity> _getSendActivityFunc;

		#endregion

		#region Constructors

		public AccountantDocImportActivity(
			IConnection connection,
			string pathToImportingFile,
			string documentName,
			string fileName,
			string period,
			int year,
			string formName,
			IUnitOfWorkService uowService,
			IFsgsDalFacade dalFacade,
			IFsgsReportingStatisticRepository reportingStatistic,
			IFileService fileService,
			IWindowsIdentifyService windowsIdentifyService,
			IUserHistoryService userHistoryService,
			Func<IDocument, IDocumentViewActivity> getViewActivityFunc,
			Func<IDocument, IDocumentCheckActivity> getCheckActivityFunc,
			Func<IDocument, IConnection, IActivity> getRemoveActivityFunc,
			Func<IDocument, IConnection, IDocumentSendActivity> getSendActivityFunc)
		{
			_connection = connection;
			_pathToImportingFile = pathToImportingFile;
			_documentName = documentName;
			_fileName = fileName;
			_period = period;
			_year = year;
			_formName = formName;
			_uowService = uowService;
			_dalFacade = dalFacade;
			_reportingStatistic = reportingStatistic;
			_fileService = fileService;
			_windowsIdentifyService = windowsIdentifyService;
			_userHistoryService = userHistoryService;
			_getViewActivityFunc = getViewActivityFunc;
			_getCheckActivityFunc = getCheckActivityFunc;
			_getRemoveActivityFunc = getRemoveActivityFunc;
			_getSendActivityFunc = getSendActivityFunc;
		}

		#endregion

		#region Implementation of Activity

		protected override void InnerRun(IProgressReport progress)
		{
			progress.ReportProgress(Text.StartImportDocument.SetParams(_documentName));
			// Cleared before any database work, so a run that throws before creation leaves no
			// document from an earlier run.
			_document = null;
			// Creation, field setup, content copy and save share one scope; if the file open, copy
			// or save throws, the scope is disposed without reaching Commit.
			using (IUnitOfWorkScope scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadCommitted))
			{
				_document = _dalFacade.Repositories.DocumentRepository.CreateNew().CreationDate(DateTime.Now)
								  .ForConnection(_connection).Done();
				_document.FileName = _fileName;
				_document.RelatedConnectionIdentifier = _connection.Identifier;
				_document.ContentType = ContentType.Xml;
				_document.Type = DocumentType.AccountantReport;
				_document.Description = _formName;
				_document.PeriodCode = _period;
				_document.Year = _year;
				// Marked dirty to match the Dirty counter incremented after the commit.
				_document.IsDirty = true;
				_document.UserLogin = _windowsIdentifyService.GetCurrentUserLogin();
				using (Stream nativeStream = _fileService.OpenFile(_pathToImportingFile, false))
				{
					// The file's bytes are copied into the document's Content stream before Save,
					// so the saved record carries the content; the source stream is disposed only
					// after the save.
					nativeStream.StreamCopyTo(_document.Content);
					_dalFacade.Repositories.DocumentRepository.Save(_document);
				}
				scope.Commit();
			}
			// History and statistics run outside the scope, so if either throws the document is
			// already committed.
			_userHistoryService.WriteHistory(UserActionType.ImportDoc,
											 "Id={0},FileName={1}".SetParams(_document.Identifier, _document.FileName));
			_reportingStatistic.IncrementCounter(_connection, Enums.CounterType.Dirty);
			// Built from the in-memory document just saved, without a reload.
			ViewActivity = _getViewActivityFunc(_document);
			CheckActivity = _getCheckActivityFunc(_document);
			RemoveActivity = _getRemoveActivityFunc(_document, _connection);
			SendActivity = _getSendActivityFunc(_document, _connection);
			progress.ReportProgress(Text.FinishImportDocument);
		}

		#endregion

		#region IDocumentImportActivity Members

		public IActivity RemoveActivity
		{
			get;
			private set;
		}

		public IDocumentCheckActivity CheckActivity
		{
			get;
			private set;
		}

		public IDocumentViewActivity ViewActivity { get; private set; }

		public IDocumentSendActivity SendActivity { get; private set; }
		/// <summary>
		/// Returns the identifier given to the document when InnerRun created it.
		/// </summary>
		public Guid GetFormedDocumentIdentifier()
		{
			return _document.Identifier;
		}

		/// <summary> Обновляет активности. Необходим чтобы можно было отображать файлы внутри контейнеров.
		/// </summary>
		public void RefreshActivities()
		{
			IDocument doc;
			// A read-only reload in a read-uncommitted scope, so it is never committed; content
			// and signatures are loaded together so the new activities can work with both.
			using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadUncommitted))
			{
				IDocumentIncludesSet includesSet = _dalFacade.Includes.DocumentIncludesSet;
				IInclude<IDocument> include = includesSet.LoadContent.With(includesSet.LoadSignatures);
				// The reloaded copy goes only to the factories; _document keeps pointing to the
				// original object.
				doc = _dalFacade.Repositories.DocumentRepository.Reload(_document, include);
			}
			ViewActivity = _getViewActivityFunc(doc);
			CheckActivity = _getCheckActivityFunc(doc);
			RemoveActivity = _getRemoveActivityFunc(doc, _connection);
			// A send that already completed correctly is not offered again, so SendActivity
			// becomes null and stays null on later refreshes.
			if (SendActivity != null && !SendActivity.IsDocumentSendCorrect)
			{
				SendActivity = _getSendActivityFunc(doc, _connection);
			}
			else
			{
				SendActivity = null;
			}
		}

		#endregion
	}
}
