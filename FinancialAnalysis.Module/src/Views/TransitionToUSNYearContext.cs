using FinancialAnalysis.LogicLayer.TaxAnalysis;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.MVVM;

namespace FinancialAnalysis.Module.Views
{
    /// <summary>
    /// Класс контекста представления для определения года перехода на упрощенную систему налогообложения.
    /// </summary>
    public class TransitionToUSNYearContext
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="year">Год перехода на упрощенную систему налогообложения.</param>
        public TransitionToUSNYearContext(int year)
        {
            // The year is set only here, and the object is read-only after construction.
            Year = year;
        }
        /// <summary>
        /// Год перехода на упрощенную систему налогообложения.
        /// </summary>
        public int Year { get; private set; }
    }
}
