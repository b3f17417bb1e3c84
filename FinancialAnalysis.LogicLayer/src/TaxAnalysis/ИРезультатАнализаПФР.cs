/*
 * ПФР part of the tax result, whose contribution amount is nullable.
 */
namespace FinancialAnalysis.LogicLayer.TaxAnalysis
{
    public interface ИРезультатАнализаПФР
    {
        double? ВзносыНаОПСиОМС { get; }
    }
}
