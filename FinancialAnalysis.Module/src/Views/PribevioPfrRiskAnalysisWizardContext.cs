using System.Collections.Generic;
using FinancialAnalysis.LogicLayer.TaxAnalysis;
using LANBEREL.Infrastructure.DAL.Entities;
using FinancialAnalysis.LogicLayer;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.LogicLayer;
using LANBEREL.Pfr.DAL.Entities;
using IDocument = LANBEREL.Pribevio.DAL.Entities.IDocument;
using IDocumentExchange = LANBEREL.Pfr.DAL.Entities.IDocumentExchange;

using FinancialAnalysis.LogicLayer.PfrPribevioRiskAnalysis;

namespace FinancialAnalysis.Module.Views
{
    /// <summary>
    /// Контекст перехода между окнами мастера
    /// </summary>
    public class PribevioPfrRiskAnalysisWizardContext
    {

        /// <summary>
        /// Юридическое лицо
        /// </summary>
        public ICompany Company { get; set; }

        /// <summary>
        /// Выбранные(отмеченные) документы Пфр
        /// </summary>
        public IEnumerable<IDocumentExchange> PfrDocs { get; set; }

        /// <summary>
        /// Выбранные(отмеченные) документы Фсс
        /// </summary>
        public IEnumerable<IDocument> PribevioDocs { get; set; }

        /// <summary>
        /// Выбранные(отмеченные) документы Фсс за прошлый год
        /// </summary>
        public IEnumerable<IDocument> PribevioDocsFromPreviousYear { get; set; }

        /// <summary>
        /// Год
        /// </summary>
        public int Year { get; set; }


        /// <summary>
        /// Параметры
        /// </summary>
        public ИДополнительныеСведения TransitionParametrs { get; set; }

    }
}
