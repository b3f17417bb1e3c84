/*
 * Builds an AnalisysNodesView for one company; TreeNodesFactory implements it.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using FinancialAnalysis.Module.Views;

namespace FinancialAnalysis.Module.Factories
{
    interface ITreeNodesFactory
    {
        AnalisysNodesView Create(ICompany company);
    }
}
