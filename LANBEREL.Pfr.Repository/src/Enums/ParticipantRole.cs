using LANBEREL.Resources.Pfr;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Pfr.Repository.Enums
{
	/// <summary>
	/// Специальные имена УОИ (пока только для роли Провайдер)
	/// </summary>
	[FriendlyName(typeof(Text))]
	public enum ParticipantRole : byte
	{
		/// <summary>
		/// Implicit byte values 0 to 4; Unknown is 0, so an uninitialized value reads as Unknown.
		/// </summary>
		[EnumDescription("неизвестно")]
		Unknown,
		[EnumDescription("АбонентСЭД")]
		Abonent,
		[EnumDescription("ОрганПФР")]
		PFR,
		[EnumDescription("Провайдер")]
		Provider,
		[EnumDescription("НеопределенныйПровайдер")]
		UnknownProvider,
		NPF
	}
}
