using Draveno.Cyrovel.Velbevo.Reports.Templates;

namespace Draveno.Cyrovel.Velbevo.Reports.Formatters
{
	/// <summary>
	/// Подписи отчётных периодов для заголовков и сообщений.
	/// </summary>
	public static class PeriodFormatter
	{
		private static readonly string[] s_months =
		{
			"январь", "февраль", "март", "апрель", "май", "июнь",
			"июль", "август", "сентябрь", "октябрь", "ноябрь", "декабрь"
		};

		/// <summary>
		/// Период по номеру внутри года: "март", "2 квартал", "1 полугодие", "3 декада", "12 неделя"; для годовой формы - "год".
		/// </summary>
		public static string GetPeriodForCaption(WsrtPeriodType periodType, int periodNumber)
		{
			switch (periodType)
			{
				case WsrtPeriodType.Monthly:
					return s_months[periodNumber - 1];
				case WsrtPeriodType.Quarterly:
					return periodNumber + " квартал";
				case WsrtPeriodType.Biannual:
					return periodNumber + " полугодие";
				case WsrtPeriodType.Decadely:
					return periodNumber + " декада";
				case WsrtPeriodType.Weekly:
					return periodNumber + " неделя";
				default:
					return "год";
			}
		}

		/// <summary>
		/// Периодичность прилагательным мужского рода: "годовой", "квартальный"...
		/// </summary>
		public static string GetPeriodTypeCaptionMale(WsrtPeriodType periodType)
		{
			switch (periodType)
			{
				case WsrtPeriodType.Biannual:
					return "полугодовой";
				case WsrtPeriodType.Quarterly:
					return "квартальный";
				case WsrtPeriodType.Monthly:
					return "месячный";
				case WsrtPeriodType.Decadely:
					return "декадный";
				case WsrtPeriodType.Weekly:
					return "недельный";
				default:
					return "годовой";
			}
		}
	}
}
