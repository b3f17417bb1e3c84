using FinancialAnalysis.LogicLayer.RiskAnalysis;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Entities;

namespace FinancialAnalysis.LogicLayer.PfrPribevioRiskAnalysis
{
    /// <summary>
    /// Класс для доп. сведений
    /// </summary>
    public interface ИДополнительныеСведения
    {
        /// <summary>
        /// Компания
        /// </summary>
        ICompany Компания { get; }
        
        /// <summary>
        /// Год
        /// </summary>
        int Год { get; }

        /// <summary>
        /// Проводилась ли совместная проверка ПФР и ФСС
        /// </summary>
        bool СовместнаяПроверкаПФРиФСС { get; set; }

        /// <summary>
        /// Были ли факты неоднократного внесения корректировок за период
        /// </summary>
        bool НеоднократноеВнесениеКорректировок { get; set; }

        /// <summary>
        /// Были ли факты несвоевременного предоставления сведений
        /// </summary>
        bool НесвоевременноеПредоставлениеСведений { get; set; }

        /// <summary>
        /// Факты применения пониженных тарифов в ФСС
        /// </summary>
        bool ПрименениеПониженныхТарифов { get; set; }

        /// <summary>
        /// Есть ли задолженность
        /// </summary>
        bool НаличиеЗадолженности { get; set; }
    }
}
