namespace LANBEREL.Edo.LogicLayer.Constants
{
	/// <summary>
	/// Константы, связанные с роумингом
	/// </summary>
	public class EdoRoamingConstants
	{
		/// <summary>
		/// Имя XML файла приглашения в архиве роуминга
		/// </summary>
		public const string InviteFileName = "description.xml";

		/// <summary>
		/// Имя XML файла уведомлений в архиве роуминга
		/// </summary>
		public const string ReceiptFileName = "receipts.xml";
	}
}
