namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.ExchangeActions
{
	using System.IO;
	using Enums;
	using LANBEREL.Utility.Extensions;
	using LANBEREL.Utility.Extensions.EnumExtensions;

	using DocumentType = Repository.Enums.DocumentType;

	/// <summary>
	/// Делегирует процесс ответной отправки уведомления о отказе в подтверждении подписи
	/// </summary>
	public class NotifySignRejectAction : NotifySignAction
	{
		/// <summary>
		/// Возвращает имя входного файла
		/// </summary>
		/// <param name="mainDocContent">Содержание входного документа</param>
		protected override string GetMainDocumentName(byte[] mainDocContent)
		{
			// The reject notice uses its own format, so it is parsed as that format just to read
			// ИдФайл.
			using (var stream = new MemoryStream(mainDocContent))
			{
				// считываем основной документ
				var mainDoc = _serializationService.Deserialize<global::Edo.Repository.Xml.Format.UO_SIGN.Файл>(stream);
				// The returned ИдФайл is the name the reply links back to.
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
				Context.Environment.TransactionRule.MainDocuments).DocumentType == DocumentType.NoteSignReject.ToStringValue();
		}
	}
}
