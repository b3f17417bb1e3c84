using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.LogicLayer.Document.Transform;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.LogicLayer.Package;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.Repository;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.Package;
using LANBEREL.Edo.Repository.PackageBuilder;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.Repository;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Edo.FormInfrastructure.SearchParam;

namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.UserProcessing
{
	/// <summary>
	/// Класс описывает алгоритм формирования пакета синхронизации ЭДО (батчевая модель передачи) вида
	/// ON_SCHFDOPP - Ответ на титул продавца
	/// </summary>
	internal class TitleCustomerProcessor : AnswerCustomerProcessor
	{
		#region Поля

		private readonly IVariableResources _varResources;
		private readonly IRoleDetector _roleDetector;

		#endregion
        
		#region Конструкторы

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="packBuildService">Сервис для создания объекта конфигурирования пакета</param>
		/// <param name="varResources">Ресурсы изменяемые в процессе работы системы</param>
		/// <param name="dalFacade">Фасад, для доступа к хранилищу данных ЭДО</param>
		/// <param name="packagingService">Сервис для упаковки/распаковки электронного пакета</param>
		/// <param name="packFileService">Сервис для работы с файлами упакованного пакета или его компонент</param>
		/// <param name="serializationService">Cервис для сериализации</param>
		/// <param name="docTransformFactory">Фабрика для получения документов для трансформации электронных документов</param>
		/// <param name="roleDetector">Компонент для определения роли контрагентов</param>
		/// <param name="searchSrv">Сервис для получения значений параметров из содержимого электронных документов</param>
		/// <param name="contractorsService">Сервис, позволяющий взаимодействовать с сервером контрагентов</param>
		public TitleCustomerProcessor(IPackageBuildService packBuildService, IVariableResources varResources,
			IEdoDalFacade dalFacade, IPackagingService packagingService, IPackageFileFacadeService packFileService,
			ISerializationService serializationService, IDocumentTransformFactory docTransformFactory, IRoleDetector roleDetector, 
			IEdoSearchParamEngineService searchSrv, ICounterAgentWcfService contractorsService)
			: base(packBuildService, dalFacade, packagingService,
			packFileService, serializationService, docTransformFactory, searchSrv, contractorsService)
		{
			_varResources = varResources;
			_roleDetector = roleDetector;
		}

		#endregion

		#region Переопределение методов базового класса

		/// <summary>
		/// Конфигурирование построителя пакета ЭДО
		/// </summary>
		/// <param name="docEx">Обмен контейнер</param>
		/// <returns>Построитель пакета ЭДО</returns>
		protected override INewPackageBuilder ConfigurePackageBuilder(IDocumentExchange docEx)
		{
			// The package type follows the exchange type, and the content is always a
			// TitleCustomerPackage.
			INewPackageBuilder builder = _packageBuildService.GetBuilderBy(docEx.Type).CreateNew<TitleCustomerPackage>();
			// The package is stamped as a SendResponse transition. That keeps it consistent with
			// the transaction that CreateDocuments confirms.
			builder.SetupExchange(docEx.Type, docEx.ExchangeGuid,
				(byte) Repository.Enums.TransactionType.SendResponse, Repository.Enums.TransactionType.SendResponse.ToStringValue(),
				docEx.GroupExchangeIdentifier);
			builder.SetupVersions("ЭДО:1.0", _varResources.XTaxSystem);
			var senderIdentifier = docEx.AssociatedConnection.AbonentIdentifier;
			var recipientIdentifier = docEx.TargetContractingParty.AbonentIdentifier;
			// Our connection is always the sender. The role is detected from the exchange, and the
			// group exchange identifier is passed as well.
			builder.SetupParticipants(ParticipantRole.Sender, senderIdentifier, _roleDetector.GetContractorRole(docEx), recipientIdentifier, docEx.GroupExchangeIdentifier);
			return builder;
		}

		/// <summary>
		/// Создает список документов ЭДО (значение батчевой секции Документ)
		/// </summary>
		/// <param name="conn">Подключение, от имени которого работает сервис</param>
		/// <param name="party">Контрагент</param>
		/// <param name="docExchange">Обмен (контейнер, объединяющий все документы на одном переходе)</param>
		/// <param name="creatingStatus">Статус создания электронного документа</param>
		/// <returns>Список документов ЭДО</returns>
		protected override IEnumerable<IDocument> CreateDocuments(IConnection conn, IContractingParty party, IDocumentExchange docExchange, out DocumentCreatingStatus creatingStatus)
		{
			var documents = new List<IDocument>();

			// Only a SendResponse still in New status is reused. A confirmed one from an earlier
			// run is skipped, so a new transaction is added here.
			var transaction = docExchange.RelatedTransactions.FirstOrDefault(t => t.Type == Repository.Enums.TransactionType.SendResponse && t.Status == TransactionStatus.Created);
			// если не нашли то создаем новую SendResponse
			if (transaction == null)
			{
				transaction = docExchange.AddTransaction(conn.Email, party.Email, string.Empty, string.Empty,
								TransactionDirection.Out, TransactionStatus.Created, Repository.Enums.TransactionType.SendResponse,
								(byte)Repository.Enums.TransactionType.SendResponse);
			}
			// The transaction is confirmed before HandleAnswer runs. HandleAnswer reads its
			// documents and may add receipt transactions to the exchange.
			transaction.Status = TransactionStatus.Delivered;

			var ans = HandleAnswer(conn, party, docExchange, transaction);
			// HandleAnswer returns null when the transaction has no customer document. Here that
			// null is added to the list as it is.
			documents.Add(ans);

			// The status is always Success, with no other outcome.
			creatingStatus = DocumentCreatingStatus.Success;

			return documents;
		}

		#endregion
	}
}
