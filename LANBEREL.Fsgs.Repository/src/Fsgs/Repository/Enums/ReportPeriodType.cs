using LANBEREL.Resources.Fsgs;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Fsgs.Repository.Enums
{
    /// <summary>
    /// Определяет тип периода отчетности.
    /// </summary>
    [FriendlyName(typeof(Text))]
    public enum ReportPeriodType : byte
    {
        /// <summary>
        /// Годовой период.
        /// </summary>
        [EnumDescription("год")]
        Year = 0,

        /// <summary>
        /// Полугодовой период.
        /// </summary>
        [EnumDescription("полугодие")]
        HalfYear = 1,

        /// <summary>
        /// Квартальный период.
        /// </summary>
        [EnumDescription("квартал")]
        Quarter = 2,

        /// <summary>
        /// Месячный период.
        /// </summary>
        [EnumDescription("месяц")]
        Month = 3,

        /// <summary>
        /// Декадный период.
        /// </summary>
        [EnumDescription("декада")]
        Decade = 4,
        
        /// <summary>
        /// Недельный период.
        /// </summary>
        [EnumDescription("неделя")]
        Week = 5,
        
        /// <summary>
        /// Не периодичная отчетность.
        /// </summary>
        [EnumDescription("0")]
        NonPeriodic = 6,

        /// <summary>
        /// Трехлетний период.
        /// </summary>
        ThreeYear = 7,

        /// <summary>
        /// Пятилетний период.
        /// </summary>
        FiveYear = 8,

        /// <summary>
        /// Проектная отчетность.
        /// </summary>
        Project = 9,
    }
}
