using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.LogicLayer.Enums;

namespace LANBEREL.Tax.LogicLayer.Entities
{
	/// <summary>
	/// Результат обработки входящего сообщения.
	/// </summary>
	public class ProcessMessageResult
	{
		public ProcessMessageResult(DocumentContentType documentType, MessageProcessState processState)
		{
			DocumentType = documentType;
			ProcessState = processState;
		}

		/// <summary>
		/// Тип содержимого полученного документа.
		/// </summary>
		public DocumentContentType DocumentType { get; private set; }

		/// <summary>
		/// Состояние обработки.
		/// </summary>
		public MessageProcessState ProcessState { get; private set; }
	}
}
