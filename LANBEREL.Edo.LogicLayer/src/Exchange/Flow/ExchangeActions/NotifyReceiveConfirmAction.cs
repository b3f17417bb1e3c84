namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.ExchangeActions
{
	using System;
	using System.IO;
	using DAL.Entities;
	using global::Edo.Repository.Xml.Format.IZVPOL;
	using Enums;
	using Repository;
	using global::Edo.Repository.Xml;
	using LANBEREL.Repository;
	using LANBEREL.Repository.DAL.Entities;
	using LANBEREL.Utility.Common;
	using LANBEREL.Utility.Extensions;
	using LANBEREL.Utility.Extensions.EnumExtensions;
	using DocumentType = Repository.Enums.DocumentType;

	/// <summary>
	/// Делегирует процесс отправки ПРОТОКОЛА ПОЛУЧЕНИЯ ЭЛЕКТРОННОГО ДОКУМЕНТА
	/// </summary>
	public class NotifyReceiveConfirmAction : NotifySpecopAction
	{
		/// <summary>
		/// Создает документ
		/// </summary>
		/// <param name="mainDocContent">Содержание входного документа</param>
		/// <param name="mainDocFileName">Имя входного файла</param>
		/// <param name="transaction">Транзакция</param>
		protected override IDocument CreateDocument(byte[] mainDocContent, string mainDocFileName, IDocExTransaction transaction)
		{
			// The operator's notice is stored as already viewed.
			IDocument outputDocument = _docRep.CreateNew()
				.Configure(string.Empty, string.Empty, string.Empty, DateTime.UtcNow, DocumentType.NoteConfirm, IsViewed: true)
				.AssociateWithConnection(_targetConn).AssociateWithContractingParty(_targetExchange.TargetContractingParty)
				.AssociateWithTransaction(transaction).Done();
			// Resources come from the shared environment; the notice version field depends on them
			// being present.
			var resources = Context.Environment.GetData<IVariableResources>(ExchangeActionsContextParams.VarResources.ToStringValue());
			using (var stream = new MemoryStream(mainDocContent))
			{
				// получаем файл подтверждения получения
				var sourceDoc = _serializationService.Deserialize<global::Edo.Repository.Xml.Format.PDPOL.Файл>(stream);
				// The incoming PDPOL file supplies both the received file name and the signatures
				// being acknowledged.
				var root = new global::Edo.Repository.Xml.Format.IZVPOL.Файл
				{
					ВерсПрог = resources.ProductVersion.ToString(),
					ИдФайл = outputDocument.Name,
					Документ = new ФайлДокумент
					{
						// Сведения об участнике ЭДО, отправившем документ
						УчастЭДО = new ФайлДокументУчастЭДО
						{
							// Идентификатор участника ЭДО арбитра спецоператора самих себя
							ИдУчастЭДО = _targetConn.AbonentIdentifier,
							// ИД и ИНН спецоператора
							Item = GetLegalInfoToNote(_targetConn)
						},
						// Сведения об извещении о получении файла
						СвИзвПолуч = new ФайлДокументСвИзвПолуч
						{
							// Дата подписания извещения о полученни файла
							ДатаПол = DateTime.Now.ToString("dd.MM.yyyy"),
							// Время подписания извещения о полученни файла
							ВремяПол = DateTime.Now.ToString("HH.mm.ss"),
							// Сведения о файле, полученном организацией, подписавшей извещение о получении файла
							СведПолФайл = new ФайлДокументСвИзвПолучСведПолФайл
							{
								//Имя файла получнного организацией
								ИмяПостФайла = sourceDoc.ИдФайл,
								// Ссылка на протокол получения электронного документа участников ЭДО
								ДанПолучДок = null,
								// ЭЦП участников ЭДО
								ЭЦППолФайл = sourceDoc.Документ.СведПодтв.With(sp => sp.СведОтпрФайл.ЭЦППолФайл)
							}
						},
						//	Сведения об организации, отправившей извещение о получении файла
						ОтпрДок = sourceDoc.Документ.ОперЭДО.IsNotNull()
									? new ФайлДокументОтпрДок
										{
											ИдУчастЭДО = sourceDoc.Документ.ОперЭДО.ИдОперЭДО,
											Item = new global::Edo.Repository.Xml.Format.IZVPOL.ЮЛТип
												{
													// When ОперЭДО is missing, ОтпрДок is left as an
													// empty element rather than filled from the
													// connection.
													НаимОрг = sourceDoc.Документ.ОперЭДО.НаимОрг,
													//ИНН спецоператора
													ИННЮЛ = sourceDoc.Документ.ОперЭДО.ИННЮЛ
												}
										}
									: new ФайлДокументОтпрДок(),
						Подписант = GetIzvSignerInfo(_targetConn.Company.CeoCertificate)
					}
				};

				// After writing, Content is rewound to 0 so the next reader of the document starts
				// at the beginning of the XML.
				using (var outputStream = _serializationService.Serialize(root, Encodings.Windows1251))
				{
					outputDocument.ClearContent();
					outputDocument.Content.WriteData(outputStream.ReadAllBytes());
					outputDocument.Content.Position = 0;
				}
				return outputDocument;
			}
		}
	}
}
