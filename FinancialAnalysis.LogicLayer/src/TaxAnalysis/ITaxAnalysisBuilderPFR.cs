/*
 * Builder step that supplies the PFR document exchanges as input to the tax analysis.
 */
using System.Collections.Generic;
using FinancialAnalysis.LogicLayer.Shared;
using LANBEREL.Pfr.DAL.Entities;

namespace FinancialAnalysis.LogicLayer.TaxAnalysis
{
    public interface ITaxAnalysisBuilderPFR
    {
        void SetPFR(IEnumerable<IDocumentExchange> data);
    }
}
