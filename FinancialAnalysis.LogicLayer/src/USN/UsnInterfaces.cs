using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Entities;
using FinancialAnalysis.LogicLayer.TaxAnalysis;

namespace FinancialAnalysis.LogicLayer.USN
{
    /// <summary>
    /// Показатели при расчете перехода на УСН
    /// </summary>
    public interface IUsnTransitionInfoForCompany
    {
        /// <summary>
        /// Компания
        /// </summary>
        ICompany Company { get; }

        /// <summary>
        /// Показатели для перхода на УСН
        /// </summary>
        ИПоказателиПереходаНаУСН Table { get; }

        /// <summary>
        /// Имеются ли ошибки
        /// </summary>
        bool HasErrors { get; }

        /// <summary>
        /// Ошибки при расчете
        /// </summary>
        IEnumerable<string> Errors { get; }
    }

    /// <summary>
    /// Сервис расчета возможности перехода на УСН
    /// </summary>
    public interface IUsnTransitionService
    {
        /// <summary>
        /// Возвращает информцию для расчета перехода на УСН
        /// </summary>
        /// <param name="company">Компания</param>
        /// <param name="year">Год</param>
        /// <returns>Информцию для расчета перехода на УСН</returns>
        IUsnTransitionInfoForCompany GetTransitionInfoForCompany(ICompany company, int year);

        /// <summary>
        /// Возможнсть перехода на УСН
        /// </summary>
        /// <param name="показатель">Все показатели перехода на УСН</param>
        /// <returns>Возможнсть перехода на УСН</returns>
        ИВозможностьПереходаНаУСН ВозможностьПереходаПоПоказателю(ИПоказателиПереходаНаУСН показатель);
    }
}
