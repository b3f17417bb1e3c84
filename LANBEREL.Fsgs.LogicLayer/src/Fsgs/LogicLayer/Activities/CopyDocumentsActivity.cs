/*
 * Copies an existing document for a given connection and can save the copy. InnerRun calls Clone,
 * which builds a new document with the source's content and most metadata. The copy gets a new
 * creation date, the current year, a file name rebuilt with that date, and the current user's
 * login. When saveAfterCopy is true, the save and the Dirty counter increment share one committed
 * scope, and history is written afterwards. Result is set whether or not the copy was saved. Any
 * failure is reported as a generic copy error and then rethrown.
 */
using System;
using LANBEREL.Fsgs.LogicLayer.Constants;
using LANBEREL.Fsgs.LogicLayer.Infrastructure;
using LANBEREL.Fsgs.LogicLayer.ReportingStatistic;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Pribevio;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Services;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Facade;

namespace LANBEREL.Fsgs.LogicLayer.Activities
{
	/// <summary>Активность копирования документов.</summary>
	public class CopyDocumentsActivity : Activity, ICopyDocumentsActivity
	{
		#region Fields

		private readonly IFsgsUoWService _uowService;
		private readonly IFsgsDalFacade _dalFacade;
		private readonly ReportNameParser _nameParser;
		private readonly IFsgsReportingStatisticRepository _reportingStatistic;
		private readonly IWindowsIdentifyService _windowsIdentifyService;
		private readonly IUserHistoryService _userHistoryService;


		private readonly IDocument _document;
		private readonly IConnection _connection;
		/// <summary>
		/// Defaults to false, in which case the copy is only built in memory and returned through
		/// Result.
		/// </summary>
		private readonly bool _saveAfterCopy;
		#endregion
		#region Constructors

		public CopyDocumentsActivity(IDocument document, IConnection connection, IFsgsDalFacade dalFacade, IFsgsUoWService uowService, IFsgsReportingStatisticRepository reportingStatistic,
			IWindowsIdentifyService windowsIdentifyService,
			IUserHistoryService userHistoryService, bool saveAfterCopy = false)
		{
			_uowService = uowService;
			_dalFacade = dalFacade;
			_reportingStatistic = reportingStatistic;
			_windowsIdentifyService = windowsIdentifyService;
			_userHistoryService = userHistoryService;

			_document = document;
			_connection = connection;
			_saveAfterCopy = saveAfterCopy;

			// One parser instance is kept and reused by Clone, which overwrites its state on each
			// call.
			_nameParser = new ReportNameParser();
		}

		#endregion
		#region ICopyDocumentsActivity Members

		public IDocument Result
		{
			get;
			private set;
		}


		#endregion
		#region Overrides of Activity

		protected override void InnerRun(IProgressReport progress)
		{
			try
			{
				progress.ReportProgress(Text.StartCopyDocument);
				IDocument doc = Clone(_document);
				if (doc.IsNotNull())
				{
					if (_saveAfterCopy)
					{
						using (IUnitOfWorkScope scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadCommitted))
						{
							_dalFacade.Repositories.DocumentRepository.Save(doc);
							// Unlike the import, the counter is changed inside the scope, before
							// the commit.
							_reportingStatistic.IncrementCounter(_connection, Enums.CounterType.Dirty);
							scope.Commit();
						}
						_userHistoryService.WriteHistory(UserActionType.CreateDocFromCopy,
														 "Id={0},FileName={1},SourceId={2}".SetParams(doc.Identifier, doc.FileName,
																									  _document.Identifier));
					}
					Result = doc;
				}

			}
			catch (Exception)
			{
				// The user sees a generic copy error, and the rethrow keeps the original exception
				// and stack for the caller.
				progress.ReportError(new Exception(Text.ErrorCopyDocument));
				throw;
			}
		}

		#endregion
		#region Private Methods

		private IDocument Clone(IDocument document)
		{
			var resultDoc = _dalFacade.Repositories.DocumentRepository.CreateNew().CreationDate(DateTime.Now).ForConnection(_connection).Done();
			// The year is set to the current year rather than copied from the source.
			resultDoc.Year = DateTime.Now.Year;
            document.Content.StreamCopyTo(resultDoc.Content);
			resultDoc.Type = document.Type;
			resultDoc.ContentType = document.ContentType;
			// Order matters: the source name is parsed first, then its date part is replaced by
			// the copy's creation time as a twelve-digit year-month-day-hour-minute stamp, and
			// only then is FullReportName read.
			_nameParser.Parse(document.FileName);
            _nameParser.Date = resultDoc.CreateDate.ToString("yyyyMMddHHmm");
			resultDoc.FileName = _nameParser.FullReportName;
			// The connection identifier is taken from the source document, while the creation
			// chain above uses _connection.
			resultDoc.RelatedConnectionIdentifier = document.RelatedConnectionIdentifier;
			resultDoc.Description = document.Description;
			resultDoc.Version = document.Version;
			resultDoc.Theme = document.Theme;
			resultDoc.UserLogin = _windowsIdentifyService.GetCurrentUserLogin();
			return resultDoc;
		}

		#endregion
	}
}
