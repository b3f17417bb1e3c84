namespace LANBEREL.Pfr.LogicLayer.Activities
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	using DAL;
	using DAL.Entities;

	using FormInfrastructure.Talmetra;

	using Microsoft.Practices.Prism.Logging;

	using LANBEREL.Repository.Activities;
	using LANBEREL.Repository.Enums;
	using LANBEREL.Repository.ProgressReport;

	using Resources.Pfr;

	using Services;

	using UnitOfWork;

	using LANBEREL.Utility.Extensions;
	using LANBEREL.Utility.Extensions.Exceptions;
	using LANBEREL.Utility.Streams;

	using WorkWithDocuments;

	/// <summary>
	///     Активность для контроля документа
	/// </summary>
	public class CheckExchangeActivity : Activity, IDocumentCheckActivity
	{
		/// <param name="exchange">Транзакция для контроля</param>
		/// <param name="documentCheckService">Сервис контроля</param>
		/// <param name="showCheckResultsAction">Действие, которое будет вызвано при необходимости показа результатов</param>
		/// <param name="uowService">Сервис имеющий unit of work и репозитории</param>
		/// <param name="dalFacade">Фабрика репозиториев</param>
		/// <param name="logger">Обработчик ошибок</param>
		public CheckExchangeActivity(
			IDocumentExchange exchange,
			IDocumentCheckService documentCheckService,
			Action<IPFRCheckable> showCheckResultsAction,
			IPfrUoWService uowService,
			IPfrDalFacade dalFacade,
			ILoggerFacade logger)			
		{
			_exchange = exchange;
			_documentCheckService = documentCheckService;
			_showCheckResultsAction = showCheckResultsAction;
			_uowService = uowService;
			_dalFacade = dalFacade;
			_logger = logger;
		}

		/// <summary>
		///     Результаты валидиции документа
		/// </summary>
		public bool? IsDocumentValid { get; private set; }

		protected override void InnerRun(IProgressReport progress)
		{
			try
			{
				// При загрузке из БД Main доумент и Attachement заменятся новыми акторами и между ними теперь не работает 
				// привязка через RelatedMainDocumentIdentifier. В связи с этим метод LoadDocument теперь вовращает
				// документ, который в прежней архитектуре считался бы Main документом
				var documents = LoadDocument(_exchange.Transactions.First());
				// With several documents the main one is picked by the identifier of the
				// transaction's main document; with one document it is used directly, and with
				// none Single throws.
				var mainDocument = documents.Count > 1 ? 
					documents.First(d => d.Identifier == _exchange.Transactions.First().MainDocument.Identifier) : 
					documents.Single();

				var documentName = mainDocument.FileName;

				progress.ReportProgress(string.Format(Text.StartCheckExchange, documentName));

				// Every document other than the main one is passed to the check as an include.
				var includes = documents.Except(mainDocument, false);

				IPFRCheckable checkResults = null;
				if (includes != null & includes.Count() > 0)
				{
					checkResults = _documentCheckService.CheckWithIncludes(mainDocument, includes);
				}
				else
				{
					checkResults = _documentCheckService.Check(mainDocument);
				}
				// The check reads the content, so its position is reset for later readers.
				mainDocument.Content.Position = 0;

				using (var db = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequieresNewTransaction))
				{
					if (checkResults != null)
					{
						// Any error or warning from any source, including the optional POPD
						// result, marks the exchange as having errors.
						if (checkResults.CheckErrorNumber > 0
							|| checkResults.CheckWarningNumber > 0
							|| checkResults.PFRErrorNumber > 0
							|| checkResults.PFRWarningNumber > 0
							|| (checkResults.POPDResult?.ErrorsCount > 0
								|| checkResults.POPDResult?.WarningsCount > 0))
						{
							IsDocumentValid = false;
							_exchange.CheckState = CheckDocumentState.Error;
							progress.ReportValidationError(string.Format(Text.CheckExchange_Errors, documentName));
						}
						else
						{
							IsDocumentValid = true;
							_exchange.CheckState = CheckDocumentState.Validate;
							progress.ReportProgress(string.Format(Text.CheckExchange_Succses, documentName));
						}
					}
					else
					{
						// A null check result leaves IsDocumentValid unchanged and stores the
						// state as unknown.
						_exchange.CheckState = CheckDocumentState.None;
					}
					
					//Обновляем статус транзакции
					_dalFacade.Repositories.ExchangeRepository.Save(_exchange);

					db.Commit();
				}

				//Если необходимо показать результаты контроля, то делегат не будет null
				if (_displayCheckResults && _showCheckResultsAction != null)
				{
					_showCheckResultsAction(checkResults);
				}

			}
			catch (Exception exception)
			{
				progress.ReportError(exception);
				_logger.Log(exception.FullMessage(),Category.Exception, Priority.Low);
				IsDocumentValid = null;
				// On failure the state is set in memory only and not saved, since the save above
				// may itself have failed.
				_exchange.CheckState = CheckDocumentState.None;
			}
		}

		/// <summary>
		///     Устанавливает показывать ли результаты контроля
		///     по умолчанию false
		/// </summary>
		/// <param name="yesNoValue">Отображать результаты или нет</param>
		public void SetShowCheckResultsTo(bool yesNoValue)
		{
			_displayCheckResults = yesNoValue;
		}

		/// <summary>
		///     Действие которое содержит метод, который вызывается, когда активность хочет показать модальное окно. Используется
		///     для отображения Excel-отчета о контроле пенсионных взносов.
		/// </summary>
		public void SetShowModalAction(Action<string> showModal)
		{
			
		}

		private List<IDocument> LoadDocument(ITransaction transaction)
		{
			// При работе с документами были переписаны базовые конструкторы акторов и путем переопределения метода связывания
			// Main и Sub документы уже не привязываются друг к другу. Эта была сделана возможной в соответствии с требованиями
			// заказчика о том, что если в транзакции есть документ с подходящим типом из формы ввода, то мы должны пользоваться им.
			// В данном блоке кода мы делаем проверку наличия такого документа и в конечном обекте возвращаем коллекцию документов,
			// с которым эти документы переданы, либо с типом ZL, DSV3OU или Опись если подходящий документ не был найден.
			var loadedDocuments = new List<IDocument>();
			using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequieresNewTransaction))
			{
				// Documents whose type matches an entry of the input form are preferred; if none
				// match, all documents except attachments are used.
				var documents = transaction.Documents
					.Where(d => InformationCollectionForm.Items
						.Any(f => f.DocumentType == d.DocumentType)).ToArray();

				if (!documents.Any())
				{
					documents = transaction.DocumentsWithoutAttachments.ToArray();
				}

				foreach (var document in documents)
				{
					var includeProvider = _dalFacade.Includes.DocuemntIncludesSet.LoadContent;
					// Each document is reloaded with its content inside one new transaction.
					var actualDocument = _dalFacade.Repositories.DocumentRepository.Reload(document, includeProvider);
					loadedDocuments.Add(actualDocument);
				}
			}
			return loadedDocuments;
		}

		public void SetUserDialogRequest(Action<string> userDialog)
		{
		}

		private bool _displayCheckResults;

		private readonly IDocumentCheckService _documentCheckService;

		private readonly  Action<IPFRCheckable> _showCheckResultsAction;

		private readonly IPfrUoWService _uowService;

		private readonly IPfrDalFacade _dalFacade;
		private readonly ILoggerFacade _logger;

		private readonly IDocumentExchange _exchange;
	}
}
