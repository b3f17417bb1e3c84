/*
 * Builder step that supplies the ZENDATRA documents and an integer trading value to the tax
 * analysis.
 */
using System.Collections.Generic;
using FinancialAnalysis.LogicLayer.Shared;
using LANBEREL.Tax.DAL.Entities;

namespace FinancialAnalysis.LogicLayer.TaxAnalysis
{
    public interface ITaxAnalysisBuilderZENDATRA
    {
        void SetZENDATRA(IEnumerable<IDocument> data);
        void SetTrading(int value);
    }
}
