namespace FinancialAnalysis.LogicLayer.TaxAnalysis
{
    /// <summary>
    /// Параметр
    /// </summary>
    /// <typeparam name="Тип">Тип параметра</typeparam>
    public interface ИПарамер<Тип>
    {
        /// <summary>
        /// Параметр
        /// </summary>
        string Параметр { get; }

        /// <summary>
        /// Значение
        /// </summary>
        Тип Значение { get; }

        /// <summary>
        /// Указывается для ИП
        /// </summary>
        bool УказываетсяДляИП { get; }
    }
}
