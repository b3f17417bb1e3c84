/*
 * ФСС part of the tax result, whose contribution amount is nullable.
 */
namespace FinancialAnalysis.LogicLayer.TaxAnalysis
{
    public interface ИРезультатАнализаФСС
    {
        double? ВзносыФСС { get; }
    }
}
