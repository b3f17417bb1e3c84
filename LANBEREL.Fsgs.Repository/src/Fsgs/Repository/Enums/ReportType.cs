using LANBEREL.Utility.Reflection;
using LANBEREL.Resources.Fsgs;

namespace LANBEREL.Fsgs.Repository.Enums
{
    /// <summary>
    /// Определяет тип отчетности.
    /// </summary>
    [FriendlyName(typeof(Text))]
    public enum ReportType : byte
    {
        /// <summary>
        /// Бухгалтерская отчетность.
        /// </summary>
        [EnumDescription("бухгалтерский")]
        Accountant = 0,

        /// <summary>
        /// Статистическая отчетность.
        /// </summary>
        [EnumDescription("статистический")]
        Statistical = 1
    }
}
