using System.Collections.Generic;
using FinancialAnalysis.LogicLayer.RiskAnalysis;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Entities;
using IDocument = LANBEREL.Pribevio.DAL.Entities.IDocument;
using IDocumentExchange = LANBEREL.Pfr.DAL.Entities.IDocumentExchange;

namespace FinancialAnalysis.LogicLayer.PfrPribevioRiskAnalysis
{
    /// <summary>
    /// Анализатор результатов камеральных проверок ПФР и ФСС
    /// </summary>
    public interface IPfrPribevioRiskAnalyser
    {
        /// <summary>
        /// Проанализировать данные
        /// </summary>
        /// <param name="company">Компания</param>
        /// <param name="year">Год</param>
        /// <param name="pfrDocuments">Документы ПФР</param>
        /// <param name="pribevioDocuments">Документы ФСС</param>
        /// <param name="дополнительныеСведения">учет дополнительных данных для углубленного анализа</param>
        /// <param name="pribevioDocsFromPreviousYear">Документы ФСС за предыдущий период</param>
        /// <returns>Результат анализа</returns>
        ИРезультатАнализаРисковПроверкиПФРиФСС Analyse(ICompany company, int year, IEnumerable<IDocumentExchange> pfrDocuments,
            IEnumerable<IDocument> pribevioDocuments, ИДополнительныеСведения дополнительныеСведения, IEnumerable<IDocument> pribevioDocsFromPreviousYear);
    }
}
