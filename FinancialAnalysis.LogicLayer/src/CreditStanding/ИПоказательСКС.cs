using FinancialAnalysis.LogicLayer.Shared;

namespace FinancialAnalysis.LogicLayer.CreditStanding
{
	/// <summary>
	/// Показатели СКС
	/// </summary>
	public interface ИПоказательСКС
	{
		/// <summary>
		/// Значение
		/// </summary>
		double Значение { get; }

		/// <summary>
		/// Наименование
		/// </summary>
		string Наименование { get; }

		/// <summary>
		/// Класс по методике СКС
		/// </summary>
		КлассСКС КлассПоМетодуСбербанк { get; }

        /// <summary>
        /// Тип организации
        /// </summary>
        FinancialAnalysis.LogicLayer.Shared.ТипОрганизации ТипОрганизации { get; }
	}
}
