using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Repository.Entities;

namespace LANBEREL.Pribevio.FormInfrastructure.Forms
{
    /// <summary>
    /// Вид отчетности ФСС
    /// </summary>
    public interface IPribevioReportingInfo : IReportingInfo
    {
        /// <summary>
        /// Тип формы
        /// </summary>
        FormType FormType { get; }
    }
}
