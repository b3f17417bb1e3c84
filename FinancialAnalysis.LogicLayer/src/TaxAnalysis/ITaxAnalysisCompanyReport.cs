/*
 * Output of the tax analysis: the company, one result table that combines the ФНС, ПФР and ФСС
 * figures, and the errors reported.
 */
using System.Collections.Generic;
using FinancialAnalysis.LogicLayer.Shared;
using LANBEREL.Infrastructure.DAL.Entities;

namespace FinancialAnalysis.LogicLayer.TaxAnalysis
{
    public interface ITaxAnalysisCompanyReport
    {
        ICompany Company { get; }
        ИРезультатНалоговогоАнализа Table { get; }
        bool HasErrors { get; }
        IEnumerable<string> Errors { get; }
    }
}
