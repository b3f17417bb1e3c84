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
	/// Делегирует процесс отправки уведомления об уточнении
	/// </summary>
	public class NotifyClarificationAction : NotifyAbonentAction
	{
		/// <summary>
		/// Создает документ
		/// </summary>
		/// <param name="mainDocContent">Содержание входного документа</param>
		/// <param name="mainDocFileName">Имя входного файла</param>
		/// <param name="transaction">Транзакция</param>
		protected override IDocument CreateDocument(byte[] mainDocContent, string mainDocFileName, IDocExTransaction transaction)
		{
			// The output document is created first because its generated Name becomes ИдФайл of
			// the notice; the empty strings leave naming to the repository.
			IDocument outputDocument = _docRep.CreateNew()
				.Configure(string.Empty, string.Empty, string.Empty, DateTime.UtcNow, DocumentType.NoteConfirm)
				.AssociateWithConnection(_targetConn).AssociateWithContractingParty(_targetExchange.TargetContractingParty)
				.AssociateWithTransaction(transaction).Done();

			var resources = Context.Environment.GetData<IVariableResources>(ExchangeActionsContextParams.VarResources.ToStringValue());
			// The incoming clarification file is parsed from memory; a body that does not
			// deserialize as that format throws here before anything is written to the output
			// document.
			using (var stream = new MemoryStream(mainDocContent))
			{
				// получаем документ уточнения
				var refinementDoc = _serializationService.Deserialize<global::Edo.Repository.Xml.Format.UVUTOCH.Файл>(stream);

				// Sender block and ОтпрДок are both filled from the same connection, so the notice
				// names this abonent twice.
				var root = new global::Edo.Repository.Xml.Format.IZVPOL.Файл
				{
					// Written with the product version from the environment resources, so every
					// notice built by this run carries the same value.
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
							ВремяПол = DateTime.Now.ToString("HH.mm.ss"),
							// Сведения о файле, полученном организацией, подписавшей уведомление о получении файла
							СведПолФайл = new ФайлДокументСвИзвПолучСведПолФайл
							{
								// Указывается имя файла, полученного организацией, подписавшей уведомление о получении файла.
								ИмяПостФайла = refinementDoc.ИдФайл,
								// Данные о полученного файле
								ДанПолучДок = refinementDoc.Документ.СвУведУточ.ДанПолучДок.IsNotNull()
									? new ФайлДокументСвИзвПолучСведПолФайлДанПолучДок
									{
										ДатаДок = refinementDoc.Документ.СвУведУточ.ДатаПол,
										НаимДок = refinementDoc.Документ.СвУведУточ.ДанПолучДок.НаимДок,
										НомДок = refinementDoc.Документ.СвУведУточ.ДанПолучДок.НомСФ,
									}
									: null,
								ЭЦППолФайл = GetMainDocSignsContent(),
							}
						},
						//	Сведения об организации, отправившей извещение о получении файла
						ОтпрДок = new ФайлДокументОтпрДок
						{
							// Указывается идентификатор ЭДО организации, которая отправляет извещение о получении файла.
							ИдУчастЭДО = _targetConn.AbonentIdentifier,
							// Указывается наименование и ИНН ЮЛ или ФИО и ИНН ИП ЭДО организации, которая отправляет извещение о получении файла.
							Item = GetLegalInfoToNote(_targetConn)
						},
						Подписант = GetIzvSignerInfo(_targetConn.Company.CeoCertificate)
					},
				};

				// The notice is serialized in Windows-1251; ClearContent comes before WriteData so
				// earlier content on the output document is not left ahead of the new bytes.
				using (var outputStream = _serializationService.Serialize(root, Encodings.Windows1251))
				{
					outputDocument.ClearContent();
					outputDocument.Content.WriteData(outputStream.ReadAllBytes());
				}
				// The returned document still belongs to the transaction it was associated with
				// above.
				return outputDocument;
			}
		}

		/// <summary>
		/// Конфигурирует пакет
		/// </summary>
		protected override void ConfigureOutPackage(INewPackageBuilder outputBuilder)
		{
			// The abonent is always the source and the contracting party always the destination,
			// so the notice travels back to whoever sent the clarification.
			string src = _targetConn.AbonentIdentifier;
			string dst = _targetExchange.TargetContractingParty.AbonentIdentifier;
			outputBuilder.SetupParticipants(ParticipantRole.Abonent, src, ContractorRole, dst);
			outputBuilder.SetupMainDocCode((int)DocumentType.NoteConfirm);
		}
	}
}
