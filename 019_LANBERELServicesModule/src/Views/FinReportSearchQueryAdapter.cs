using LANBEREL.Services.Module.Enums;

namespace LANBEREL.Services.Module.Views
{
    /// <summary>
    /// Запрос бухгалтерской отчетности в списке запросов
    /// </summary>
    public class FinReportSearchQueryAdapter
    {
        public FinReportSearchQueryStatus Status { get; set; }
    }
}
