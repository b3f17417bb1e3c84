namespace FinancialAnalysis.LogicLayer.TaxAnalysis
{
    /// <summary>
    /// Числовой показатель
    /// </summary>
    public interface ИЧислоПоказатель : ИПоказатель<double>
    {
    }
}
