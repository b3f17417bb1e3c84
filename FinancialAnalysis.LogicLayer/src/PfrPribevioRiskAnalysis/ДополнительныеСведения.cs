using LANBEREL.Infrastructure.DAL.Entities;

namespace FinancialAnalysis.LogicLayer.PfrPribevioRiskAnalysis
{
    /// <summary>
    /// Дополнительные сведения о компании за год, отмечаемые пользователем для углубленного анализа;
    /// все признаки изначально не отмечены.
    /// </summary>
    public class ДополнительныеСведения : ИДополнительныеСведения
    {
        public ДополнительныеСведения(ICompany компания, int год)
        {
            Компания = компания;
            Год = год;
        }

        public ICompany Компания { get; private set; }

        public int Год { get; private set; }

        public bool СовместнаяПроверкаПФРиФСС { get; set; }

        public bool НеоднократноеВнесениеКорректировок { get; set; }

        public bool НесвоевременноеПредоставлениеСведений { get; set; }

        public bool ПрименениеПониженныхТарифов { get; set; }

        public bool НаличиеЗадолженности { get; set; }
    }
}
