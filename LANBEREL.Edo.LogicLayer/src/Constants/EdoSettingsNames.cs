namespace LANBEREL.Edo.LogicLayer.Constants
{
	using Infrastructure.DAL;

	/// <summary>
	/// Игменования настроек связанных с функционалом Эдо
	/// </summary>
	public class EdoSettingsNames : SettingsNames
	{
		/// <summary>
		/// Опция показывать ли окно подтверждения подписания сообщения
		/// </summary>
		public const string AskConfirmationOnSigning = "Edo:AskConfirmationOnSigning";

		/// <summary>
		/// хост сервера эдо
		/// </summary>
		public const string EdoServerHost = "Edo:PostServerHost";

		/// <summary>
		/// порт wcf сервера эдо
		/// </summary>
		public const string EdoServerPort = "Edo:PostServerWcfPort";

		/// <summary>
		/// хост запасного сервера эдо
		/// </summary>
		public const string EdoServerAlternativeHost = "Edo:PostServerAlternativeHost";

		/// <summary>
		/// порт wcf запасного сервера эдо
		/// </summary>
		public const string EdoServerAlternativePort = "Edo:PostServerAlternativeWcfPort";

		/// <summary>
		/// Спецоператор
		/// </summary>
		public const string SpecopInn = "Edo:SpecopInn";

		/// <summary>
		/// Спецоператор
		/// </summary>
		public const string SpecopName = "Edo:SpecopName";

		/// <summary>
		/// Спецоператор
		/// </summary>
		public const string SpecopIdentifier = "Edo:SpecopIdentifier";

		/// <summary>
		/// Отпечаток сервера обмена
		/// </summary>
		public const string PostServerThumbprint = "Edo:PostServerExchangeThumbprint";

		/// <summary>
		/// Отпечаток серта, который мы тянем с сервера обмена, для реал-тайм обмена
		/// </summary>
		public const string PostServerSearchThumbprint = "Edo:PostServerThumbprint";

		/// <summary>
		/// Игнорировать жадину от ЭДО
		/// </summary>
		public const string IgnoreEdoGreed = "Edo:IgnoreEdoGreed";

		/// <summary>
		/// Дата с которой показывать сообщение о подписании документов не сформированной ответственностью организации. Может быть пустым
		/// </summary>
		public const string StartDateShowResponsibleMessage = "Edo:StartDateShowResponsibleMessage";

		/// <summary>
		/// Индикатор обновления и автоматической отправки корректировочных документов 1115 и 1115131.
		/// </summary>
		public const string UpdateContent1115131Auto = "Edo:UpdateContent1115131Auto";

		/// <summary>
		/// Индикатор обновления и ручной отправки корректировочных документов 1115 и 1115131.
		/// </summary>
		public const string UpdateContent1115131Manual = "Edo:UpdateContent1115131Manual";
	}
}
