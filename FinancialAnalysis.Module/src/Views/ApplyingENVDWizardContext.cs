namespace FinancialAnalysis.Module.Views
{
    using FinancialAnalysis.LogicLayer.ENVD;
    using LANBEREL.Infrastructure.DAL.Entities;

    /// <summary>Контекст мастера неободимый для проверки возможности применения ЕНВД</summary>
    public class ApplyingENVDWizardContext
    {
        /// <summary>Предприятие</summary>
        public ICompany Company { get; set; }

        /// <summary>Год</summary>
        public int? Year { get; set; }

        /// <summary>Параметры применения системы ЕНВД</summary>
        public LogicLayer.ENVD.ИПоказателиПримененияЕНВД ApplyingParametrs { get; set; }

        /// <summary>Результат проверки</summary>
        public ИВозможностьПримененияЕНВД Result { get; set; }
    }
}
