/*
 * Holds the company and year that the wizard passes to the document-list step through ContextInit.
 * The wizard builds a fresh one from its shared context each time it enters that step.
 */
using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pfr.DAL.Entities;
using IDocument = LANBEREL.Pribevio.DAL.Entities.IDocument;
using IDocumentExchange = LANBEREL.Pfr.DAL.Entities.IDocumentExchange;

namespace FinancialAnalysis.Module.Views
{
    public class PribevioPfrRiskAnalysisDocumentListContext
    {
        /// <summary>
        /// Values are stored as given: a null company or any year number is accepted without
        /// checks.
        /// </summary>
        public PribevioPfrRiskAnalysisDocumentListContext(ICompany company, int year)
        {
            Company = company;
            Year = year;
        }

        public ICompany Company { get; private set; }

        public int Year { get; private set; }

        /// <summary>
        /// No code shown here assigns PfrDoc or PribevioDoc, so both stay null.
        /// </summary>
        public IEnumerable<IDocumentExchange> PfrDoc { get; private set; }

        public IEnumerable<IDocument> PribevioDoc { get; private set; }
    }
}
