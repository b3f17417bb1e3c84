namespace LANBEREL.Tax.DAL.Enums
{
	/// <summary>
	/// <para>Представляет возможные состояния сообщения</para>
	/// <seealso cref="LANBEREL.Tax.DAL.Entities.IMessage"/>
	/// </summary>
	public enum MessageFlags {

		/// <summary>
		/// Состояние сообщения неопределено
		/// </summary>
		None,

		/// <summary>
		/// Данное сообщение отправлено
		/// </summary>
		Sent = 0x00000001,

		/// <summary>
		/// Данное сообщение получено
		/// </summary>
		Received = 0x00000002,

		/// <summary>
		/// Сообщение готово к выполнению отправки
		/// </summary>
		SendReady = 0x00000004,

		/// <summary>
		/// Сообщение содержит документы, готовые к обработке
		/// </summary>
		ProcessReady = 0x00000008,

		/// <summary>
		/// Сообщение не может быть обработано
		/// </summary>
		ProcessError = 0x00000010,

		/// <summary>
		/// Отправка сообщения выполняется
		/// </summary>
		Sending = 0x00000020,

		/// <summary>
		/// Получение сообщения выполняется
		/// </summary>
		Receiving = 0x00000040,

		/// <summary>
		/// Сообщение было прочитано
		/// </summary>
		Parsed = 0x00000080,

		/// <summary>
		/// Сообщение было удалено
		/// </summary>
		Deleted = 0x00000100,

		/// <summary>
		/// Сообщение больше не должно обрабатываться
		/// </summary>
		Canceled = 0x00000200,

		/// <summary>
		/// Сообщение скрыто для показа в шлюзе
		/// </summary>
		Hidden = 0x0000300,

		NotViewed = 0x00000400,

		Suspended = 0x00000800,

		FoundDecryptError = 0x00001000,

		ReadinessToSendCamtasiaConfirmation = 0x00002000,

		Synchronized = 0x00004000,

		WaitingAutoSent = 0x00008000,

		VerificationDone = 0x00010000,

		DispatchDone = 0x00020000,

		[System.Obsolete]
		VirusChecked = 0x00040000,

		ReplyToFormat1 = 0x00080000,

		ReplyToFormat3 = 0x00100000

	}
}
