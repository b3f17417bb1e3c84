using LANBEREL.Repository.Entities;

namespace LANBEREL.Pfr.FormInfrastructure.Forms
{
    /// <summary>
    /// Вид ПФ описывающий периодичность отчетности
    /// </summary>
    public interface IPfrReportingInfo : IReportingInfo
    {
        /// <summary>
        /// Тип формы
        /// </summary>          
        FormType FormType { get; }

        /// <summary>
        /// Флаг имеет ли форма в качестве значения отчетный 
        /// </summary>
        bool HasReportingPeriod { get; }
        /// <summary>
        /// Флаг форма является ежемесячной
        /// </summary>
        bool IsMonthlyReport { get; }
    }
}
