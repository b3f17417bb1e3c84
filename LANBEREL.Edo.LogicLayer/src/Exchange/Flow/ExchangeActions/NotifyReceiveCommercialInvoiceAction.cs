namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.ExchangeActions
{
	using System;
	using System.IO;
	using DAL.Entities;
	using global::Edo.Repository.Xml.Format.IZVPOL;
	using Enums;
	using Repository;
	using Repository.PackageBuilder;
	using global::Edo.Repository.Xml;
	using LANBEREL.Repository;
	using LANBEREL.Repository.DAL.Entities;
	using LANBEREL.Utility.Common;
	using LANBEREL.Utility.Extensions;
	using LANBEREL.Utility.Extensions.EnumExtensions;
	using DocumentType = Repository.Enums.DocumentType;
	using ParticipantRole = Repository.Enums.ParticipantRole;

	/// <summary>
	/// Делегирует процесс отправки уведомления о получении счета фактуры
	/// </summary>
	public class NotifyReceiveCommercialInvoiceAction : NotifyAbonentAction
	{
		/// <summary>
		/// Создает документ
		/// </summary>
		/// <param name="mainDocContent">Содержание входного документа</param>
		/// <param name="mainDocFileName">Имя входного файла</param>
		/// <param name="transaction">Транзакция</param>
		protected override IDocument CreateDocument(byte[] mainDocContent, string mainDocFileName, IDocExTransaction transaction)
		{
			IDocument outputDocument = _docRep.CreateNew()
				.Configure(string.Empty, string.Empty, string.Empty, DateTime.UtcNow, DocumentType.NoteConfirm)
				.AssociateWithConnection(_targetConn).AssociateWithContractingParty(_targetExchange.TargetContractingParty)
				.AssociateWithTransaction(transaction).Done();

			var resources = Context.Environment.GetData<IVariableResources>(ExchangeActionsContextParams.VarResources.ToStringValue());
			using (var stream = new MemoryStream(mainDocContent))
			{
				// Unlike the clarification notice, СведПолФайл is not set here; the parser below
				// fills the confirmation details into root from the incoming invoice.
				var root = new global::Edo.Repository.Xml.Format.IZVPOL.Файл
				{
					ВерсПрог = resources.ProductVersion.ToString(),
					ИдФайл = outputDocument.Name,
					Документ = new ФайлДокумент
					{
						УчастЭДО = new ФайлДокументУчастЭДО
						{
							// Указывается идентификатор ЭДО организации, которая отправляет извещение о получении файла.
							ИдУчастЭДО = _targetConn.AbonentIdentifier,
							// Указывается наименование и ИНН ЮЛ или ФИО и ИНН ИП ЭДО организации, которая отправляет извещение о получении файла.
							Item = GetLegalInfoToNote(_targetConn)
						},
						// Сведения об извещении о получении файла
						СвИзвПолуч = new ФайлДокументСвИзвПолуч
						{
							// Указывается дата подписания электронной подписью уведомления о получении файла.
							ДатаПол = DateTime.Now.ToString("dd.MM.yyyy"),
							// Указывается время подписания электронной подписью уведомления о получении файла.
							ВремяПол = DateTime.Now.ToString("HH.mm.ss")
						},
						//	Сведения об организации, отправившей полученный файл
						ОтпрДок = new ФайлДокументОтпрДок
						{
							// Указывается идентификатор ЭДО организации, которая отправила полученный файл.
							ИдУчастЭДО = _targetExchange.TargetContractingParty.AbonentIdentifier,
							// Указывается наименование и ИНН ЮЛ или ФИО и ИНН ИП ЭДО организации, которая отправила полученный файл.
							Item = GetLegalInfoToNote(_targetExchange.TargetContractingParty.LegalInfo)
						},
						Подписант = GetIzvSignerInfo(_targetConn.Company.CeoCertificate)
					},
				};

				// The stream is rewound so the parser factory can inspect the content from its
				// first byte.
				stream.Position = 0;
				// The parser is chosen from the content itself, so an invoice in any format the
				// factory recognizes can be confirmed; the main document signatures are passed in
				// to go into the notice.
				_contentParserFactory.GetParser(stream).FillConfirmation(root, GetMainDocSignsContent());
				stream.Position = 0;
				// The serialized notice is written in Windows-1251, replacing any earlier content
				// of the output document.
				using (Stream outputStream = _serializationService.Serialize(root, Encodings.Windows1251))
				{
					outputDocument.ClearContent();
					outputDocument.Content.WriteData(outputStream.ReadAllBytes());
				}
				return outputDocument;
			}
		}

		/// <summary>
		/// Конфигурирует пакет
		/// </summary>
		protected override void ConfigureOutPackage(INewPackageBuilder outputBuilder)
		{
			// Routing matches the clarification notice: from the abonent to the contracting party,
			// with the NotifyDocumentReceive main document code.
			string src = _targetConn.AbonentIdentifier;
			string dst = _targetExchange.TargetContractingParty.AbonentIdentifier;
			outputBuilder.SetupParticipants(ParticipantRole.Abonent, src, ContractorRole, dst);
			outputBuilder.SetupMainDocCode((int)DocumentType.NoteConfirm);
		}
	}
}
