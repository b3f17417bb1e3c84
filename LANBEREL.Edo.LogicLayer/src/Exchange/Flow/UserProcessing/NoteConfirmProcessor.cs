using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Edo.Repository.Xml.DocumentContentParsing;
using Edo.Repository.Xml.Format.IZVPOL;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.LogicLayer.Document.Transform;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.LogicLayer.Exchange.Flow.ExchangeActions;
using LANBEREL.Edo.LogicLayer.Package;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.LogicLayer.Utility;
using LANBEREL.Edo.Repository;
using LANBEREL.Edo.Repository.Package;
using LANBEREL.Edo.Repository.PackageBuilder;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.Repository;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Crypto.Extensions;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Utility.Common;
using LANBEREL.Edo.FormInfrastructure.SearchParam;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.UserProcessing
{
	/// <summary>
	/// Класс описывает алгоритм формирования документооборота: Покупатель-Продавец, вида 
	/// "Ответ на Титул Продавца (формат: ON_SCHFDOPP)"
	/// При формировании титула продавца электронный документ ON_SCHFDOP обрабатывается с ответным электронным документом IZVPOL (Извещение о получении первичного документа)
	/// </summary>
	internal class NoteConfirmProcessor: AnswerCustomerProcessor
	{
		#region Поля

		private readonly IVariableResources _varResources;
		private readonly IDocumentContentParserFactory _contentParserFactory;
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
		/// <param name="contentParserFactory">Фабрика для генерации класса, предоставляющего набор методов для работы с содержимым электронных документов</param>
		/// <param name="roleDetector">Компонент для определения роли контрагентов</param>
		/// <param name="searchSrv">Сервис для получения значений параметров из содержимого электронных документов</param>
		/// <param name="contractorsService">Сервис, позволяющий взаимодействовать с сервером контрагентов</param>
		public NoteConfirmProcessor(IPackageBuildService packBuildService, IVariableResources varResources,
			IEdoDalFacade dalFacade, IPackagingService packagingService,
			IPackageFileFacadeService packFileService, ISerializationService serializationService,
			IDocumentTransformFactory docTransformFactory, IDocumentContentParserFactory contentParserFactory,
			IRoleDetector roleDetector, IEdoSearchParamEngineService searchSrv, ICounterAgentWcfService contractorsService)
			: base(packBuildService,dalFacade, packagingService, packFileService,
			serializationService, docTransformFactory, searchSrv, contractorsService)
		{
			_varResources = varResources;
			_contentParserFactory = contentParserFactory;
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
			// Same setup as TitleCustomerProcessor, but stamped with the NoteConfirm transition
			// and packed as a NoteConfirmPackage.
			INewPackageBuilder builder = _packageBuildService.GetBuilderBy(docEx.Type).CreateNew<NoteConfirmPackage>();
			builder.SetupExchange(docEx.Type, docEx.ExchangeGuid,
				(byte) Repository.Enums.TransactionType.NoteConfirm, Repository.Enums.TransactionType.NoteConfirm.ToStringValue(),
				docEx.GroupExchangeIdentifier);
			builder.SetupVersions("ЭДО:1.0", _varResources.XTaxSystem);
			var senderIdentifier = docEx.AssociatedConnection.AbonentIdentifier;
			var recipientIdentifier = docEx.TargetContractingParty.AbonentIdentifier;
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
			ICollection<IDocument> documents = new List<IDocument>();

			// Any existing NoteConfirm transaction is reused whatever its status. This differs
			// from TitleCustomerProcessor, which reuses only a SendResponse in New status.
			var transaction = docExchange.RelatedTransactions.FirstOrDefault(t => t.Type == Repository.Enums.TransactionType.NoteConfirm);
			// если не нашли то создаем новую NoteConfirm
			if (transaction == null)
			{
				transaction = docExchange.AddTransaction(conn.Email, party.Email, string.Empty, string.Empty,
												 TransactionDirection.Out, TransactionStatus.Created,
												 Repository.Enums.TransactionType.NoteConfirm, (byte) Repository.Enums.TransactionType.NoteConfirm);
			}
			transaction.Status = TransactionStatus.Delivered;

			// The document is created with empty names and later renamed by TransformDocumentName.
			// ИдФайл is taken from that final name without its extension, so the renaming must
			// happen first.
			var document = _dalFacade.Repositories.DocumentRepository.CreateNew()
									 .Configure(string.Empty, string.Empty, string.Empty, DateTime.UtcNow, Repository.Enums.DocumentType.NoteConfirm, false)
                                     .AssociateWithConnection(conn)
									 .AssociateWithContractingParty(party)
									 .AssociateWithTransaction(transaction)
									 .Done();

			document = TransformDocumentName(conn, party, document);
			// Exactly one initial document is required in the first transaction. Otherwise Single
			// throws.
			var sourceDocument = docExchange.FirstTransaction.RelatedDocuments.Single(
				d => Repository.Constants.InitialDocumentsTypes.Contains(d.Type));

			var izvpolXml = new global::Edo.Repository.Xml.Format.IZVPOL.Файл
			{
				ВерсПрог = _varResources.ProductVersion.ToString(),
				ИдФайл = Path.GetFileNameWithoutExtension(document.Name),
				Документ = new ФайлДокумент
				{
					УчастЭДО = new ФайлДокументУчастЭДО { ИдУчастЭДО = conn.AbonentIdentifier, Item = GetLegalInfoToNote(conn) },
					СвИзвПолуч = new ФайлДокументСвИзвПолуч { ВремяПол = DateTime.Now.ToString("HH.mm.ss"), ДатаПол = DateTime.Now.ToString("dd.MM.yyyy")},
					ОтпрДок = new ФайлДокументОтпрДок { ИдУчастЭДО = party.AbonentIdentifier, Item = NotifyConfirmAction.GetLegalInfoToNote(party.LegalInfo) },
					Подписант = GetIzvSignerInfo(conn.Company.CeoCertificate),
				}
			};
			// The stream is rewound so the parser reads the content from the start.
			sourceDocument.Content.Position = 0;
			var parser = _contentParserFactory.GetParser(sourceDocument.Content);

			// Every signature of the source document is Base64-encoded in order, so
			// FillConfirmation can embed them in the notice.
			var signatures = sourceDocument.DocumentSignatures.Select(s => Convert.ToBase64String(s.Content.ReadAllBytes())).ToArray();
			parser.FillConfirmation(izvpolXml, signatures);
			
			// The stream is rewound again so that later readers of the source content start at the
			// beginning.
			sourceDocument.Content.Position = 0;

			// The notice is serialized as Windows-1251, and the document's old content is cleared
			// before the new bytes are written.
			using (Stream content = _serializationService.Serialize(izvpolXml, Encodings.Windows1251))
			{
				document.ClearContent();
				document.Content.WriteData(content.ReadAllBytes());
			}
			var receiptTransaction = docExchange.RelatedTransactions.FirstOrDefault(t => t.Type == Repository.Enums.TransactionType.NoteConfirmReceipt);
			// A NoteConfirmReceipt transaction that already exists is reset to New so it is
			// processed again. If there is none, nothing is created.
			if (receiptTransaction != null)
			{
				receiptTransaction.Status = TransactionStatus.Created;
			}

			// The notice is added first and the answer second, and the answer is added only when
			// HandleAnswer found one.
			documents.Add(document);
			var ans = HandleAnswer(conn, party, docExchange, transaction);
			if (ans != null)
			{
				documents.Add(ans);
			}

			creatingStatus = DocumentCreatingStatus.Success;

			return documents;
		}

		private object GetLegalInfoToNote(IConnection conn)
		{
			// A company gets legal-entity details with INN, KPP and full name. Every other
			// taxpayer type falls through to the individual's details.
			if (conn.Company.TaxpayerType == LANBEREL.Repository.Enums.TaxpayerTypeEnum.Organization)
			{
				return new ЮЛТип
				{
					ИННЮЛ = conn.Company.InnString,
					КПП = conn.GetKppWithCheck(),
					НаимОрг = conn.Company.CompanyFullName
				};
			}

			return new ФЛТип
			{
				ИННФЛ = conn.Company.InnString,
				ФИО = new ФИОТип{Имя = conn.Company.FirstName, Фамилия = conn.Company.LastName, Отчество = conn.Company.MiddleName},
			};
		}

		/// <summary>
		/// The signer's name and position are parsed from the certificate subject. The return
		/// values of the Try calls are ignored, so fields that cannot be found are simply left
		/// unset.
		/// </summary>
		private ФайлДокументПодписант GetIzvSignerInfo(X509Certificate2 cert)
		{
			string position;
			cert.TryGetPositionFromSubject(out position);
			string lastName, firstName, middleName;
			cert.TryGetNamesFromSubject(out lastName, out firstName, out middleName);
			return new ФайлДокументПодписант
				{
					ФИО = new ФИОТип {Имя = firstName, Отчество = middleName, Фамилия = lastName},
					Должность = position
				};
		}

		#endregion
	}
}
