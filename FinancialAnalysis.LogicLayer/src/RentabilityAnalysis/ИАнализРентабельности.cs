namespace FinancialAnalysis.LogicLayer.RentabilityAnalysis
{
    /// <summary>
    /// Profitability ratios for one year. The nullable ratios can stay empty, and
    /// ДобавитьОтчетЗаПредыдущийГод supplies the prior-year report for comparison.
    /// </summary>
    public interface ИАнализРентабельности
    {
        /// <summary>
        /// Год
        /// </summary>
        int Год { get; }

        /// <summary>
        /// Р1
        /// </summary>
        double Р1 { get; }

        /// <summary>
        /// Р2
        /// </summary>
        double Р2 { get; }

        /// <summary>
        /// Р3 Норма доделения прибыли
        /// </summary>
        double? Р3 { get; }

        /// <summary>
        /// Р4 Норма накопления
        /// </summary>
        double? Р4 { get; }

        /// <summary>
        /// Р5 Норма накоплений
        /// </summary>
        double? Р5 { get; }

        /// <summary>
        /// Р6 Фондоотдача
        /// </summary>
        double Р6 { get; }

        /// <summary>
        /// Р7
        /// </summary>
        double? Р7 { get; }

        /// <summary>
        /// Р9
        /// </summary>
        double? Р9 { get; }

        /// <summary>
        /// Р10
        /// </summary>
        double Р10 { get; }


        /// <summary>
        /// Р11
        /// </summary>
        double Р11 { get; }

        /// <summary>
        /// Р12 Коэфициент платежеспособности (устойчивости)
        /// </summary>
        double? Р12 { get; }

        /// <summary>
        /// Р13 Продолжительность отчетного периода, в днях
        /// </summary>
        double? Р13 { get; }

        /// <summary>
        /// Добавляет отчет за предыдущий год
        /// </summary>
        /// <param name="заПредыдущийГод">Предыдущий год</param>
        void ДобавитьОтчетЗаПредыдущийГод(ИАнализРентабельности заПредыдущийГод);


        /// <summary>
        /// Строка код 1100
        /// </summary>
        double Строка1100 { get; }

        /// <summary>
        /// Строка код 1300
        /// </summary>
        double Строка1300 { get; }

        /// <summary>
        /// Строка код 1400
        /// </summary>
        double Строка1400 { get; }

        /// <summary>
        /// Строка код 1600
        /// </summary>
        double Строка1600 { get; }
    }
}
