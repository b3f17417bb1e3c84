/*
 * Builder step that supplies the PRIBEVIO documents as input to the tax analysis.
 */
using System.Collections.Generic;
using FinancialAnalysis.LogicLayer.Shared;
using LANBEREL.Pribevio.DAL.Entities;

namespace FinancialAnalysis.LogicLayer.TaxAnalysis
{
    public interface ITaxAnalysisBuilderPRIBEVIO
    {
        void SetPRIBEVIO(IEnumerable<IDocument> data);
    }
}
