namespace FinancialAnalysis.LogicLayer.TaxAnalysis
{
    /// <summary>
    /// Показатель
    /// </summary>
    /// <typeparam name="Параметр">Тип значения показателя</typeparam>
    public interface ИПоказатель<Параметр>
    {
        /// <summary>
        /// Фактическое значение
        /// </summary>
        Параметр Факт { get; }

        /// <summary>
        /// Допустимое значение
        /// </summary>
        Параметр ДопустимоеЗначение { get; }

        /// <summary>
        /// Соответствие допустимому значению
        /// </summary>
        bool Соответствие { get; }
    }
}
