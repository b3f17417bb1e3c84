namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.ExchangeActions
{
	using System.IO;
	using Enums;
	using LANBEREL.Utility.Extensions;
	using LANBEREL.Utility.Extensions.EnumExtensions;

	using DocumentType = Repository.Enums.DocumentType;

	/// <summary>
	/// Делегирует процесс ответной отправки уведомления о подтверждении подписи
	/// </summary>
	public class NotifySignAcceptAction : NotifySignAction
	{
		/// <summary>
		/// Возвращает имя входного файла
		/// </summary>
		/// <param name="mainDocContent">Содержание входного документа</param>
		protected override string GetMainDocumentName(byte[] mainDocContent)
		{
			// Only the file identifier of the accept notice is needed; the whole XML is parsed to
			// reach it.
			using (var stream = new MemoryStream(mainDocContent))
			{
				// считываем основной документ
				var mainDoc = _serializationService.Deserialize<global::Edo.Repository.Xml.Format.IZ_ACCEPT.Файл>(stream);
				// The ИдФайл of the incoming file becomes the name this reply refers to.
				return mainDoc.ИдФайл;
			}
		}

		/// <summary>
		/// Определяет можно ли выполнить действие
		/// </summary>
		protected override bool CanExecute()
		{
			//проверка в первом пакете
			return Context.InputBuilder.PackageDescription.AnyFirstDocumentByType(
				Context.Environment.TransactionRule.MainDocuments).DocumentType == DocumentType.NoteSignAccept.ToStringValue();
		}
	}
}
