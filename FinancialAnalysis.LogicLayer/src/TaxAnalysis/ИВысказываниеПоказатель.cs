namespace FinancialAnalysis.LogicLayer.TaxAnalysis
{
    /// <summary>
    /// Показатель-высказывание
    /// </summary>
    public interface ИВысказываниеПоказатель : ИПоказатель<bool>
    {
    }
}
