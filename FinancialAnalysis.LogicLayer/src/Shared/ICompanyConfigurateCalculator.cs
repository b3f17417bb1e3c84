/*
 * Binds a company to its documents and returns a calculator; typed reports are then taken from it
 * with GetReport.
 */
using System.Collections.Generic;
using FinancialAnalysis.LogicLayer.TaxAnalysis;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Entities;

namespace FinancialAnalysis.LogicLayer.Shared
{
    public interface ICompanyConfigurateCalculator
    {
        ICompanyCalculator Configurate(ICompany company, IEnumerable<IDocument> documents);
    }
}
