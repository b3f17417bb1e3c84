using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module
{
    /// <summary>
    /// One report type in a company's reporting settings. IsActive is the only value the user can
    /// change.
    /// </summary>
    public interface IReportingSettingInfo
    {
        /// <summary>
        /// Код представления (КНД).
        /// </summary>
        string Knd { get; }

        /// <summary>
        /// Наименование отчетности в соответствии с КНД.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Признак необходимости формирования.
        /// </summary>
        bool IsActive { get; set; }
    }
}
