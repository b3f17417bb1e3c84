using LANBEREL.Utility.Reflection;
using LANBEREL.Resources.Edo;

namespace LANBEREL.Edo.DAL.Enums
{
	/// <summary>
	/// Статусы документа вложения
	/// </summary>
	[FriendlyName(typeof(Text))]
	public enum AttachmentStatus
	{
		/// <summary>
		/// No status. The description is empty, so nothing is shown for an attachment that has no
		/// status.
		/// </summary>
		[EnumDescription("")]
		None = 0,
        /// <summary>
        /// Ожидание подписи
        /// </summary>
		[EnumDescription("Ожидание подписи")]
		WaitForSignature = 1,
        /// <summary>
        /// Отказано в подписи
        /// </summary>
		[EnumDescription("Отказано в подписи")]
		FailureSign = 2,
        /// <summary>
        /// Подписано
        /// </summary>
		[EnumDescription("Подписано")]
		Sign = 3,
        /// <summary>
        /// На подпись
        /// </summary>
		[EnumDescription("На подпись")]
		ToSign = 4,

		Accepted = 5,

		ConfirmationRequired = 6,

		ExternalViewRequired = 7,

		Failed = 8,

		NeedsAttention = 9,

		Processing = 10,

		Receiving = 11,

		Requested = 12,

		ResolutionRequired = 13,

		Sending = 14,

		Unknown = 15,

		UnnecessaryConfirmation = 16,
        Approved = 17,
        NotChecked = 18,
        Filled = 19
    }
}
