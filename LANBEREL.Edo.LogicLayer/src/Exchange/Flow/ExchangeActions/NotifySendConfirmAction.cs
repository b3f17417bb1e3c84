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
	using DocumentType = Repository.Enums.DocumentType;
	using LANBEREL.Utility.Extensions.EnumExtensions;

	/// <summary>
	/// Делегирует процесс отправки ПРОТОКОЛА ПОЛУЧЕНИЯ ЭЛЕКТРОННОГО ДОКУМЕНТА
	/// </summary>
	public class NotifySendConfirmAction : NotifySpecopAction
	{
		/// <summary>
		/// Создает документ
		/// </summary>
		/// <param name="mainDocContent">Содержание входного документа</param>
		/// <param name="mainDocFileName">Имя входного файла</param>
		/// <param name="transaction">Транзакция</param>
		protected override IDocument CreateDocument(byte[] mainDocContent, string mainDocFileName, IDocExTransaction transaction)
		{
			// Stored as already viewed like the receipt confirmation notice, but built from a
			// PDOTPR protocol.
			IDocument outputDocument = _docRep.CreateNew()
				.Configure(string.Empty, string.Empty, string.Empty, DateTime.UtcNow, DocumentType.NoteConfirm, IsViewed: true)
				.AssociateWithConnection(_targetConn).AssociateWithContractingParty(_targetExchange.TargetContractingParty)
				.AssociateWithTransaction(transaction).Done();

			var resources = Context.Environment.GetData<IVariableResources>(ExchangeActionsContextParams.VarResources.ToStringValue());
			using (var stream = new MemoryStream(mainDocContent))
			{
				// получаем протокол
				var protDoc = _serializationService.Deserialize<global::Edo.Repository.Xml.Format.PDOTPR.Файл>(stream);
				// ДанПолучДок is only produced when СведПодтв exists; otherwise it is null, and
				// the date and name come from that block's ДатаОтпр and ИмяПостФайла.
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
								ИмяПостФайла = protDoc.ИдФайл,
								// Данные о полученного файле
								ДанПолучДок = protDoc.Документ.СведПодтв.IsNotNull()
									? new ФайлДокументСвИзвПолучСведПолФайлДанПолучДок
									{
										ДатаДок =protDoc.Документ.СведПодтв.ДатаОтпр,
										НаимДок = protDoc.Документ.СведПодтв.СведОтпрФайл.ИмяПостФайла
									}
									: null,
								ЭЦППолФайл = GetMainDocSignsContent()
							}
						},
						//	Сведения об организации, отправившей извещение о получении файла
						ОтпрДок = new ФайлДокументОтпрДок
						{
							ИдУчастЭДО = _targetConn.AbonentIdentifier,
							Item = GetLegalInfoToNote(_targetConn),
						},
						// Сведения о подписанте
						Подписант = GetIzvSignerInfo(_targetConn.Company.CeoCertificate)
					}
				};
				// The notice is saved in Windows-1251 and Content is rewound afterwards so callers
				// read it from the start.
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
