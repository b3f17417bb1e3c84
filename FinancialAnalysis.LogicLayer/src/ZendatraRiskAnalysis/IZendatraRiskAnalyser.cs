using System.Collections.Generic;
using FinancialAnalysis.LogicLayer.RiskAnalysis;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Entities;

namespace FinancialAnalysis.LogicLayer.ZendatraRiskAnalysis
{
    /// <summary>
    /// Анализатор риска налоговых проверок
    /// </summary>
    public interface IZendatraRiskAnalyser
    {
        /// <summary>
        /// Проанализировать данные
        /// </summary>
        /// <param name="company">Компания</param>
        /// <param name="year">Год</param>
        /// <param name="documents">Отчеты ФНС</param>
        /// <returns>Результат рассчета</returns>
        ИРезультатАнализаНалоговыхРисков Analyse(ICompany company, int year, IEnumerable<IDocument> documents);
    }
}
