using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using FinancialAnalysis.LogicLayer.Entities;
using FinancialAnalysis.LogicLayer.TaxAnalysis;
using FinancialAnalysis.LogicLayer.USN;
using LANBEREL.Utility.MVVM;
using LANBEREL.Repository.Entities;
using System.Linq.Expressions;
using LANBEREL.Infrastructure.DAL.Entities;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Utility.WPF;
using System.Windows.Threading;
using LANBEREL.Repository.Enums;
using LANBEREL.Pribevio.LogicLayer.Reports;
using LANBEREL.Pribevio.LogicLayer;
using LANBEREL.Utility;
using LANBEREL.Utility.Interactions;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.UnitOfWork.Discount;
using LANBEREL.Infrastructure.Interface.Events;

namespace FinancialAnalysis.Module.Views
{
    #region Контексты для представлений
    /// <summary>
    /// Context for the parameters step. It is built either from a company and year, or from
    /// indicators that already exist. The other constructor's fields stay null or 0.
    /// </summary>
    public class TransitionParametrsUSNContext
    {
        public TransitionParametrsUSNContext(ICompany company, int year)
        {
            Company = company;
            Year = year;
        }

        public TransitionParametrsUSNContext(ИПоказателиПереходаНаУСН transitionParametrs)
        {
            TransitionParametrs = transitionParametrs;
        }

        public ICompany Company { get; private set; }
        public int Year { get; private set; }
        public ИПоказателиПереходаНаУСН TransitionParametrs { get; private set; }
    }
    #endregion

    #region Контекст для мастера
    /// <summary>
    /// Mutable state shared across the wizard steps. Each step fills in its part: first Company and
    /// Year, then TransitionParametrs, and finally Result.
    /// </summary>
    public class TransitionToUSNWizardContext
    {
        public ICompany Company { get; set; }
        /// <summary>
        /// Nullable, so a year that has not been chosen yet can be told apart from a real one.
        /// </summary>
        public int? Year { get; set; }
        public ИПоказателиПереходаНаУСН TransitionParametrs { get; set; }
        public ИВозможностьПереходаНаУСН Result { get; set; }
    }
    #endregion
}
