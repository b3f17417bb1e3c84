/*
 * Result of a per-company calculation: the company, its rows of type T, and any errors.
 */
using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Entities;

namespace FinancialAnalysis.LogicLayer.Shared
{
    public interface ICompanyReport<T>
    {
        ICompany Company { get; }
        IEnumerable<T> Table { get; }
        bool HasErrors { get; }
        IEnumerable<string> Errors { get; }
    }
}
