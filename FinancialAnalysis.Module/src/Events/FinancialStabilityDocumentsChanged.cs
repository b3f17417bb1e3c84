/*
 * Prism event whose payload hands subscribers the ICompanyCalculator given at construction; the
 * private setter keeps it fixed, and null is not rejected.
 */
using Microsoft.Practices.Prism.Events;
using FinancialAnalysis.LogicLayer.Shared;

namespace FinancialAnalysis.Module.Events
{
    class FinancialStabilityDocumentsChanged : CompositePresentationEvent<FinancialStabilityDocumentsChangedArg>
    {
    }

    class FinancialStabilityDocumentsChangedArg
    {
        public FinancialStabilityDocumentsChangedArg(ICompanyCalculator calculator)
        {
            Calculator = calculator;
        }

        public ICompanyCalculator Calculator { get; private set; }
    }
}
