namespace FinancialAnalysis.LogicLayer.TaxAnalysis
{
    /// <summary>
    /// Builder of a tax analysis: takes the tax, pension fund and social insurance data and
    /// produces the report.
    /// </summary>
    public interface ITaxAnalysisBuilder : ITaxAnalysisBuilderZENDATRA, ITaxAnalysisBuilderPFR, ITaxAnalysisBuilderPRIBEVIO, ITaxAnalysisBuilderResult
    {
    }
}
