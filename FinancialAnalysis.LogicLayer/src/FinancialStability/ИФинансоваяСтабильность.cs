namespace FinancialAnalysis.LogicLayer.FinancialStability
{
	/// <summary>
	/// Финансовая стабильность
	/// </summary>
    internal interface ИФинансоваяСтабильность
	{
        /// <summary>
        /// Год
        /// </summary>
        int Год { get; }

		/// <summary>
		/// Отношение собственного капитала к заемному
		/// </summary>
        double К1 { get; }


		/// <summary>
		/// Отношение величины собственного капитала к валюте баланса
		/// </summary>
        double К2 { get; }


		/// <summary>
		/// Способность к саможеятельности
		/// </summary>
        double К3 { get; }


		/// <summary>
		/// Соотношение оборотных активов и краткосрочных обязательств
		/// </summary>
        double К4 { get; }


		/// <summary>
		/// Показатель рентабельности капитала
		/// </summary>
        double К5 { get; }


		/// <summary>
		/// Показатель используемых ссуд
		/// </summary>
        double К6 { get; }


		/// <summary>
		/// Средний множитель изменения рейтинга
		/// </summary>
        double Км { get; }


		/// <summary>
		/// Коэффициент влияния изменения периода работы
		/// </summary>
        double Квп { get; }


		/// <summary>
		/// Средний показатель относительного обеспечения собственными средствами
		/// </summary>
        double Ксос { get; }


		/// <summary>
		/// Коэффициент влияния текущей ликвидности  
		/// </summary>
        double Ктл { get; }


		/// <summary>
		/// Средний рейтинговый коэффициент
		/// </summary>
        double СКО { get; }

        /// <summary>
        /// Добавляет отчет за предыдущий год
        /// </summary>
        /// <param name="заПредыдущийГод">Предыдущий год</param>
        void ДобавитьОтчетЗаПредыдущийГод(ИФинансоваяСтабильность заПредыдущийГод);
	}
}
