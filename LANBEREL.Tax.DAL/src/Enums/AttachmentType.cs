namespace LANBEREL.Tax.DAL.Enums
{
	using System.ServiceModel;

	using LANBEREL.Utility.Reflection;
	using LANBEREL.Resources.Tax;

	using LANBEREL.Tax.DAL.Attributes;

	/// <summary>
	/// Тип присоединенного файла 
	/// </summary>
	[FriendlyName(typeof(Text))]
	public enum AttachmentType {

		/// <summary>
		/// Неформализованный документ
		/// </summary>
		Nonformal = 0,

		/// <summary>
		/// Служебная записка
		/// </summary>
		Note = 1,

		/// <summary>
		/// Акт налоговой проверки
		/// </summary>
		AuditReport = 2,

		/// <summary>
		/// Акт об объединении
		/// </summary>
		AuditUnion = 3,

		/// <summary>
		/// Сканированный документ
		/// </summary>
		[FillParamsControl(@"TORDALOR.Tax.Module.Controls.FillAttachmentParams.DocScanParamsControl")]
		[RequiredDocCodeParams(InventoryDocumentCodes.Code_0924, @"1165034",
			AttachmentParam.DocDate,
			AttachmentParam.DocNumber,
			AttachmentParam.TotalSumInDoc,
			AttachmentParam.AmountOfTaxInDoc,
			AttachmentParam.RequisitesOfPerson
		)]
		[RequiredDocCodeParams(InventoryDocumentCodes.Code_1665, @"1165034",
			AttachmentParam.DocDate,
			AttachmentParam.DocNumber,
			AttachmentParam.TotalSumInDoc,
			AttachmentParam.BaseDocNumber,
			AttachmentParam.BaseDocDate,
			AttachmentParam.RequisitesOfPerson
		)]
		[OptionalDocCodeParams(InventoryDocumentCodes.Code_1665, @"1165034", new[] { AttachmentParam.AmountOfTaxInDoc})]
		[RequiredDocCodeParams(InventoryDocumentCodes.Code_2181, @"1165034",
			AttachmentParam.DocDate,
			AttachmentParam.TotalSumInDoc,
			AttachmentParam.BaseDocNumber,
			AttachmentParam.BaseDocDate,
			AttachmentParam.RequisitesOfPerson
		)]
		[OptionalDocCodeParams(InventoryDocumentCodes.Code_2181, @"1165034", new[] { AttachmentParam.PeriodOfDoc, AttachmentParam.DocNumber, AttachmentParam.AmountOfTaxInDoc })]
		[RequiredDocCodeParams(InventoryDocumentCodes.Code_2330, @"1165034",
			AttachmentParam.DocDate,
			AttachmentParam.DocNumber,
			AttachmentParam.TotalSumInDoc,
			AttachmentParam.BaseDocNumber,
			AttachmentParam.BaseDocDate,
			AttachmentParam.SubjectOfDoc,
			AttachmentParam.RequisitesOfPerson
		)]
		[OptionalDocCodeParams(InventoryDocumentCodes.Code_2330, @"1165034", new[] { AttachmentParam.AmountOfTaxInDoc })]
		[RequiredDocCodeParams(InventoryDocumentCodes.Code_2234, @"1165034",
			AttachmentParam.DocDate,
			AttachmentParam.TotalSumInDoc,
			AttachmentParam.RequisitesOfPerson
		)]
		[OptionalDocCodeParams(InventoryDocumentCodes.Code_2234, @"1165034", 
			new[] { AttachmentParam.DocNumber, AttachmentParam.AmountOfTaxInDoc, AttachmentParam.BaseDocNumber, AttachmentParam.BaseDocDate })]
		[RequiredDocCodeParams(InventoryDocumentCodes.Code_2745, @"1165034",
			AttachmentParam.DocDate,
			AttachmentParam.DocNumber,
			AttachmentParam.BaseDocNumber,
			AttachmentParam.BaseDocDate,
			AttachmentParam.SubjectOfDoc,
			AttachmentParam.RequisitesOfPerson
		)]
		[OptionalDocCodeParams(InventoryDocumentCodes.Code_2745, @"1165034", new[] { AttachmentParam.AmountOfTaxInDoc, AttachmentParam.TotalSumInDoc })]
		[RequiredDocCodeParams(InventoryDocumentCodes.Code_2766, @"1165034",
			AttachmentParam.DocDate,
			AttachmentParam.DocNumber,
			AttachmentParam.SubjectOfDoc,
			AttachmentParam.RequisitesOfPerson
		)]
		[OptionalDocCodeParams(InventoryDocumentCodes.Code_2766, @"1165034", new[] { AttachmentParam.AmountOfTaxInDoc, AttachmentParam.TotalSumInDoc })]
		[RequiredDocCodeParams(InventoryDocumentCodes.Code_2215, @"1165034",
			AttachmentParam.DocNumber
		)]
		[RequiredDocCodeParams(InventoryDocumentCodes.Code_2216, @"1165034",
			AttachmentParam.DocNumber,
			AttachmentParam.BaseDocNumber
		)]
		[RequiredDocCodeParams(InventoryDocumentCodes.Code_2799, @"1165034",
			AttachmentParam.DocDate,
			AttachmentParam.DocNumber,
			AttachmentParam.BaseDocNumber,
			AttachmentParam.BaseDocDate,
			AttachmentParam.RequisitesOfPerson
		)]
		[RequiredDocCodeParams(InventoryDocumentCodes.Code_2772, @"1165034",
			AttachmentParam.DocDate,
			AttachmentParam.DocNumber,
			AttachmentParam.TotalSumInDoc,
			AttachmentParam.AmountOfTaxInDoc,
			AttachmentParam.BaseDocDate
		)]
		[OptionalDocCodeParams(InventoryDocumentCodes.Code_2772, @"1165034",
			AttachmentParam.BaseDocNumber)]
		[RequiredDocCodeParams(InventoryDocumentCodes.Code_9998, @"1184002",
			AttachmentParam.SerialNumberOfRequestedDoc)]
		[OptionalForAllDocCodesParams(AttachmentParam.SerialNumberOfRequestedDoc,
			AttachmentParam.BaseDocInfo,
			AttachmentParam.BaseDocFileName)]
		[RequiredForAllDocCodesParams(AttachmentParam.KNDCode, AttachmentParam.DocName)]
		DocScan = 4,

		/// <summary>
		/// Файл, содержащий XML
		/// </summary>
		[FillParamsControl(@"TORDALOR.Tax.Module.Controls.FillAttachmentParams.DocXmlParamsControl")]
		[RequiredDocCodeParams(InventoryDocumentCodes.Code_2181, @"1165034",
			AttachmentParam.BaseDocNumber,
			AttachmentParam.BaseDocDate
		)]
		[OptionalForAllDocCodesParams(
			AttachmentParam.SerialNumberOfRequestedDoc,
			AttachmentParam.BaseDocInfo,
			AttachmentParam.BaseDocFileName
		)]
		[RequiredForAllDocCodesParams(AttachmentParam.KNDCode)]
		DocXml = 5,

		/// <summary>
		/// Подпись документа
		/// </summary>
		DocSignature = 6,

		/// <summary>
		/// Примечания к референтным файлам
		/// </summary>
		NotesToRaws = 7,
		/// <summary>
		/// отч. о движ. субьекта от ЮЛ к ФЛ ПО ИОН
		/// </summary>
		OtchDvSrUstDeyat = 8,
		/// <summary>
		/// отч. о подан. сведений ЮЛ к ФЛ
		/// </summary>
		OtchPotDenSr = 9,
		/// <summary>
		/// отч. об исчислении капитала ФЛ-я
		/// </summary>
		OtchIsmKap = 10,
		/// <summary>
		/// примечания к 2-НДФЛ ФЛ-я
		/// </summary>
		PrimechStr = 11,

		Xsd = 12,

		Format = 13,

		ExcelMatrix = 14,

		SignRoaming = 15,

		Inventory = 16,

		Common = 17,

		Monitoring = 18,

		Exonerement = 19,

		/// <summary>
		/// Опись вложений к электронному реестру (открывается сразу, без выбора вида вложения)
		/// </summary>
		VCardOpinionInventory = 20,

		// Синонимы существующих видов; стоят последними, чтобы не сдвигать нумерацию. Вид хранится
		// числом; у синонимов видов с ресурсом названия указан тот же ресурс.

		/// <summary>
		/// Вид не выбран (значение по умолчанию), то же, что <see cref="Nonformal"/>
		/// </summary>
		[FriendlyName(typeof(Text), @"AttachmentType_Nonformal")]
		Undefined = Nonformal,

		/// <summary>
		/// Произвольный файл, то же, что <see cref="Nonformal"/>
		/// </summary>
		[FriendlyName(typeof(Text), @"AttachmentType_Nonformal")]
		General = Nonformal,

		/// <summary>
		/// Файл, выбранный пользователем, то же, что <see cref="Nonformal"/>
		/// </summary>
		[FriendlyName(typeof(Text), @"AttachmentType_Nonformal")]
		UserDefined = Nonformal,

		/// <summary>
		/// Пояснительная записка, то же, что <see cref="Note"/>
		/// </summary>
		[FriendlyName(typeof(Text), @"AttachmentType_Note")]
		NoteToAuditReport = Note,

		/// <summary>
		/// Заключение ревизионного союза, то же, что <see cref="AuditUnion"/>
		/// </summary>
		[FriendlyName(typeof(Text), @"AttachmentType_AuditUnion")]
		UnionsConclusion = AuditUnion,

		/// <summary>
		/// Сканированный документ, то же, что <see cref="DocScan"/>
		/// </summary>
		[FriendlyName(typeof(Text), @"AttachmentType_DocScan")]
		Scan = DocScan,

		/// <summary>
		/// Файл скана (pdf, изображение), то же, что <see cref="DocScan"/>
		/// </summary>
		[FriendlyName(typeof(Text), @"AttachmentType_DocScan")]
		PdfFile = DocScan,

		/// <summary>
		/// Файл XML, то же, что <see cref="DocXml"/>
		/// </summary>
		[FriendlyName(typeof(Text), @"AttachmentType_DocXml")]
		Normal = DocXml,

		/// <summary>
		/// Файл XML, то же, что <see cref="DocXml"/>
		/// </summary>
		[FriendlyName(typeof(Text), @"AttachmentType_DocXml")]
		Xml = DocXml,

		/// <summary>
		/// Файл XML, то же, что <see cref="DocXml"/>
		/// </summary>
		[FriendlyName(typeof(Text), @"AttachmentType_DocXml")]
		XmlFile = DocXml,

		/// <summary>
		/// Примечания к референтным файлам, то же, что <see cref="NotesToRaws"/>
		/// </summary>
		NOTES_TO_RAWS_IN_ZENDATRA = NotesToRaws,

		/// <summary>
		/// То же, что <see cref="OtchDvSrUstDeyat"/>
		/// </summary>
		OTCH_DV_SR_USTDEYAT = OtchDvSrUstDeyat,

		/// <summary>
		/// То же, что <see cref="OtchPotDenSr"/>
		/// </summary>
		OTCH_POT_DEN_SR = OtchPotDenSr,

		/// <summary>
		/// То же, что <see cref="OtchIsmKap"/>
		/// </summary>
		OTCH_ISM_KAP = OtchIsmKap,

		/// <summary>
		/// То же, что <see cref="PrimechStr"/>
		/// </summary>
		PRIMECH_STR = PrimechStr,

		/// <summary>
		/// То же, что <see cref="OtchDvSrUstDeyat"/>
		/// </summary>
		AmountOfIncome = OtchDvSrUstDeyat,

		/// <summary>
		/// То же, что <see cref="OtchPotDenSr"/>
		/// </summary>
		AmountOfCreditsInSocialTax = OtchPotDenSr,

		/// <summary>
		/// То же, что <see cref="OtchIsmKap"/>
		/// </summary>
		AmountOfCreditsInEnterpriseSocialTax = OtchIsmKap,

		/// <summary>
		/// То же, что <see cref="PrimechStr"/>
		/// </summary>
		RecalculationInformation = PrimechStr,

		/// <summary>
		/// Документ налогового мониторинга, то же, что <see cref="Monitoring"/>
		/// </summary>
		Document = Monitoring,

		/// <summary>
		/// Вложение описи, то же, что <see cref="Inventory"/>
		/// </summary>
		InventoryAttach = Inventory,
	}
}
