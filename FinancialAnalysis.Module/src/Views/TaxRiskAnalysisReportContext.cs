/*
 * Holds the inputs for a tax risk analysis report: company, year, documents, an auto-mode flag and
 * an optional tax route. Values are fixed at construction by one of two constructors.
 */
using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Tax.DAL.Entities;

namespace FinancialAnalysis.Module.Views
{
    public class TaxRiskAnalysisReportContext
    {
        public TaxRiskAnalysisReportContext(ICompany company, ITaxRoute route, int year, IEnumerable<IDocument> documets, bool isAutoMode)
        {
            Company = company;
            Route = route;
            Year = year;
            Documents = documets;
            IsAutoMode = isAutoMode;
        }
        /// <summary>
        /// Leaves Route null, so consumers must handle a context without a route.
        /// </summary>
        public TaxRiskAnalysisReportContext(ICompany company, int year, IEnumerable<IDocument> documets, bool isAutoMode)
        {
            Company = company;
            Year = year;
            Documents = documets;
            IsAutoMode = isAutoMode;
        }
        public bool IsAutoMode { get; private set; }
        public ICompany Company { get; private set; }
        public ITaxRoute Route { get; private set; }
        public int Year { get; private set; }
        /// <summary>
        /// Stored as passed, so a lazy sequence is only enumerated when read.
        /// </summary>
        public IEnumerable<IDocument> Documents { get; private set; }
    }
}
