/*
 * Decides whether a chosen file can be imported as an accountant report and, if so, prepares the
 * AccountantDocImportActivity that will import it. SetImporInfo must be called before running,
 * since InnerRun parses the file at _pathToFile. The file is rejected when its KND is not in the
 * accountant list, when no available connection matches its company INN, or when a dirty document
 * with the same normalized name already exists for that connection. Each rejection sets
 * ImportDescription and leaves CanImport false. On success CompanyName is filled, CanImport set,
 * and this activity's services and factories are passed on to the new import activity. Exceptions
 * become ImportDescription instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Repositories;
using LANBEREL.Fsgs.LogicLayer.Constants;
using LANBEREL.Fsgs.LogicLayer.Entities.DocumentExchangeFile;
using LANBEREL.Fsgs.LogicLayer.ReportingStatistic;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Fsgs;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.Services;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Fsgs.LogicLayer.Activities
{
	/// <summary>Активность проверки возможности импорта бухгалтерского отчета.</summary>
	public sealed class CanAccountantDocImportActivity : Activity, ICanDocImportActivity<string>
	{
		#region Fields

		private string _pathToFile;
		private Func<string, bool> _showConfirmFunc;
		private readonly IFsgsDalFacade _dalFacade;
		private readonly IFsgsUoWService _uowService;
		private readonly IFsgsReportingStatisticRepository _reportingStatistic;
		private readonly IFileService _fileService;
		private readonly IWindowsIdentifyService _windowsIdentifyService;
		private readonly IUserHistoryService _userHistoryService;
		private readonly Func<IDocument, IDocumentViewActivity> _getViewActivityFunc;
		private readonly Func<IDocument, IDocumentCheckActivity> _getCheckActivityFunc;
		private readonly Func<IDocument, IConnection, IActivity> _getRemoveActivityFunc;
		private readonly Func<IDocument, IConnection, IDocumentSendActivity> _getSendActivityFunc;

		#endregion

		#region Constructors

		public CanAccountantDocImportActivity(
			IFsgsDalFacade dalFacade,
			IFsgsUoWService uowService,
			IFsgsReportingStatisticRepository reportingStatistic, 			
			IFileService fileService,
			IWindowsIdentifyService windowsIdentifyService,
			IUserHistoryService userHistoryService,
			Func<IDocument, IDocumentViewActivity> getViewActivityFunc,
			Func<IDocument, IDocumentCheckActivity> getCheckActivityFunc,
			Func<IDocument, IConnection, IActivity> getRemoveActivityFunc,
			Func<IDocument, IConnection, IDocumentSendActivity> getSendActivityFunc)
		{
			_dalFacade = dalFacade;
			_uowService = uowService;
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


		#region ICanDocImportActivity<string> Members

		/// <summary> Можно ли импортировать документ. </summary>
		public bool CanImport
		{
			get; set;
		}

		/// <summary> Наименование компании. </summary>
		public string CompanyName
		{
			get; set;
		}

		public ModuleType ModuleType
		{
			get { return ModuleType.Fsgs; }
		}

		/// <summary> Сообщение, если импортировать нельзя. </summary>
		public string ImportDescription
		{
			get; set;
		}

		

		/// <summary> Активность выполнения импорта. </summary>
		public IDocumentImportActivity ImportActivity
		{
			get; set;
		}

		public string DocumentName
		{
			get; set;
		}

		public string FormName
		{
			get; set;
		}

		/// <summary> Задает информацию для импорта. </summary>
		/// <param name="pathToFile">Путь к импортируемому файлу.</param>
		public void SetImporInfo(string pathToFile)
		{
			_pathToFile = pathToFile;
		}

		public void SetShowConfirm(Func<string, bool> showConfirmFunc)
		{
			_showConfirmFunc = showConfirmFunc;
		}

		#endregion

		#region Implementation of Activity

		protected override void InnerRun(IProgressReport progress)
		{
			progress.ReportProgress(Text.AccountantDetect);
			// Results from a previous run are cleared first, so a rejected file never leaves an
			// old ImportActivity or CanImport value behind.
			ImportActivity = null;
			CanImport = false;
			ImportDescription = string.Empty;
			// A fallback name taken from the path, e.g. a path ending in "\in\report.xml" gives
			// "report.xml"; it is replaced by the form name once parsing succeeds.
			DocumentName = System.IO.Path.GetFileName(_pathToFile);
			try
			{
				// Parsing happens in the constructor, so an unreadable file throws here and ends
				// in the catch below.
				var file = new FilesystemAccountantFile(_pathToFile, _dalFacade, _fileService);
				if (!LogicLayerConstants.AccountantReportsKndList.Contains(file.Knd))
				{
					ImportDescription = Text.ErrIsNotAccountantFile;
					CanImport = false;
					progress.ReportProgress(ImportDescription);
					return;
				}

				DocumentName = file.FormName;
				// The normalized name becomes both the document name and file name of the import,
				// and is the Description filter of the duplicate check below.
				string normalizeFileName = file.OriginalFileName;
				FormName = file.FormName;
				IConnection relatedConnection = null;
				// A short read-only scope that is never committed; the connection found is used
				// after the scope ends.
				using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadCommitted))
				{
					IConnectionRepository connectionRepository = _dalFacade.Repositories.ConnectionRepository;
					var connectionQuery = new FsgsConnectionQueryParam { Inn = file.CompanyInn, IsAvailable = true };
					// If several available connections share the INN, the first one the query
					// returns is taken.
					relatedConnection = connectionRepository.Query(connectionQuery).FirstOrDefault();
				}
				if (relatedConnection.IsNull())
				{
					ImportDescription = Text.ErrFileNotCompany;
					CanImport = false;
					progress.ReportProgress(ImportDescription);
					return;
				}

				using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadCommitted))
				{
					// Counts documents for this connection that are dirty and whose description
					// equals the normalized name.
					var query = new FsgsDocumentQueryParam
						{
							RelatedConnectionsIdentifiers = new List<string> { relatedConnection.Identifier.ToString() },
							DirtyDocuments = true,
							Description = normalizeFileName
						};
					// Any match at all rejects the import.
					if (_dalFacade.Repositories.DocumentRepository.QueryCount(query) > 0)
					{
						ImportDescription = Text.ErrImportSameAlreadyExists;
						CanImport = false;
						progress.ReportProgress(ImportDescription);
						return;
					}
				}

				// The short company name is preferred; the full name is used when the short one is
				// null or empty.
				CompanyName = relatedConnection.Company.CompanyShortName.IsNullEmpty()
								  ? relatedConnection.Company.CompanyFullName
								  : relatedConnection.Company.CompanyShortName;
				CanImport = true;
				// int.Parse throws if the parsed year is not numeric; the catch then sets
				// CanImport back to false and ImportActivity stays null.
				ImportActivity = new AccountantDocImportActivity(
					relatedConnection,
					_pathToFile,
					normalizeFileName,
					normalizeFileName,
					file.Period,
					int.Parse(file.Year),
					FormName,
					_uowService,
					_dalFacade,
					_reportingStatistic,
					_fileService,
					_windowsIdentifyService,
					_userHistoryService,
					_getViewActivityFunc,
					_getCheckActivityFunc,
					_getRemoveActivityFunc,
					_getSendActivityFunc);
			}
			catch (Exception ex)
			{
				// The exception message is shown to the user as the reason the import is refused.
				ImportDescription = ex.Message;
				CanImport = false;
			}
			// The early rejections return before this point, so it is reached only on success,
			// with an empty description, or after an exception, whose message it reports.
			if (!string.IsNullOrEmpty(ImportDescription))
			{
				progress.ReportProgress(ImportDescription);
			}
		}

		#endregion
	}
}
