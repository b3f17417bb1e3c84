/*
 * Copies an outgoing exchange into a new exchange for the given connection, optionally syncing and
 * saving it. Each document of the source's first transaction is reloaded, cloned under a fresh
 * identifier, and, unless it is a data services journal, given a new file name and a pack number
 * rewritten in its content. Each clone is parsed into document info. The collected infos go to an
 * exchange builder, and the new documents are linked to the built transaction. The result is
 * published through Exchange; failures are reported through the progress report, or thrown when
 * there is none.
 */
namespace LANBEREL.Pfr.LogicLayer.Activities
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	using LANBEREL.Repository.ProgressReport;

	using LANBEREL.Pfr.DAL;
	using LANBEREL.Pfr.DAL.Entities;
	using LANBEREL.Pfr.LogicLayer.WorkWithDocuments;

	using LANBEREL.Pfr.FormInfrastructure.Talmetra;
	using LANBEREL.Pfr.Repository;
	using LANBEREL.Pfr.Repository.Enums;

	using LANBEREL.Repository.Activities;
	using LANBEREL.UnitOfWork;
	using LANBEREL.Utility;
	using LANBEREL.Utility.Extensions;
	using LANBEREL.Utility.Extensions.Exceptions;
	using LANBEREL.Pfr.Repository.Helpers;
	using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange;
	using LANBEREL.Pfr.LogicLayer.Entities;
	using LANBEREL.Pfr.LogicLayer.Enums;
	using LANBEREL.Pfr.FormInfrastructure.Parsing;

	using LANBEREL.Pfr.LogicLayer.ReportingStatistic;

	using LANBEREL.Infrastructure.Interface.Services;
	using LANBEREL.Infrastructure.Interface.ReportingStatistic;
	using LANBEREL.Infrastructure.DAL.Enums;
	using LANBEREL.Utility.Streams;
	using LANBEREL.Utility.Transforms;
	using Resources.Pfr;

	/// <summary>
	///     Активность копирования транзакций
	/// </summary>
	public class CopyDocumentsActivity : Activity, ICopyDocumentsActivity
	{
		/// <param name="exchange">Транзакция для копирования</param>
		/// <param name="reportingStatistic"> Статистика</param>
		/// <param name="syncFacade">Фабрика синхронизации для последующей синхронизации</param>
		/// <param name="userHistoryService">Служба записи действия пользователей</param>
		/// <param name="saveAfterCopy">Признак сохранения транзакции после копирования</param>
		public CopyDocumentsActivity(
			IDocumentExchange exchange, 
			IConnection connection, 
			IPfrDalFacade dalFacade, 
			IExchangeBuilderFactory exchangeFactory, 
			IPfrUoWService pfrUowService,
			IDocumentParsingService parsingService,
			IDocumentInfoFactory docInfoFactory,
			IDocumentTransformFactory transformFactory,
			IPfrReportingStatisticRepository reportingStatistic,
			IDocumentsSyncFacade syncFacade,
			IUserHistoryService userHistoryService,
			bool saveAfterCopy = false )
		{
			_exchangeFactory = exchangeFactory; 
			_pfrUowService = pfrUowService;
			_parsingService = parsingService;
			_docInfoFactory = docInfoFactory;
			_dalFacade = dalFacade;
			_transformFactory = transformFactory;
			_reportingStatistic = reportingStatistic;
			_syncFacade = syncFacade;
			_userHistoryService = userHistoryService;
			_exchange = exchange;
			_connection = connection;
			_saveAfterCopy = saveAfterCopy;
		}

		/// <summary>
		///     Транзакция, полученная в результате копирования
		/// </summary>
		public IDocumentExchange Exchange { get; private set; }

		/// <summary>
		/// Выполнение копирования
		/// </summary>
		/// <param name="progress">Регистратор прогресса</param>
		protected override void InnerRun(IProgressReport progress)
		{
			//Получаем номер пакета
			var currentPackNumber = _connection.PackNumber.HasValue ? _connection.PackNumber.Value : 1;
			// Stored in a field so the Report helpers can reach the progress report of the current
			// run.
			_progress = progress;
			try
			{
				if (_exchange.Type != ExchangeType.Outgoing
					&& _exchange.Type != ExchangeType.DirectOutgoing)
				{
					// Caught by the catch below and reported as a copy error, so only outgoing and
					// direct outgoing exchanges get past this point.
					throw new NotImplementedException(Text.PfrExchangeCopyException);
				}
				Report(Text.StartCopyExchange);
				var documentInfoCollection = new List<IDocumentInfo>();

				// Only the documents of the first transaction are copied.
				foreach (var document in _exchange.Transactions.FirstOrDefault().Documents)
				{
					IDocument actualDocument;

					// Each document is reloaded in its own new-transaction scope with its
					// connection and content. The reloaded instance is used after the scope has
					// been disposed.
					using (_pfrUowService.GetScope(UnitOfWorkScopeTransactionOptions.RequieresNewTransaction))
					{
						var doucmentConnectionInclude = _dalFacade.Includes.DocuemntIncludesSet.LoadConnection;
						var documentContentInclude = _dalFacade.Includes.DocuemntIncludesSet.LoadContent;
						actualDocument = _dalFacade.Repositories.DocumentRepository.Reload(document, doucmentConnectionInclude.With(documentContentInclude));
					}

					// The builder sets type, version, connection and a UTC creation date. The
					// properties below are then copied from the source one by one.
					var newDocument = _dalFacade.Repositories.DocumentRepository.CreateNew()
												.SetTypeAndVersion(actualDocument.DocumentType, actualDocument.Version)
												.ForConnection(_connection)
												.CreationDate(new DateTime(DateTime.UtcNow.Ticks, DateTimeKind.Utc))
												.Done();
					newDocument.ContentType = actualDocument.ContentType;
					// A new identifier keeps the copy distinct from the source document.
					newDocument.Identifier = Guid.NewGuid();
					newDocument.DocumentType = actualDocument.DocumentType;
					newDocument.ExchangeDocType = actualDocument.ExchangeDocType;
					newDocument.Version = actualDocument.Version;
					newDocument.RelatedConnectionIdentifier = actualDocument.RelatedConnectionIdentifier;
					newDocument.InPackageID = actualDocument.InPackageID;
					// The temporary stream is sized to the source content. The source position is
					// reset after copying so its content can be read from the start again.
					using (var stream = StreamLocator.GetTempStream(actualDocument.Content.Length))
					{
						actualDocument.Content.Position = 0;
						actualDocument.Content.StreamCopyTo(stream);
						actualDocument.Content.Position = 0;
						stream.Position = 0;

						if (newDocument.ExchangeDocType != DocumentType.DataServicesJournal)
						{
							// Renaming uses the current pack number, which also goes into the
							// content through the transform. The counter then advances once per
							// renamed document. Example: PackNumber 5, three documents, one of
							// them a journal: the other two get 5 and 6, and the counter ends at
							// 7.
							newDocument.FileName = GenerateNewDocumentName( currentPackNumber, actualDocument);
							var transform =
								_transformFactory.UpdateIdentifire(newDocument.FileName)
								                 .UpdatePackNumber(currentPackNumber)
								                 .GetResult();
							var newContent = TransformContent(stream.ReadAllBytes(), transform);
							// The stream is truncated before the transformed bytes are written, so
							// a shorter result leaves none of the old bytes behind.
							stream.SetLength(0);
							stream.WriteData(newContent);
							stream.Position = 0;
							currentPackNumber++;
						}
						else
						{
							// Journals keep their original file name and content, and they do not
							// consume a pack number.
							newDocument.FileName = actualDocument.FileName;
						}

						stream.Position = 0;
						// Whichever branch ran, the bytes in the temporary stream become the new
						// document's content.
						stream.StreamCopyTo(newDocument.Content);
					}

					IPFRDocParsingData parsedInformation;
					IDocumentInfo documentInfo;
					if (_parsingService.TryParse(newDocument.Content, newDocument.FileName, out parsedInformation))
					{

						documentInfo =
							_docInfoFactory.CreateDocumentInfo(
								newDocument,
								parsedInformation.Type,
								parsedInformation.RsvZeroCalculated,
								parsedInformation.Year,
								parsedInformation.RegNumber,
								parsedInformation.Correction,
								parsedInformation.CorrectionNumber,
								parsedInformation.PeriodCode
							);

						// A source recorded as an exchange protocol takes the type found by
						// parsing. Any other source keeps its own type.
						if (actualDocument.DocumentType == PFRDocumentType.ExchangeProtocol && parsedInformation.Type != PFRDocumentType.ExchangeProtocol)
						{
							newDocument.DocumentType = parsedInformation.Type;
						}
					}
					else
					{
						// Unparsable content is described as an exchange protocol, with no year,
						// registration number, period or correction data.
						documentInfo =
							_docInfoFactory.CreateDocumentInfo(
								newDocument,
								PFRDocumentType.ExchangeProtocol, null, null, null, false, null, null
							);
					}

					documentInfoCollection.Add(documentInfo);
				}


				// The builder is picked by the connection, by the exchange type derived from all
				// collected document types, and by the package version of the connection's main
				// department.
				var copy =
					_exchangeFactory.GetBuilder(_connection, DocumentTypeClass.GetExchangeType(documentInfoCollection.Select(d=> d.PFRDocumentType)), _connection.MainPfrDepartment.PackageVersion)
									.CreateExchange(documentInfoCollection.ToArray());

				var trans = copy.Transactions.FirstOrDefault();
				foreach (var document in trans.Documents)
				{
					// Ties every built document to the new transaction's identifier.
					document.RelatedTransactionIdentifier = trans.Identifier;
				}

				var syncService = _syncFacade.GetSyncFor(trans.Documents);

				// Sync runs only when the facade provides a service for these documents, and it
				// runs before any save.
				if ( syncService != null )
				{
					var progrType = _syncFacade.CreateEnvironment();
					syncService.Run( progrType );
				}

				if (_saveAfterCopy)
				{
					using (var db = _pfrUowService.GetScope(UnitOfWorkScopeTransactionOptions.RequieresNewTransaction))
					{
						// The advanced pack number is stored only on this save path. Without
						// saving, the next copy starts again from the old number.
						_connection.PackNumber = currentPackNumber;
						_dalFacade.Repositories.ConnectionRepository.Save(_connection);
						_dalFacade.Repositories.ExchangeRepository.Save(copy);
						db.Commit();
					}
					// The history entry records the copy's identifier, its exchange ID and the
					// file name of its main document.
					_userHistoryService.WriteHistory(UserActionType.CreateDocFromCopy, String.Format("Id={0},ExchangeID={1},FileName={2}", copy.Identifier, copy.ExchangeID, copy.Transactions.First().MainDocument.FileName));
					_reportingStatistic.IncrementCounter(_connection.Company, CounterType.Dirty);
				}

				// Set only after every step has succeeded. On failure, Exchange keeps whatever
				// value it held before.
				Exchange = copy;
				Report(Text.SuccessCopyDocument);
			}
			catch (Exception exception)
			{
				// The original message goes into the copy-error text. With no progress report,
				// this wrapped exception is thrown out of InnerRun.
				Report(new Exception(Text.ErrorCopyExchange.SetParams(exception.Message)));
			}
		}

		/// <summary>
		/// Сообщить о процессе
		/// </summary>
		/// <param name="message">Информационное сообщение для регистратора прогесса</param>
		private void Report(string message)
		{
			if (_progress != null)
				_progress.ReportProgress(message);
		}

		/// <summary>
		/// Сообщить об ошибке
		/// </summary>
		/// <param name="exception">Исключение с ошибкой и подробным сообщением для регистратора прогресса</param>
		private void Report(Exception exception)
		{
			// Without a progress report there is nowhere to send the error, so it is thrown to the
			// caller.
			if (_progress != null)
				_progress.ReportError(exception);
			else
				throw exception;
		}

		/// <summary>
		/// Преобразует контент документа
		/// </summary>
		/// <param name="actualDocumentContent">Контент документа</param>
		/// <param name="transform">Трансформ который можно применить к документу</param>
		/// <returns>Поток для работы с контентом</returns>
		private byte[] TransformContent( byte[] actualDocumentContent, ITransform<byte[]> transform )
		{
			// A null transform leaves the bytes unchanged and returns the same array.
			if (transform != null)
			{
				actualDocumentContent = transform.Transform(actualDocumentContent);
			}
			return actualDocumentContent;
		}

		/// <summary>
		/// Создает новое имя для документа
		/// </summary>
		/// <param name="currentPackNumber">Номер пакета для вставки в имя</param>
		/// <param name="oldDocument">Документ из которого будет браться вся остальная информация</param>
		private string GenerateNewDocumentName(int currentPackNumber, IDocument oldDocument)
		{
			// Types with a dedicated file-name class parse the old name and rebuild it from its
			// registration number and target department. The rebuilt name also uses the current
			// local time and a new Guid, and the pack number is ignored.
			var docType = oldDocument.DocumentType;
			switch (docType)
			{
				case PFRDocumentType.ODV_1:
					var odv1_fn = new ODV1_FileName(oldDocument.FileName);
					return ODV1_FileName.BuildBy(odv1_fn.RegistrationNumber, odv1_fn.TargetDepartment, DateTime.Now, Guid.NewGuid());
				case PFRDocumentType.SZV_M:
					var szvm_fn = new SZV_M_FileName(oldDocument.FileName);
					return SZV_M_FileName.BuildBy(szvm_fn.RegistrationNumber, szvm_fn.TargetDepartment, DateTime.Now, Guid.NewGuid());
				case PFRDocumentType.SZV_STAGE:
					var szvstage_fn = new SZV_STAGE_FileName(oldDocument.FileName);
					return SZV_STAGE_FileName.BuildBy(szvstage_fn.RegistrationNumber, szvstage_fn.TargetDepartment, DateTime.Now, Guid.NewGuid());
				case PFRDocumentType.SZV_KOR:
					var szvkor_fn = new SZV_KOR_FileName(oldDocument.FileName);
					return SZV_KOR_FileName.BuildBy(szvkor_fn.RegistrationNumber, szvkor_fn.TargetDepartment, DateTime.Now, Guid.NewGuid());
				case PFRDocumentType.SZV_ISH:
					var szvish_fn = new SZV_ISH_FileName(oldDocument.FileName);
					return SZV_ISH_FileName.BuildBy(szvish_fn.RegistrationNumber, szvish_fn.TargetDepartment, DateTime.Now, Guid.NewGuid());
				case PFRDocumentType.SZV_TD:
					var szvtd_fn = new SZV_TD_FileName(oldDocument.FileName);
					// This name is rebuilt without a target department.
					return SZV_TD_FileName.BuildBy(szvtd_fn.RegistrationNumber, DateTime.Now, Guid.NewGuid());
				case PFRDocumentType.ConnectStatement:
					var connect_fn = new ConnectStatement_FileName(oldDocument.FileName);
					return ConnectStatement_FileName.BuildBy(connect_fn.RegistrationNumber, connect_fn.TargetDepartment, DateTime.Now, Guid.NewGuid());
				case PFRDocumentType.DisconnectStatement:
					var disconnect_fn = new DisconnectStatement_FileName(oldDocument.FileName);
					return DisconnectStatement_FileName.BuildBy(disconnect_fn.RegistrationNumber, disconnect_fn.TargetDepartment, DateTime.Now, Guid.NewGuid());
				case PFRDocumentType.AuthorityNotification:
					var authNotify_fn = new AuthorityNotification_FileName(oldDocument.FileName);
					return AuthorityNotification_FileName.BuildBy(authNotify_fn.RegistrationNumber, authNotify_fn.TargetDepartment, DateTime.Now, Guid.NewGuid());
				case PFRDocumentType.CancelAuthorityNotification:
					var cancelAuthNotize_fn = new CancelAuthorityNotification_FileName(oldDocument.FileName);
					return CancelAuthorityNotification_FileName.BuildBy(cancelAuthNotize_fn.RegistrationNumber, cancelAuthNotize_fn.TargetDepartment, DateTime.Now, Guid.NewGuid());
				case PFRDocumentType.RV_3:
					var rv3_fn = new RV3_FileName(oldDocument.FileName);
					// This name is rebuilt from the target department only.
					return RV3_FileName.BuildBy(rv3_fn.TargetDepartment, DateTime.Now, Guid.NewGuid());
				case PFRDocumentType.SIoZP:
					var siozp_fn = new SioZP_FileName(oldDocument.FileName);
					// The SIo names take the department first, then the registration number.
					return SioZP_FileName.BuildBy(siozp_fn.TargetDepartment, siozp_fn.RegistrationNumber, DateTime.Now, Guid.NewGuid());
				case PFRDocumentType.SIoVMR:
					var sio_vmr = new SIoVMR_FileName(oldDocument.FileName);
					return SIoVMR_FileName.BuildBy(sio_vmr.TargetDepartment, sio_vmr.RegistrationNumber, DateTime.Now, Guid.NewGuid());
				case PFRDocumentType.SIoRUN:
					var siorun_fn = new SIoRUN_FileName(oldDocument.FileName);
					return SIoRUN_FileName.BuildBy(siorun_fn.TargetDepartment, siorun_fn.RegistrationNumber, DateTime.Now, Guid.NewGuid());
				default:
					// Any other type is parsed as a general file name. Its department fields are
					// converted to integers, and the name is rebuilt with the current pack number,
					// so only this branch changes with the counter.
					var pfr_fn = new PFRFileName(oldDocument.FileName);
					var packDep = Convert.ToInt32(pfr_fn.PackDepartmentNumber);
					var orgDep = Convert.ToInt32(pfr_fn.OrganizationDepartment);
					return PFRFileName.BuildBy(pfr_fn.Year, pfr_fn.RegistrationNumber, currentPackNumber, packDep, orgDep);
			}
		}

		/// <summary>
		/// Overwritten at the start of each run and read only by the Report helpers.
		/// </summary>
		private IProgressReport _progress;
		protected IPfrReportingStatisticRepository _reportingStatistic;

		private readonly IUserHistoryService _userHistoryService;

		private IPfrDalFacade _dalFacade;

		private IExchangeBuilderFactory _exchangeFactory;

		private IPfrUoWService _pfrUowService;

		private IDocumentParsingService _parsingService;

		private IDocumentInfoFactory _docInfoFactory;

		private IDocumentExchange _exchange;

		private IConnection _connection;

		/// <summary>
		/// When false, the copy is built and synced but never persisted, and no history or
		/// statistics are written.
		/// </summary>
		private bool _saveAfterCopy;

		private IDocumentTransformFactory _transformFactory;

		private readonly IDocumentsSyncFacade _syncFacade;
	}
}
