using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.LogicLayer.Document.Transform;
using LANBEREL.Edo.LogicLayer.Package;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.LogicLayer.Utility;
using LANBEREL.Edo.Repository;
using LANBEREL.Edo.Repository.Package;
using LANBEREL.Edo.Repository.PackageBuilder;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.FormInfrastructure.Enums;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Edo.FormInfrastructure.SearchParam;

namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.UserProcessing
{
	/// <summary>
	/// Базовый класс для реализации процесса формирования документооборота Покупатель-Продавец, вида "Ответ на Титул Продавца (формат: ON_SCHFDOPP)"
	/// </summary>
	internal abstract class AnswerCustomerProcessor : BasePackageExchangeProcessor
	{
		#region Поля
		/// <summary>
		/// This service reads parameter values from document content. HandleAnswer uses it to pick
		/// the transform that renames the incoming answer.
		/// </summary>
		private readonly IEdoSearchParamEngineService _searchSrv;
		#endregion

		#region Конструкторы

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="packBuildService">Сервис для создания объекта конфигурирования пакета</param>
		/// <param name="dalFacade">Фасад, для доступа к хранилищу данных ЭДО</param>
		/// <param name="packagingService">Сервис для упаковки/распаковки электронного пакета</param>
		/// <param name="packFileService">Сервис для работы с файлами упакованного пакета или его компонент</param>
		/// <param name="serializationService">Cервис для сериализации</param>
		/// <param name="docTransformFactory">Фабрика для получения документов для трансформации электронных документов</param>
		/// <param name="searchSrv">Сервис для получения значений параметров из содержимого электронных документов</param>
		/// <param name="contractorsService">Сервис, позволяющий взаимодействовать с сервером контрагентов</param>
		public AnswerCustomerProcessor(IPackageBuildService packBuildService, IEdoDalFacade dalFacade, IPackagingService packagingService,
			IPackageFileFacadeService packFileService, ISerializationService serializationService, IDocumentTransformFactory docTransformFactory,
			IEdoSearchParamEngineService searchSrv, ICounterAgentWcfService contractorsService)
			: base(packBuildService, dalFacade, packagingService, packFileService, serializationService, docTransformFactory, contractorsService)
		{
			_searchSrv = searchSrv;
		}

		#endregion

		#region Обработка входящего пакета

		/// <summary>
		/// Вспомогательный метод для обработки входящего документа ДОП
		/// </summary>
		/// <param name="conn">Подключение, от имени которого работает сервис</param>
		/// <param name="party">Контрагент, который передал документ</param>
		/// <param name="exchange">Обмен по которому проходит документ</param>
		/// <param name="answerTransaction">Транзакция, в которой пришел ответ</param>
		/// <returns>Документ ответа</returns>
		protected IDocument HandleAnswer(IConnection conn,
										 IContractingParty party,
										 IDocumentExchange exchange,
										 IDocExTransaction answerTransaction)
		{
			// SingleOrDefault returns null when the transaction carries no customer document. It
			// throws if the transaction carries more than one, so a transaction may hold at most
			// one.
			var customerInvoice = answerTransaction.RelatedDocuments.SingleOrDefault(d => DocumentHelper.IsCustomerInvoice(d.Type));
			if (customerInvoice == null)
			{
				// A null result tells the caller there is no answer to add. NoteConfirmProcessor
				// checks for it, but TitleCustomerProcessor adds the result to its list without
				// checking.
				return null;
			}
			// Single requires exactly one initial document in the first transaction, and throws if
			// there are none or several. Its marking and traceability flags flow into the name
			// parameters and into the receipt transitions below.
			var seller = exchange.FirstTransaction.RelatedDocuments.Single(d => Repository.Constants.InitialDocumentsTypes.Contains(d.Type));

			// The name is built from the contractor's identifier first and then our own
			// connection's identifier, so the result names the document as sent by the
			// counterparty.
			var nameCreateParams = CreateNameParams(party.AbonentIdentifier, conn.AbonentIdentifier, seller.IsMarking, seller.IsTraceable);

			// The document's form code serves as the key for choosing the transform factory.
			var kndValue = _searchSrv.GetParamValue(customerInvoice.Content, TaxParamNames.DocKnd);

			// GetResult may return null when no transform matches this key and document. In that
			// case the document keeps its current name.
			var docTransform = _docTransformFactory.ForKnd(kndValue as string).ForDocument(customerInvoice).UpdateName(nameCreateParams).GetResult();

			customerInvoice = docTransform == null ? customerInvoice : docTransform.Transform(customerInvoice);

			// Receipt transitions 50 and 51 are registered only for marked goods. Both are
			// outbound from this connection to the contractor. Transition 50 starts as New, while
			// 51 starts in Receipt status.
			if (seller.IsMarking)
			{
				//Переход 50 - уведомление о получении – контрагенту
				exchange.AddTransaction(string.Empty, string.Empty, conn.Email, party.Email, TransactionDirection.Out,
										 TransactionStatus.Created, Repository.Enums.TransactionType.SendReady, (byte)Repository.Enums.TransactionType.SendReady);
				//Переход 51 - уведомление о получении - оператору
				exchange.AddTransaction(string.Empty, string.Empty, conn.Email, party.Email, TransactionDirection.Out,
										 TransactionStatus.Delivered, Repository.Enums.TransactionType.SendReceipt, (byte)Repository.Enums.TransactionType.SendReceipt);
			}
			return customerInvoice;
		}

		/// <summary>
		/// Each call generates a fresh GUID and takes the current UTC time, so two calls never give
		/// equal parameters even for the same parties.
		/// </summary>
		private static Dictionary<FormNameCreateParams, object> CreateNameParams(string contractorIdentifier, string connectionIdentifier, bool isMarking, bool isTraceable)
		{
			return new Dictionary<FormNameCreateParams, object>
                      {
						  {FormNameCreateParams.ContractorIdentifier, contractorIdentifier},
						  {FormNameCreateParams.ConnectionIdentifier, connectionIdentifier},
						  {FormNameCreateParams.CreationDate, DateTime.UtcNow},
                          {FormNameCreateParams.DocumentGuid, Guid.NewGuid()},
                          {FormNameCreateParams.IsMarking, isMarking},
						  {FormNameCreateParams.IsTraceable, isTraceable},
                      };
		}

		#endregion
	}
}
