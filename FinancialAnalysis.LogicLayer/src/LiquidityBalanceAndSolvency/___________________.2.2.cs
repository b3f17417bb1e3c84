namespace FinancialAnalysis.LogicLayer.LiquidityBalanceAndSolvency
{
    /// <summary>
    /// Платежеспособность
    /// </summary>
    public interface ИПлатежеспособность
    {
        /// <summary>
        /// Год
        /// </summary>
        int Год { get; }

        /// <summary>
        /// Л1 Высоколиквидные активы
        /// </summary>
        double Л1 { get; }

        /// <summary>
        /// Л2 Среднеликвидные активы
        /// </summary>
        double Л2 { get; }

        /// <summary>
        /// Л3 Низколиквидные активы
        /// </summary>
        double Л3 { get; }

        /// <summary>
        /// Л4 Практически неликвидные активы
        /// </summary>
        double Л4 { get; }

        /// <summary>
        /// Л5 Наиболее срочные обязательства
        /// </summary>
        double Л5 { get; }

        /// <summary>
        /// Л6 Краткосрочные обязательства
        /// </summary>
        double Л6 { get; }

        /// <summary>
        /// Л7 Долгосрочные обязательства
        /// </summary>
        double Л7 { get; }

        /// <summary>
        /// Л8 Долгосрочные обязательства предыдущего ода
        /// </summary>
        double? Л8 { get; }

        /// <summary>
        /// Л9 Краткосрочные обязательства предыдущего года
        /// </summary>
        double? Л9 { get; }

        /// <summary>
        /// Добавляет отчет за предыдущий год
        /// </summary>
        /// <param name="заПредыдущийГод">Предыдущий год</param>
        void ДобавитьОтчетЗаПредыдущийГод(ИПлатежеспособность заПредыдущийГод);
    }
}
