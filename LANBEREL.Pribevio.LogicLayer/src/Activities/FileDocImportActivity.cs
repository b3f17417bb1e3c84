/*
 * Imports a reporting file from disk as a new document belonging to a given connection. Inside one
 * transactional scope it creates the document with its type, version and creation time, then fills
 * in the connection, file name, year, form type, dirty flag and user login. It parses the optional
 * quarter and correction number, copies the file bytes into the content, and runs a type-specific
 * corrector before saving and committing. After the commit it writes user history, raises the
 * company's Dirty counter and builds view, send, remove and check activities for the reloaded
 * document through the injected delegates. Any exception is reported to progress and halts the
 * activity.
 */
using System;
using System.IO;
using System.Xml;

using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Enums;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Pribevio.LogicLayer.Enums;
using LANBEREL.Pribevio.LogicLayer.Entities.Document;
using LANBEREL.Pribevio.LogicLayer.ReportingStatistic;
using LANBEREL.Pribevio.LogicLayer.Services;

using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;

using LANBEREL.UnitOfWork;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.Services;
using LANBEREL.Utility.Extensions;

using LANBEREL.Resources.Pribevio;
using LANBEREL.Infrastructure.Interface.ReportingStatistic;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.DAL.Enums;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Pribevio.DAL.Builders;

namespace LANBEREL.Pribevio.LogicLayer.Activities
{
	/// <summary>
	/// Активность импорта файла отчетности.
	/// </summary>
	internal sealed class FileDocImportActivity : Activity, IDocumentImportActivity
	{
		/// <summary>
		/// Соединение.
		/// </summary>
		private readonly IConnection _connection;

		/// <summary>
		/// Путь документа.
		/// </summary>
		private readonly string _fileName;

		/// <summary>
		/// Версия документа.
		/// </summary>
		private readonly string _version;

		/// <summary>
		/// Тип документа ФСС.
		/// </summary>
		private readonly FormType? _formType;

		/// <summary>
		/// Тип документа.
		/// </summary>
		private readonly DocumentType _docType;

		/// <summary>
		/// Квартал.
		/// </summary>
		private readonly string _quart;

		/// <summary>
		/// Год.
		/// </summary>
		private readonly string _year;

		/// <summary>
		/// Номер корректировки.
		/// </summary>
		private readonly string _correctionNumber;

		// Фасад DAL уровня
		//нужен для созданияработы с DAL
		private readonly IPribevioDalFacade _dalFacade;

		/// <summary>
		/// Сервис работы с книгами.
		/// </summary>
		private readonly IPribevioUoWService _uowService;

		/// <summary>
		/// Репозиторий статистики отчетов.
		/// </summary>
		private readonly IPribevioReportingStatisticRepository _reportingStatistic;

		private readonly IWindowsIdentifyService _windowsIdentifyService;
		private readonly IFileService _fileService;
		/// <summary>
		/// Receives the document and a flag; `RefreshActivities` always passes true.
		/// </summary>
		private readonly Func<IDocument, bool, IDocumentCheckActivity> _getCheckActivityFunc;
		private readonly Func<IDocument, IConnection, IActivity> _getRemoveActivityFunc;
		private readonly Func<IDocument, IConnection, IDocumentSendActivity> _getSendActivityFunc;
		private readonly Func<IDocument, IDocumentViewActivity> _getViewActivityFunc;
		private readonly IUserHistoryService _userHistoryService;
		private readonly ICorrectorFactory _correctorFactory;

		/// <summary>
		/// Документ ФСС.
		/// </summary>
		private IDocument _document;

		/// <summary>
		/// Создает новый экземпляр для FileDocImportActivity.
		/// </summary>
		public FileDocImportActivity(
			IConnection connection,
			string fileName,
			DocumentType docType,
			string version,
			string year,
			string quart,
			string correctionNumber,
			IPribevioDalFacade dalFacade,
			IPribevioUoWService uowService,
			IPribevioReportingStatisticRepository reportingStatistic,
			FormType? formType,
			IWindowsIdentifyService windowsIdentifyService,
			IFileService fileService,
			Func<IDocument, bool, IDocumentCheckActivity> getCheckActivityFunc,
			Func<IDocument, IConnection, IActivity> getRemoveActivityFunc,
			Func<IDocument, IConnection, IDocumentSendActivity> getSendActivityFunc,
			Func<IDocument, IDocumentViewActivity> getViewActivityFunc,
			IUserHistoryService userHistoryService,
			ICorrectorFactory correctorFactory)
		{
			_dalFacade = dalFacade;
			_uowService = uowService;
			_reportingStatistic = reportingStatistic;

			_windowsIdentifyService = windowsIdentifyService;
			_fileService = fileService;
			_getCheckActivityFunc = getCheckActivityFunc;
			_getRemoveActivityFunc = getRemoveActivityFunc;
			_getSendActivityFunc = getSendActivityFunc;
			_getViewActivityFunc = getViewActivityFunc;
			_userHistoryService = userHistoryService;
			_correctorFactory = correctorFactory;

			_year = year;
			_quart = quart;

			_correctionNumber = correctionNumber;

			_fileName = fileName;
			_docType = docType;
			_version = version;
			_connection = connection;
			_formType = formType;
		}

		protected override void InnerRun(IProgressReport progress)
		{
			try
			{
				progress.ReportProgress(string.Format(Text.StartImportFile, _fileName));
				// Creation, content copy, correction and save share this scope, and `Commit` is
				// reached only when every earlier step succeeded.
				using (IUnitOfWorkScope scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.BeginTransaction))
				{
					_document = _dalFacade.Repositories.DocumentRepository.CreateNew()
						.SetTypeAndVersion(_docType, _version)
						.CreationDate(DateTime.Now)
						.Done();

					_document.RelatedConnectionIdentifier = _connection.Identifier;
					_document.FileName = Path.GetFileName(_fileName);
                    // `XmlConvert.ToInt32` throws on a null, empty or non-numeric year string; the
                    // catch below reports the error and halts the activity.
                    _document.Year = XmlConvert.ToInt32(_year);
                    _document.FormType = _formType;

					_document.IsDirty = true;
					_document.UserLogin = _windowsIdentifyService.GetCurrentUserLogin();

					if (!_quart.IsNullEmpty())
					{
						// Skipped when the quarter is null or empty. Otherwise "3" parses to byte
						// 3 and is cast to the enum, while a value outside the byte range, such as
						// "300", throws `OverflowException`.
						_document.Quart = (PribevioReportingPeriodType)XmlConvert.ToByte(_quart);
					}

					if (!_correctionNumber.IsNullEmpty())
					{
						// Only set when a correction number is given; for example "2" becomes 2,
						// and non-numeric text throws.
						_document.CorrectionNumber = XmlConvert.ToInt32(_correctionNumber);
					}

					// The source stream is disposed right after its bytes are copied into the
					// document's content stream.
					using (var stream = _fileService.OpenFile(_fileName, false))
					{
						stream.StreamCopyTo(_document.Content);
					}

					// Коррекция загружаемого документа в зависимости от типа
					if (_document.Type != DocumentType.Unknow && _document.Type != DocumentType.Correction)
					{
						// Documents of type `Correction` are not corrected here;
						// `ExpressSendActivity` runs their corrector when they are sent. A null
						// corrector means the type and version need no correction.
						IDocumentCorrector docCorrector = _correctorFactory.GetCorrector(_document.Type, _document.Version);
						if (docCorrector != null)
						{
							docCorrector.Correct(_document);
						}
					}

					_dalFacade.Repositories.DocumentRepository.Save(_document);

					scope.Commit();
				}

				// History and the Dirty counter are updated only after the commit, so they reflect
				// a document that was actually stored.
				_userHistoryService.WriteHistory(UserActionType.ImportDoc, "Id={0},FileName={1}".SetParams(_document.Identifier, _document.FileName));
				_reportingStatistic.IncrementCounter(_connection.Company, CounterType.Dirty);

				// Runs after the commit so that the reload inside it finds the saved document.
				RefreshActivities();
				progress.ReportProgress(Text.FinishImportFile);
			}
			catch (Exception ex)
			{
				progress.ReportError(ex);
				// Set directly instead of through `Halt()`; callers see a halted import and the
				// activity properties stay unset.
				IsHalted = true;
			}
		}

		#region Implementation of IDocumentImportActivity

		public IActivity RemoveActivity { get; private set; }
		public IDocumentCheckActivity CheckActivity { get; private set; }
		public IDocumentViewActivity ViewActivity { get; private set; }
		public IDocumentSendActivity SendActivity { get; private set; }

		public Guid GetFormedDocumentIdentifier()
		{
			// `_document` is assigned only by `InnerRun`, so this method depends on the import
			// having run first.
			return _document.Identifier;
		}

		public void RefreshActivities()
		{
			IDocument reloadedDocument;
			// Uses a new scope separate from the import transaction and reloads the document with
			// its content included. All four activities are then built from this one reloaded
			// instance.
			using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.CreateNew))
			{
				var docIncludes = _dalFacade.Includes.DocumentIncludesSet.LoadContent;
				reloadedDocument = _dalFacade.Repositories.DocumentRepository.Reload(_document, docIncludes);
			}

			ViewActivity = _getViewActivityFunc(reloadedDocument);
			SendActivity = _getSendActivityFunc(reloadedDocument, _connection);
			RemoveActivity = _getRemoveActivityFunc(reloadedDocument, _connection);
			CheckActivity = _getCheckActivityFunc(reloadedDocument, true);
		}
		#endregion
	}
}
