/*
 * Pairs a year with its deflator coefficient.
 */
namespace FinancialAnalysis.LogicLayer.TaxAnalysis
{
    public interface ИДефлятор
    {
        int Год { get; }
        double Коэффициент { get; }
    }
}
