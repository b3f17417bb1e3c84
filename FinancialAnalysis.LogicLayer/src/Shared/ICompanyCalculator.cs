/*
 * Returns typed company reports, with the row type chosen by T.
 */
namespace FinancialAnalysis.LogicLayer.Shared
{
    public interface ICompanyCalculator
    {
        ICompanyReport<T> GetReport<T>();
    }
}
