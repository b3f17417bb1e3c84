/*
 * String keys under which environment parameters of the attachment functions are stored and looked
 * up. The key is the string value, not the constant name, so a value must stay unchanged while any
 * code writes or reads a parameter under it.
 */
namespace LANBEREL.Tax.CustomFunctions.WorkWithDocuments.Attachments
{
	/// <summary>
	/// Имена параметров окружения функций работы с вложениями налоговых документов.
	/// </summary>
	public static class TaxAttachmentsParamNames
	{
		public const string Document = "TaxAttachmentsParamNames:Document";
		public const string Attachment = "TaxAttachmentsParamNames:Attachment";
		public const string Attachments = "TaxAttachmentsParamNames:Attachments";
		public const string ContinueAction = "TaxAttachmentsParamNames:ContinueAction";
		public const string SaveDocumentAction = "TaxAttachmentsParamNames:SaveDocumentAction";
		public const string EventAggregator = "TaxAttachmentsParamNames:EventAggregator";
		public const string HostFactory = "TaxAttachmentsParamNames:HostFactory";
		public const string RegionManager = "TaxAttachmentsParamNames:RegionManager";
		public const string ViewMode = "TaxAttachmentsParamNames:ViewMode";
	}
}
