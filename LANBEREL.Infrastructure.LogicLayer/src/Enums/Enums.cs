/*
 * Declares infrastructure enumerations: the company filter source, the update-checking mode, whose
 * members carry display strings through StringValue, and the status of available updates.
 */
namespace LANBEREL.Infrastructure.LogicLayer.Enums
{
	using LANBEREL.Utility;
	using LANBEREL.Utility.Reflection;

	/// <summary>
	/// Тип фильтра компаний
	/// </summary>
	public enum CompanyFilterSourceType
	{
		/// <summary>
		/// FilterView is the only member of this enumeration.
		/// </summary>
		FilterView
	}

	/// <summary>
	/// Режимы проверки обновлений
	/// </summary>
	public enum UpdatesMode
	{
		/// <summary>
		/// Устанавливать обновление как только они будут найдены
		/// </summary>
		[StringValue("Автоматически")]
		Auto,

		/// <summary>
		/// Напомнить о доступности обновлений
		/// </summary>
		[StringValue("Напоминать")]
		Check,

		/// <summary>
		/// Не устанавливать обновления автоматически
		/// </summary>
		[StringValue("Вручную")]
		Manual
	}

	/// <summary>
	/// Статус доступных обновлений
	/// </summary>
	public enum UpdatesStatus
	{
		Empty,

		New,

		Error
	}
}
