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
	}
}
