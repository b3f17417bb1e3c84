namespace FinancialAnalysis.LogicLayer.ZendatraRiskAnalysis
{
    /// <summary>
    /// Параметр для расчета проверок
    /// </summary>
    public interface ИПараметрПроверки
    {
        /// <summary>
        /// Параметр
        /// </summary>
        string Параметр { get; }

        /// <summary>
        /// Значение
        /// </summary>
        double Значение { get; }
    }
}
