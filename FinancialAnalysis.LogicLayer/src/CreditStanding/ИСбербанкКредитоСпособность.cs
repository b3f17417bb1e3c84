using FinancialAnalysis.LogicLayer.Shared;

namespace FinancialAnalysis.LogicLayer.CreditStanding
{
	/// <summary>
	/// Просчет показателей по методике сбербанка
	/// </summary>
	public interface ИСбербанкКредитоСпособность
	{
		/// <summary>
		/// Год
		/// </summary>
		int Год { get; }

		/// <summary>
		/// Показатель финансового результата
		/// </summary>
		double К1 { get; }

		/// <summary>
		/// Показатель доходов
		/// </summary>
		double К2 { get; }

		/// <summary>
		/// Показатель соотношения выручки и объема кредита
		/// </summary>
		double К3 { get; }

		/// <summary>
		/// Показатель группы показат-й цел-ти использования кредита
		/// </summary>
		double К4 { get; }

		/// <summary>
		/// Показатль соотношения чистой прибыли и выручки
		/// </summary>
		double К5 { get; }

		/// <summary>
		/// Итоговый класс
		/// </summary>
		double S { get; }

        /// <summary>
        /// Ограничение суммы кредита с учетом выручки
        /// </summary>
        double СуммаКредитаОтВыручки { get; }

        /// <summary>
        /// Ограничение суммы кредита с учетом имущества
        /// </summary>
        double СуммаКредитаОтИмущества { get; }

        /// <summary>
        /// Итоговая сумма кредита
        /// </summary>
        double СуммаКредита { get; }

        /// <summary>
        /// Тип организации
        /// </summary>
        ТипОрганизации ТипОрганизации { get; }
	}
}
