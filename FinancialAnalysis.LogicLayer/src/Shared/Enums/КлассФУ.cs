using LANBEREL.Utility.Reflection;
using LANBEREL.Resources.Analysis;

namespace FinancialAnalysis.LogicLayer.Shared.Enums
{
    /// <summary>
    /// Класс по финансовому устойчивости
    /// </summary>
    [FriendlyNameAttribute(typeof(Text))] //перевод
    public enum КлассФУ
    {
        /// <summary>
        /// The stability (ФУ) scale has four classes, so it cannot be mixed up with КлассФС.
        /// </summary>
        [StringValue("I класс", 0)]
        I,

        [StringValue("II класс", 0)]
        II,

        [StringValue("III класс", 0)]
        III,

        [StringValue("IV класс", 0)]
        IV
    }
}
